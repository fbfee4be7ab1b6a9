using Assets.Scripts.Level.Constants;

namespace Assets.Scripts.Common.Constants
{
    /// <summary>
    /// Board size of the main level, taken from the level configuration.
    /// </summary>
    public static class LevelConstants
    {
        #region Constant

        public const int MaxX = LevelConfiguration.LevelWidth;

        public const int MaxY = LevelConfiguration.LevelHeight;

        #endregion
    }
}
