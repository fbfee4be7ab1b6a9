namespace Assets.Scripts.Common.Enumerations
{
    /// <summary>
    /// Maps the numbers 0 to 15 one to one onto their integer values, so casting an int in that
    /// range gives the matching member. Undefined is -1, not zero.
    /// </summary>
    public enum ObjectNumber
    {
        Undefined = -1,
        Number00 = 0,
        Number01 = 1,
        Number02 = 2,
        Number03 = 3,
        Number04 = 4,
        Number05 = 5,
        Number06 = 6,
        Number07 = 7,
        Number08 = 8,
        Number09 = 9,
        Number10 = 10,
        Number11 = 11,
        Number12 = 12,
        Number13 = 13,
        Number14 = 14,
        Number15 = 15
    }
}
