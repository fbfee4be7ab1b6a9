/*
 * Steps of the level scene's state loop: setup, idle, drag, move, pop, failure and finalize, most
 * of them paired with an end step. These are followed by states for actions, the hint ad, and undo
 * with or without an ad.
 */
namespace Assets.Scripts.Level.Enumerations
{
    public enum LevelSceneState
    {
        Undefined = 0,

        Initialize = 1,

        InitializeEnd = 2,

        PopFirst = 3,

        PreIdle = 4,

        Idle = 5,

        Drag = 6,

        DragEnd = 7,

        Move = 8,

        MoveEnd = 9,

        Pop = 10,

        PopEnd = 11,

        Failed = 12,

        Finalize = 13,

        FinalizeEnd = 14,

        ActionStart = 15,

        HintAdvertBegin = 16,

        HintAdvertEnd = 17,

        UndoBegin = 18,

        UndoEnd = 19,

        UndoAdvertBegin = 20,

        UndoAdvertEnd = 21
    }
}
