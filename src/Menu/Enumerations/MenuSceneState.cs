/*
 * Menu scene states numbered 0 to 7. Undefined, 0, is the value an unset state field holds.
 */
namespace Assets.Scripts.Menu.Enumerations
{
    /// <summary>
    /// Menu scene states.
    /// </summary>
    public enum MenuSceneState
    {
        Undefined = 0,

        Initialize = 1,

        InitializeEnd = 2,

        Idle = 3,

        ActionStart = 4,

        DeinitializeBegin = 5,

        Deinitialize = 6,

        DeinitializeEnd = 7
    }
}
