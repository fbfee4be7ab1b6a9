/*
 * Names the action an ad is tied to: a hint or an undo.
 */
namespace Assets.Scripts.Level.Enumerations
{
    public enum LevelAdAction
    {
        Undefined = 0,

        Hint = 1,

        Undo = 2
    }
}
