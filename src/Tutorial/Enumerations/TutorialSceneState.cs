/*
 * Tutorial scene states numbered 0 to 12. Most phases come in pairs of a state and its End state;
 * PreIdle and Idle stand alone.
 */
namespace Assets.Scripts.Tutorial.Enumerations
{
    /// <summary>
    /// Tutorial scene states.
    /// </summary>
    public enum TutorialSceneState
    {
        Undefined = 0,

        Initialize = 1,

        InitializeEnd = 2,

        PreIdle = 3,

        Idle = 4,

        Drag = 5,

        DragEnd = 6,

        Move = 7,

        MoveEnd = 8,

        Pop = 9,

        PopEnd = 10,

        Finalize = 11,

        FinalizeEnd = 12
    }
}
