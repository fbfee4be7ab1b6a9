/*
 * Holds the resource path of the analytics prefab.
 */
namespace Assets.Scripts.Common.Constants
{
    public static class Prefabs
    {
        #region Constant

        public const string GoogleAnalytics = "prefabs/common/google_analytics";

        #endregion
    }
}
