namespace Assets.Scripts.Common.Enumerations
{
    /// <summary>
    /// Kinds of sound; Click is the only member besides Undefined.
    /// </summary>
    public enum SoundType
    {
        Undefined = 0,
        Click = 1
    }
}
