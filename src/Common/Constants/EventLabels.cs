/*
 * Gives readable label strings for advertisement outcomes (begin, finished, skipped, failed) and
 * for showing the enjoyment, feedback and rating dialogs.
 */
namespace Assets.Scripts.Common.Constants
{
    public static class EventLabels
    {
        #region Constant

        public const string AdvertisementBegin = "Advertisement Begin";

        public const string AdvertisementFinished = "Advertisement Finished";

        public const string AdvertisementSkipped = "Advertisement Skipped";

        public const string AdvertisementFailed = "Advertisement Failed";

        public const string DialogEnjoymentShow = "Enjoyment Show";

        public const string DialogFeedbackShow = "Feedback Show";

        public const string DialogRaitngShow = "Raitng Show";

        #endregion
    }
}
