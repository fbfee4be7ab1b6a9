namespace Assets.Scripts.Common.Enumerations
{
    /// <summary>
    /// Rotation sense, forward or backward, with zero left Undefined.
    /// </summary>
    public enum ObjectRotationDirection
    {
        Undefined = 0,

        Forward = 1,

        Backward = 2
    }
}
