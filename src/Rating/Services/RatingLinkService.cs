/*
 * Opens external pages from the rating dialog. One is a feedback page whose path carries the
 * application identifier, platform code and version; the other is the Android market page for this
 * application.
 */
using System;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Rating.Services
{
    public static class RatingLinkService
    {
        private const string ApplicationIdentifier = Common.Constants.ApplicationConstants.ApplicationIdentifier;

        private const string FeedbackUrlTemplate = "http://melvinix.com/feedback/{0}/{1}/{2}";
        private const string MarketUrlTemplateForAndroid = "market://details?id={0}";

        public static void OpenFeedback()
        {
            var platformCode = ApplicationIdentityService.GetPlatformCode();

            var applicationVersion = ApplicationIdentityService.GetApplicationVersion();

            // Each value is UTF-8 encoded, then Base64 encoded, and placed in the {0}, {1} and {2}
            // slots of the template in that order; for example "ab" becomes "YWI=".
            var encodedApplicationIdentifier = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(ApplicationIdentifier));
            var encodedPlatformCode = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(platformCode));
            var encodedApplicationVersion = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(applicationVersion));

            var feedbackUrl = string.Format(FeedbackUrlTemplate, encodedApplicationIdentifier, encodedPlatformCode, encodedApplicationVersion);

            Application.OpenURL(feedbackUrl);
        }

        public static void OpenMarket()
        {
            // Only the Android market scheme is built here, whatever the running platform.
            var marketUrl = string.Format(MarketUrlTemplateForAndroid, ApplicationIdentifier);

            Application.OpenURL(marketUrl);
        }
    }
}
