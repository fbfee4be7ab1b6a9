namespace Assets.Scripts.Reload.Enumerations
{
    /// <summary>
    /// Difficulty scene button actions.
    /// </summary>
    public enum ReloadSceneAction
    {
        Undefined = 0,

        Easy = 1,

        Medium = 2,

        Hard = 3,

        Back = 4
    }
}
