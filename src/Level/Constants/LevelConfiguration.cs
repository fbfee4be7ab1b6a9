/*
 * Sets an 8 by 8 board. SeedRow is derived from the height as the last row index, 7.
 */
namespace Assets.Scripts.Level.Constants
{
    public static class LevelConfiguration
    {
        #region Constant

        public const int LevelWidth = 8;

        public const int LevelHeight = 8;

        public const int SeedRow = LevelHeight - 1;

        public const int InitialChance = 25;

        #endregion
    }
}
