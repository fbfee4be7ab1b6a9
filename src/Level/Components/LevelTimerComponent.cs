/*
 * Draws one timer pip as full or empty from LevelSceneCounterService's current count, and updates
 * the sprite only when the count changes.
 */
namespace Assets.Scripts.Level.Components
{
    using Common.Components;
    using Services;
    using UnityEngine;

    public class LevelTimerComponent : AbstractSafeComponent
    {
        /* Variables */

        private int lastCurrent = -100;

        public int Number;
        private Sprite spriteEmpty;
        private Sprite spriteFull;
        private SpriteRenderer spriteRenderer;

        /* Events */

        public override void SafeAwake()
        {
            // Acquire
            spriteFull = Resources.Load(@"textures/interface/button_timer_full", typeof(Sprite)) as Sprite;
            spriteEmpty = Resources.Load(@"textures/interface/button_timer_empty", typeof(Sprite)) as Sprite;
            spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        public override void SafeStart()
        {
        }

        public override void SafeUpdate()
        {
            var current = LevelSceneCounterService.GetCurrent();
            // lastCurrent starts at -100, so the first update redraws unless the count is exactly
            // -100.
            if (lastCurrent == current)
                return;

            lastCurrent = current;
            // A pip is full once the count reaches its Number. With Number 3, a count of 3 or 5
            // fills it and a count of 2 empties it.
            spriteRenderer.sprite = Number <= current ? spriteFull : spriteEmpty;
        }
    }
}
