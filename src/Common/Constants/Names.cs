/*
 * Holds the display name of the analytics service object.
 */
namespace Assets.Scripts.Common.Constants
{
    public static class Names
    {
        #region Constant

        public const string GoogleAnalytics = "SVC Google Analytics";

        #endregion
    }
}
