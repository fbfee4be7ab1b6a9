namespace Assets.Scripts.Tutorial.Enumerations
{
    /// <summary>
    /// Tutorial levels.
    /// </summary>
    public enum TutorialSceneLevel
    {
        Undefined = 0,

        Tutorial01 = 1
    }
}
