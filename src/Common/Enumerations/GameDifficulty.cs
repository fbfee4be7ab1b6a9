/*
 * Grades difficulty with the even values 2, 4 and 6. The tutorial stores Easy as the integer 2.
 */
namespace Assets.Scripts.Common.Enumerations
{
    public enum GameDifficulty
    {
        Undefined = 0,

        Easy = 2,

        Medium = 4,

        Hard = 6
    }
}
