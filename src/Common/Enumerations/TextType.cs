namespace Assets.Scripts.Common.Enumerations
{
    /// <summary>
    /// Marks which score a text shows: the current score or the high score.
    /// </summary>
    public enum TextType
    {
        Undefined = 0,

        CurrentScore = 1,

        HighScore = 2
    }
}
