/*
 * Shows and hides the rating dialog's button pairs through the inherited Show and Hide, each fed a
 * configuration from RatingConfiguration. Each Show method places the accept and cancel buttons of
 * one step.
 */
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Rating.Constants;
using Assets.Scripts.Rating.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Rating.Services
{
    public class RatingButtonService : AbstractInitializerService
    {
        public static void ShowEnjoymentButtons()
        {
            Show(RatingConfiguration.ButtonEnjoymentAccept);
            Show(RatingConfiguration.ButtonEnjoymentCancel);
        }

        public static void ShowRatingButtons()
        {
            Show(RatingConfiguration.ButtonRatingAccept);
            Show(RatingConfiguration.ButtonRatingCancel);
        }

        public static void ShowFeedbackButtons()
        {
            Show(RatingConfiguration.ButtonFeedbackAccept);
            Show(RatingConfiguration.ButtonFeedbackCancel);
        }

        /// <summary>
        /// Hides all six buttons whichever step is on screen, so the state machine can call it from
        /// any idle state without tracking which pair is visible.
        /// </summary>
        public static void HideButtons()
        {
            Hide(RatingConfiguration.ButtonEnjoymentAccept);
            Hide(RatingConfiguration.ButtonEnjoymentCancel);

            Hide(RatingConfiguration.ButtonRatingAccept);
            Hide(RatingConfiguration.ButtonRatingCancel);

            Hide(RatingConfiguration.ButtonFeedbackAccept);
            Hide(RatingConfiguration.ButtonFeedbackCancel);
        }
    }
}
