/*
 * Holds tag strings for the analytics object, the service container and interface elements.
 */
namespace Assets.Scripts.Common.Constants
{
    public static class Tags
    {
        #region Constant

        public const string GoogleAnalytics = "GoogleAnalytics";

        public const string ServiceContainer = "ServiceContainer";

        public const string InterfaceElement = "InterfaceElement";

        #endregion
    }
}
