/*
 * Shows a numbered element's sprite in binary or decimal form, following the mode held by
 * LevelElementModeService. Both sprites are loaded once at wake from paths built from the Number
 * value. Each update swaps the sprite only when the mode differs from the last one seen.
 */
namespace Assets.Scripts.Level.Components
{
    using Common.Components;
    using Common.Enumerations;
    using Enumerations;
    using Services;
    using UnityEngine;

    public class LevelElementComponent : AbstractSafeComponent
    {
        /* Variables */

        private bool lastIsBinary;

        public ObjectNumber Number;
        private Sprite spriteBinary;
        private Sprite spriteDecimal;
        private SpriteRenderer spriteRenderer;
        public LevelElementState State;

        /* Events */

        public override void SafeAwake()
        {
            // Acquire
            var resourceBinary =  $@"textures/elements/binary/element_{((int) Number).ToString("D2")}";
            var resourceDecimal = $@"textures/elements/decimal/element_decimal_{((int) Number).ToString("D2")}";
            // Both paths pad Number with "D2", so a Number whose integer value is 7 loads
            // element_07.
            spriteBinary = Resources.Load(resourceBinary, typeof(Sprite)) as Sprite;
            spriteDecimal = Resources.Load(resourceDecimal, typeof(Sprite)) as Sprite;
            spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        public override void SafeStart()
        {
            var isBinary = LevelElementModeService.IsBinary();
            spriteRenderer.sprite =
                isBinary ? spriteBinary : spriteDecimal;
        }

        public override void SafeUpdate()
        {
            var isBinary = LevelElementModeService.IsBinary();
            // lastIsBinary starts false and SafeStart does not set it, so in binary mode the first
            // update assigns the same sprite once more.
            if (lastIsBinary == isBinary)
                return;

            lastIsBinary = isBinary;
            spriteRenderer.sprite =
                isBinary ? spriteBinary : spriteDecimal;
        }
    }
}
