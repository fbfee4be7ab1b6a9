/*
 * Holds fixed identifiers for this app and for a promoted app on the Android and Apple stores,
 * plus source and medium strings, all as compile-time string constants.
 */
namespace Assets.Scripts.Common.Constants
{
    public static class ApplicationConstants
    {
        #region Constant

        public const string ApplicationCode = "binary.stack";

        public const string ApplicationIdentifier = "com.example.binarystack";

        public const string ApplicationSource = "binary-stack";

        public const string ApplicationAppleIdentifier = "0000000000";

        public const string ApplicationMedium = "promotion";

        public const string PromotedApplicationAndroidIdentifier = "com.example.numbersstack";

        public const string PromotedApplicationAppleIdentifier = "0000000001";

        #endregion
    }
}
