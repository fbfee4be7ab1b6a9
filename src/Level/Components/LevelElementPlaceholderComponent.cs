/*
 * Highlights a placeholder slot while an element is dragged over its column. Its map column is
 * read once at start. Each frame, while linking is enabled and a drag is active or has just ended,
 * it tracks drag start and end. It shows the full sprite when the drag column equals its own
 * column, and the empty sprite otherwise.
 */
namespace Assets.Scripts.Level.Components
{
    using Services;
    using UnityEngine;

    public class LevelElementPlaceholderComponent : MonoBehaviour
    {
        /* Variables */

        private int currentX;
        private Sprite spriteEmpty;
        private Sprite spriteFull;
        private SpriteRenderer spriteRenderer;
        private bool wasDrag;

        /* Events */

        public void Awake()
        {
            spriteEmpty = Resources.Load("textures/elements/element_placeholder", typeof(Sprite)) as Sprite;
            spriteFull = Resources.Load("textures/elements/element_placeholder_full", typeof(Sprite)) as Sprite;
            spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        public void Start()
        {
            currentX = LevelElementPositionService.Instance.GetMapPositionX(gameObject);
        }

        public void Update()
        {
            // Get
            var isEnabled = LevelElementLinkService.IsEnabled();
            if (isEnabled == false)
                return;

            var isDrag = LevelElementTouchService.IsDrag();
            // Skips the work when no drag is in progress and none has just ended, so idle frames
            // change nothing.
            if (isDrag == false && wasDrag == false)
                return;

            if (isDrag && wasDrag == false)
                OnDragStart();

            if (isDrag == false && wasDrag)
                OnDragEnd();

            // This also runs on the drag-end frame, after OnDragEnd, so the final sprite comes
            // from the current drag column.
            Set();
        }

        /* Actions */

        private void OnDragStart()
        {
            wasDrag = true;
        }

        private void OnDragEnd()
        {
            wasDrag = false;
            spriteRenderer.sprite = spriteEmpty;
        }

        private void Set()
        {
            var dragX = LevelElementTouchService.GetDragX();
            spriteRenderer.sprite =
                dragX == currentX
                    ? spriteFull
                    : spriteEmpty;
        }
    }
}
