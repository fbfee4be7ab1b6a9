/*
 * Four directions, numbered clockwise from Up, with Undefined as zero.
 */
namespace Assets.Scripts.Common.Enumerations
{
    public enum ObjectDirection
    {
        Undefined = 0,

        Up = 1,

        Right = 2,

        Down = 3,
		
        Left = 4
	}
}
