/*
 * State of a single element. The tutorial touch code sets Drag on pickup and Idle on release.
 */
namespace Assets.Scripts.Level.Enumerations
{
    public enum LevelElementState
    {
        Undefined = 0,
        
        Idle = 1,
        
        Drag = 2,
        
        Move = 3,

        Wait = 4
    }
}
