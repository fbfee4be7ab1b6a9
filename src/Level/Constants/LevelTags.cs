/*
 * Tag strings that tell level elements apart from their placeholder slots.
 */
namespace Assets.Scripts.Level.Constants
{
    public static class LevelTags
    {
        #region Constant

        public const string LevelElement = "LevelElement";

        public const string LevelPlaceholder = "LevelPlaceholder";

        #endregion
    }
}
