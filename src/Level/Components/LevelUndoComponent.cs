/*
 * Shows the number of undos left, from LevelUndoService, as one of five count sprites. At zero it
 * shows a plus sprite instead when an additional undo is allowed. All sprites load once at wake,
 * and each update redraws only when the available count changes.
 */
namespace Assets.Scripts.Level.Components
{
    using Services;
    using UnityEngine;

    public class LevelUndoComponent : MonoBehaviour
    {
        /* Variables */

        private int lastValue = -1;
        private Sprite sprite00;
        private Sprite sprite01;
        private Sprite sprite02;
        private Sprite sprite03;
        private Sprite sprite04;
        private Sprite spritePlus;
        private SpriteRenderer spriteRenderer;

        /* Events */

        public void Awake()
        {
            // Resources
            var resource00 = "textures/interface/extensions/ext_undo_0";
            var resource01 = "textures/interface/extensions/ext_undo_1";
            var resource02 = "textures/interface/extensions/ext_undo_2";
            var resource03 = "textures/interface/extensions/ext_undo_3";
            var resource04 = "textures/interface/extensions/ext_undo_4";
            var resourcePlus = "textures/interface/extensions/ext_undo_plus";

            // Acquire
            sprite00 = Resources.Load(resource00, typeof(Sprite)) as Sprite;
            sprite01 = Resources.Load(resource01, typeof(Sprite)) as Sprite;
            sprite02 = Resources.Load(resource02, typeof(Sprite)) as Sprite;
            sprite03 = Resources.Load(resource03, typeof(Sprite)) as Sprite;
            sprite04 = Resources.Load(resource04, typeof(Sprite)) as Sprite;
            spritePlus = Resources.Load(resourcePlus, typeof(Sprite)) as Sprite;
            spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        public void Update()
        {
            // Get
            var value = LevelUndoService.GetAvailable();
            // lastValue starts at -1, which differs from every handled count, so the first update
            // always redraws.
            if (value == lastValue)
                return;

            lastValue = value;
            // Counts outside 0 to 4 match no case and keep the previous sprite.
            switch (value)
            {
                case 4:
                    spriteRenderer.sprite = sprite04;
                    break;

                case 3:
                    spriteRenderer.sprite = sprite03;
                    break;

                case 2:
                    spriteRenderer.sprite = sprite02;
                    break;

                case 1:
                    spriteRenderer.sprite = sprite01;
                    break;

                case 0:
                    // The allowance is read only when the count changes, such as a change from 1
                    // to 0. A later change in the allowance while the count stays 0 does not
                    // redraw.
                    spriteRenderer.sprite = LevelUndoService.IsUndoAdditionalAllowed() ? spritePlus : sprite00;
                    break;
            }
        }
    }
}
