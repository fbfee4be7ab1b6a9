namespace Assets.Scripts.Score.Enumeration
{
    /// <summary>
    /// Score values shown on the score scene.
    /// </summary>
    public enum ScoreType
    {
        Undefined = 0,

        Points = 1,

        Moves = 2,

        Combos = 3,

        Elements = 4
    }
}
