/*
 * Holds sprite resource paths for timers, elements, the undo extension and placeholders. The
 * binary, decimal and undo paths are format templates with one slot, so
 * string.Format(SpriteBinary, 3) gives textures/elements/binary/element_3.
 */
namespace Assets.Scripts.Level.Constants
{
    public static class LevelSprites
    {
        #region Constant

        public const string SpriteTimerFull = "textures/interface/button_timer_full";

        public const string SpriteTimerEmpty = "textures/interface/button_timer_empty";

        public const string SpriteBinary = "textures/elements/binary/element_{0}";

        public const string SpriteDecimal = "textures/elements/decimal/element_decimal_{0}";

        public const string SpriteExtensionUndo = "textures/interface/extensions/ext_undo_{0}";

        public const string SpritePlaceholderEmpty = "textures/elements/element_placeholder";

        public const string SpritePlaceholderFull = "textures/elements/element_placeholder_full";

        #endregion
    }
}
