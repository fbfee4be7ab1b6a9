/*
 * Runs the rating dialog as a state machine with three steps: enjoyment, rating and feedback. Each
 * step passes through moving-in, idle and moving-out states, and each handler returns the next
 * state or its argument to wait. Moving-in waits until no InterfaceElement object has an
 * AppearComponent, and idle waits for a tap recorded in RatingSceneActionService, then hides
 * everything. Moving-out waits for every DisappearComponent to clear before acting on the tap.
 * Accepting enjoyment leads to the rating step and cancelling leads to feedback; those two steps
 * end by loading ReloadScene.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Rating.Enumerations;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Rating.Services
{
    public sealed class RatingSceneStateService : AbstractStateService<RatingSceneState>
    {
        public RatingSceneStateService()
        {
            Register(RatingSceneState.Undefined,
                                ProcessUndefined);

            Register(RatingSceneState.EnjoymentMovingIn,
                                ProcessEnjoymentMovingIn);

            Register(RatingSceneState.EnjoymentIdle,
                                ProcessEnjoymentIdle);

            Register(RatingSceneState.EnjoymentMovingOut,
                                ProcessEnjoymentMovingOut);

            Register(RatingSceneState.RatingMovingIn,
                                ProcessRatingMovingIn);

            Register(RatingSceneState.RatingIdle,
                                ProcessRatingIdle);

            Register(RatingSceneState.RatingMovingOut,
                                ProcessRatingMovingOut);

            Register(RatingSceneState.FeedbackMovingIn,
                                ProcessFeedbackMovingIn);

            Register(RatingSceneState.FeedbackIdle,
                                ProcessFeedbackIdle);

            Register(RatingSceneState.FeedbackMovingOut,
                                ProcessFeedbackMovingOut);
        }

        /// <summary>
        /// Entry state. It shows the enjoyment buttons and decoration and queues the localized
        /// question for RatingTextMessageComponent, all in one pass.
        /// </summary>
        private RatingSceneState ProcessUndefined(RatingSceneState state)
        {
            RatingButtonService.ShowEnjoymentButtons();

            RatingDecorationService.ShowEnjoyment();

            RatingTextMessageService.Queue(LocalizationService.GetLocalizedText("Rating.Enjoyment"));

            return RatingSceneState.EnjoymentMovingIn;
        }

        private RatingSceneState ProcessEnjoymentMovingIn(RatingSceneState state)
        {
            if (RatingQueryService.IsExists<AppearComponent>())
            {
                return state;
            }

            // Logged once, on the frame the appear animations finish.
            LogEvent("Enjoyment Show");

            return RatingSceneState.EnjoymentIdle;
        }

        private RatingSceneState ProcessEnjoymentIdle(RatingSceneState state)
        {
            if (RatingSceneActionService.GetAction() == RatingSceneAction.Undefined)
            {
                return state;
            }

            // The action stays set here for two reasons. The lock in RatingSceneActionService
            // keeps further taps out while the buttons animate away, and moving-out can still read
            // which button was pressed.
            RatingButtonService.HideButtons();

            RatingDecorationService.HideDecorations();

            return RatingSceneState.EnjoymentMovingOut;
        }

        private RatingSceneState ProcessEnjoymentMovingOut(RatingSceneState state)
        {
            if (RatingQueryService.IsExists<DisappearComponent>())
            {
                return state;
            }

            // The action is reset before the next step's buttons appear, so their taps can be
            // recorded. Cancel leads to the feedback step and accept to the rating step; any other
            // action leaves the machine waiting here.
            if (RatingSceneActionService.GetAction() == RatingSceneAction.EnjoymentCancel)
            {
                RatingSceneActionService.ResetAction();

                RatingButtonService.ShowFeedbackButtons();

                RatingDecorationService.ShowFeedback();

                RatingTextMessageService.Queue(LocalizationService.GetLocalizedText("Rating.Feedback"));

                return RatingSceneState.FeedbackMovingIn;
            }

            if (RatingSceneActionService.GetAction() == RatingSceneAction.EnjoymentAccept)
            {
                RatingSceneActionService.ResetAction();

                RatingButtonService.ShowRatingButtons();

                RatingDecorationService.ShowRating();

                RatingTextMessageService.Queue(LocalizationService.GetLocalizedText("Rating.Rating"));

                return RatingSceneState.RatingMovingIn;
            }

            return state;
        }

        /// <summary>
        /// Same wait as the enjoyment step, now on the rating step's appear animations.
        /// </summary>
        private RatingSceneState ProcessRatingMovingIn(RatingSceneState state)
        {
            if (RatingQueryService.IsExists<AppearComponent>())
            {
                return state;
            }

            LogEvent("Raitng Show");

            return RatingSceneState.RatingIdle;
        }

        private RatingSceneState ProcessRatingIdle(RatingSceneState state)
        {
            // Same pattern as the enjoyment idle state: any recorded tap hides all buttons and
            // decorations.
            if (RatingSceneActionService.GetAction() == RatingSceneAction.Undefined)
            {
                return state;
            }

            RatingButtonService.HideButtons();

            RatingDecorationService.HideDecorations();

            return RatingSceneState.RatingMovingOut;
        }

        private RatingSceneState ProcessRatingMovingOut(RatingSceneState state)
        {
            if (RatingQueryService.IsExists<DisappearComponent>())
            {
                return state;
            }

            // Both outcomes load ReloadScene but return the same state. Resetting the action first
            // means later frames before the scene changes match neither branch, so the market page
            // opens only once.
            if (RatingSceneActionService.GetAction() == RatingSceneAction.RatingCancel)
            {
                RatingSceneActionService.ResetAction();
                RatingSceneActionService.ResetAction();

                SceneManager.LoadScene("ReloadScene");
            }

            if (RatingSceneActionService.GetAction() == RatingSceneAction.RatingAccept)
            {
                RatingSceneActionService.ResetAction();

                RatingLinkService.OpenMarket();

                SceneManager.LoadScene("ReloadScene");
            }

            return state;
        }

        private RatingSceneState ProcessFeedbackMovingIn(RatingSceneState state)
        {
            if (RatingQueryService.IsExists<AppearComponent>())
            {
                return state;
            }

            LogEvent("Feedback Show");

            return RatingSceneState.FeedbackIdle;
        }

        private RatingSceneState ProcessFeedbackIdle(RatingSceneState state)
        {
            if (RatingSceneActionService.GetAction() == RatingSceneAction.Undefined)
            {
                return state;
            }
            
            RatingButtonService.HideButtons();

            RatingDecorationService.HideDecorations();

            return RatingSceneState.FeedbackMovingOut;
        }

        private RatingSceneState ProcessFeedbackMovingOut(RatingSceneState state)
        {
            if (RatingQueryService.IsExists<DisappearComponent>())
            {
                return state;
            }

            // As in the rating step, the reset keeps OpenFeedback from running again on the frames
            // before ReloadScene replaces this scene.
            if (RatingSceneActionService.GetAction() == RatingSceneAction.FeedbackCancel)
            {
                RatingSceneActionService.ResetAction();

                SceneManager.LoadScene("ReloadScene");
            }

            if (RatingSceneActionService.GetAction() == RatingSceneAction.FeedbackAccept)
            {
                RatingSceneActionService.ResetAction();

                RatingLinkService.OpenFeedback();

                SceneManager.LoadScene("ReloadScene");
            }

            return state;
        }

        /// <summary>
        /// Every step logs a rating_dialog event with its label under the name parameter.
        /// </summary>
        private void LogEvent(string label)
        {
            AnalyticsService.Instance().LogEvent("rating_dialog", "name", label);
        }
    }
}
