/*
 * Tracks a single advert through a fixed chain of states: Queue, then Start, then Await, then
 * either Finish or Skip. Fail is accepted from Queued, Started or Awaiting. Each method changes
 * the status only when the current status is its expected predecessor, so calls made out of order
 * are silently ignored. The state is static and shared by every caller.
 */
using Assets.Scripts.Level.Enumerations;

namespace Assets.Scripts.Level.Services
{
    public static class LevelAdvertService
    {
        private static LevelAdStatus status;
        private static LevelAdAction action;

        public static void Queue(LevelAdAction adAction)
        {
            // A new request is ignored unless the status is Undefined or Idle. After Finished,
            // Skipped or Failed, Reset must run before another advert can be queued.
            if (status == LevelAdStatus.Undefined || status == LevelAdStatus.Idle)
            {
                status = LevelAdStatus.Queued;
                action = adAction;
            }
        }

        public static void Start()
        {
            if (status == LevelAdStatus.Queued)
            {
                status = LevelAdStatus.Started;
            }
        }

        public static void Await()
        {
            if (status == LevelAdStatus.Started)
            {
                status = LevelAdStatus.Awaiting;
            }
        }
        
        public static void Finish()
        {
            if (status == LevelAdStatus.Awaiting)
            {
                status = LevelAdStatus.Finished;
            }
        }

        public static void Skip()
        {
            if (status == LevelAdStatus.Awaiting)
            {
                status = LevelAdStatus.Skipped;
            }
        }

        public static void Fail()
        {
            if (status == LevelAdStatus.Queued || status == LevelAdStatus.Started || status == LevelAdStatus.Awaiting)
            {
                status = LevelAdStatus.Failed;
            }
        }

        public static void Reset()
        {
            // Reset leaves the stored action unchanged, so GetAction still returns the last queued
            // value until Queue overwrites it.
            status = LevelAdStatus.Undefined;
        }
        
        public static LevelAdStatus GetStatus()
        {
            return status;
        }

        public static LevelAdAction GetAction()
        {
            return action;
        }
    }
}
