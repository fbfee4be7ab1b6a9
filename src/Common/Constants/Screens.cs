/*
 * Names each screen as a string: bootstrap, tutorial, menu, level, score, rating, reload and
 * promotion. Each name has a matching scene_ entry in EventNames.
 */
namespace Assets.Scripts.Common.Constants
{
    public static class Screens
    {
        #region Constant

        public const string Bootstrap = "Bootstrap";

        public const string Tutorial = "Tutorial";
        
        public const string Menu = "Menu";

        public const string Level = "Level";

        public const string Score = "Score";

        public const string Rating = "Rating";

        public const string Reload = "Reload";

        public const string Promotion = "Promotion";

        #endregion
    }
}
