/*
 * Shows one decoration per dialog step and hides them all at once, passing RatingConfiguration
 * entries to the inherited Show and Hide.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Rating.Constants;

namespace Assets.Scripts.Rating.Services
{
    public class RatingDecorationService : AbstractInitializerService
    {
        public static void ShowEnjoyment()
        {
            Show(RatingConfiguration.DecorationEnjoyment);
        }

        public static void ShowFeedback()
        {
            Show(RatingConfiguration.DecorationFeedback);
        }

        public static void ShowRating()
        {
            Show(RatingConfiguration.DecorationRating);
        }

        /// <summary>
        /// All three are hidden, so the call works whichever step's decoration is currently shown.
        /// </summary>
        public static void HideDecorations()
        {
            Hide(RatingConfiguration.DecorationEnjoyment);
            Hide(RatingConfiguration.DecorationRating);
            Hide(RatingConfiguration.DecorationFeedback);
        }
    }
}
