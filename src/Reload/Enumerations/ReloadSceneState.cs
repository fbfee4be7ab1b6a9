/*
 * The same eight state names with the same values 0 to 7 as the menu scene's state enumeration.
 */
namespace Assets.Scripts.Reload.Enumerations
{
    /// <summary>
    /// Difficulty scene states.
    /// </summary>
    public enum ReloadSceneState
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
