/*
 * Stages of an ad, from Idle through Queued, Started and Awaiting, to one of three outcomes.
 */
namespace Assets.Scripts.Level.Enumerations
{
    public enum LevelAdStatus
    {
        Undefined = 0,

        Idle = 1,

        Queued = 2,

        Started = 3,

        Awaiting = 4,

        Finished = 5,

        Skipped = 6,

        Failed = 7
    }
}
