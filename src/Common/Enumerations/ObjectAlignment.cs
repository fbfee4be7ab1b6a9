namespace Assets.Scripts.Common.Enumerations
{
    /// <summary>
    /// Names seven edge and corner placements in clockwise order from TopLeft, then Center.
    /// Undefined is zero.
    /// </summary>
    public enum ObjectAlignment
    {
        Undefined = 0,

        TopLeft = 1,

        Top = 2,

        TopRight = 3,

		Right = 4,

		BottomRight = 5,

		Bottom = 6,

		BottomLeft = 7,

		Center = 8
	}
}
