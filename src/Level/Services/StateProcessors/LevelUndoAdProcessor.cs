/*
 * Handles the undo advert in two states. Begin queues an Undo ad while the status is Undefined or
 * Idle, and moves to UndoAdvertEnd once the ad has finished, been skipped or failed. End adds
 * AdditionalUndoCount to the undo budget on a finished ad, or queues a localized message on a
 * skipped or failed one. It then resets the advert status and returns PreIdle. Unlike the hint
 * flow, End keeps waiting for any other status.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Enumerations;

namespace Assets.Scripts.Level.Services.StateProcessors
{
    public static class LevelUndoAdProcessor
    {
        public static LevelSceneState ProcessUndoAdvertBegin(LevelSceneState current)
        {
            if (LevelAdvertService.GetStatus() == LevelAdStatus.Finished ||
                LevelAdvertService.GetStatus() == LevelAdStatus.Skipped ||
                LevelAdvertService.GetStatus() == LevelAdStatus.Failed)
            {
                return LevelSceneState.UndoAdvertEnd;
            }

            // Any status other than these keeps the scene in UndoAdvertBegin, so the poll repeats
            // on the next frame.
            if (LevelAdvertService.GetStatus() == LevelAdStatus.Undefined ||
                LevelAdvertService.GetStatus() == LevelAdStatus.Idle)
            {
                LevelAdvertService.Queue(LevelAdAction.Undo);
                AnalyticsService.Instance().LogEvent("ad_undo_started");
            }

            return current;
        }

        public static LevelSceneState ProcessUndoAdvertEnd(LevelSceneState current)
        {
            var status = LevelAdvertService.GetStatus();

            if (status == LevelAdStatus.Finished)
            {
                AnalyticsService.Instance().LogEvent("ad_undo_finished");
                // Adds to the current budget rather than replacing it. Example: 0 available
                // becomes 4.
                LevelUndoService.SetAvailable(LevelUndoService.GetAvailable() + LevelUndoService.AdditionalUndoCount);
                LevelAdvertService.Reset();
                return LevelSceneState.PreIdle;
            }
            
            if (status == LevelAdStatus.Skipped)
            {
                AnalyticsService.Instance().LogEvent("ad_undo_skipped");
                LevelAdvertService.Reset();
                LevelTextMessageService.QueueAndRemove(LocalizationService.GetLocalizedText("Level.Ad.Undo.Skipped"));
                return LevelSceneState.PreIdle;
            }
            
            if (status == LevelAdStatus.Failed)
            {
                AnalyticsService.Instance().LogEvent("ad_undo_failed");
                LevelAdvertService.Reset();
                LevelTextMessageService.QueueAndRemove(LocalizationService.GetLocalizedText("Level.Ad.Failed"));
                return LevelSceneState.PreIdle;
            }
            
            // No outcome yet, so End is called again on the next frame.
            return current;
        }
    }
}
