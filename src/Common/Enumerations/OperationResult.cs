namespace Assets.Scripts.Common.Enumerations
{
    /// <summary>
    /// Reports whether a step changed anything. The tutorial loop goes back to Move on Changed.
    /// </summary>
    public enum OperationResult
    {
        Undefined = 0,
        Unchanged = 1,
        Changed = 2
    }
}
