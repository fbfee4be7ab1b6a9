namespace Assets.Scripts.Score.Enumeration
{
    /// <summary>
    /// Score scene button actions.
    /// </summary>
    public enum ScoreSceneAction
    {
        Undefined = 0,

        Back = 1,

        Play = 2
    }
}
