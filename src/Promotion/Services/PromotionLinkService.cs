namespace Assets.Scripts.Promotion.Services
{
    using UnityEngine;

    public static class PromotionLinkService
    {
        private const string MarketUrlTemplateForAndroid = "market://details?id={0}&referrer=utm_source%3D{1}%26utm_medium%3D{2}";

        public static void OpenMarket()
        {
            // The template writes the referrer's inner = and & as %3D and %26, so both values stay
            // inside the single referrer parameter.
            var url = string.Format(MarketUrlTemplateForAndroid, Common.Constants.ApplicationConstants.PromotedApplicationAndroidIdentifier, Common.Constants.ApplicationConstants.ApplicationSource, Common.Constants.ApplicationConstants.ApplicationMedium);

            Application.OpenURL(url);
        }
    }
}
