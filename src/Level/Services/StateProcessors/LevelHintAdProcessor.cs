/*
 * Handles the hint advert in two states. Begin polls the advert each frame, queues a Hint ad while
 * the status is Undefined or Idle, and moves to HintAdvertEnd when the ad has finished, been
 * skipped or failed, or when linking was already enabled. End acts on the outcome: a finished ad,
 * or linking that was already enabled, turns linking on and marks it. Skipped or failed ads toggle
 * the link button and queue a localized message. Every path through End resets the advert status
 * and returns PreIdle.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Enumerations;

namespace Assets.Scripts.Level.Services.StateProcessors
{
    public class LevelHintAdProcessor
    {
        public static LevelSceneState ProcessHintAdBegin(LevelSceneState current)
        {
            // Linking was unlocked earlier, so no advert is shown.
            if (LevelElementLinkService.WasEnabled())
            {
                return LevelSceneState.HintAdvertEnd;
            }

            if (LevelAdvertService.GetStatus() == LevelAdStatus.Finished ||
                LevelAdvertService.GetStatus() == LevelAdStatus.Skipped ||
                LevelAdvertService.GetStatus() == LevelAdStatus.Failed)
            {
                return LevelSceneState.HintAdvertEnd;
            }

            // Queues only from Undefined or Idle. Any other status keeps the scene in
            // HintAdvertBegin, so the poll repeats on the next frame.
            if (LevelAdvertService.GetStatus() == LevelAdStatus.Undefined ||
                LevelAdvertService.GetStatus() == LevelAdStatus.Idle)
            {
                AnalyticsService.Instance().LogEvent("ad_hint_started");
                LevelAdvertService.Queue(LevelAdAction.Hint);
            }

            return current;
        }

        public static LevelSceneState ProcessHintAdEnd(LevelSceneState current)
        {
            // Linking is turned back on without logging any advert event.
            if (LevelElementLinkService.WasEnabled())
            {
                LevelElementLinkService.Enable();
                LevelElementLinkService.SetWasEnabled(true);
                LevelButtonInitializerService.ToggleLink();
                LevelAdvertService.Reset();
                return LevelSceneState.PreIdle;
            }

            var status = LevelAdvertService.GetStatus();

            if (status == LevelAdStatus.Finished)
            {
                AnalyticsService.Instance().LogEvent("ad_hint_finished");

                LevelElementLinkService.Enable();
                LevelElementLinkService.SetWasEnabled(true);
                LevelButtonInitializerService.ToggleLink();

                LevelAdvertService.Reset();
                return LevelSceneState.PreIdle;
            }

            if (status == LevelAdStatus.Skipped)
            {
                AnalyticsService.Instance().LogEvent("ad_hint_skipped");

                LevelButtonInitializerService.ToggleLink();

                LevelAdvertService.Reset();
                // QueueAndRemove puts the message in the text queue three times, followed by an
                // empty entry.
                LevelTextMessageService.QueueAndRemove(LocalizationService.GetLocalizedText("Level.Ad.Hint.Skipped"));
                return LevelSceneState.PreIdle;
            }

            if (status == LevelAdStatus.Failed)
            {
                AnalyticsService.Instance().LogEvent("ad_hint_failed");

                LevelButtonInitializerService.ToggleLink();

                LevelAdvertService.Reset();
                LevelTextMessageService.QueueAndRemove(LocalizationService.GetLocalizedText("Level.Ad.Failed"));

                return LevelSceneState.PreIdle;                
            }

            // Any other status is reset and returns to PreIdle without logging or showing a
            // message.
            LevelAdvertService.Reset();
            return LevelSceneState.PreIdle;
        }
    }
}
