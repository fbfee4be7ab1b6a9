/*
 * Holds resource paths for the current score and maximum score buttons on the level screen.
 */
namespace Assets.Scripts.Level.Constants
{
    public static class LevelInterfacePrefabs
    {
        #region Constant

        public const string ButtonScoreCurrent = "prefabs/level/interface/button_score_current";

        public const string ButtonScoreMax = "prefabs/level/interface/button_score_max";

        #endregion
    }
}
