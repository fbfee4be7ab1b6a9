/*
 * Detects a tap on this object. A press inside a circle around its position starts a touch, and a
 * release inside the same circle completes it. These steps call HandleOnTouchStart and
 * HandleOnTouchEnd, which subclasses override. Mouse input is converted to world coordinates
 * through the main camera and compared in 2D.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class TouchComponent : MonoBehaviour
    {
        private const float TouchTolerance = 0.8f;

        private const float TouchScale = 0.6f;

        private bool isStarted;

        private float touchDistance;

        private Vector2 touchEnd;

        private Vector2 touchStart;

        public void Awake()
        {
            // The touch radius is the renderer's width times 0.6 times 0.8. A width of 2 units
            // gives a radius of 0.96.
            this.touchDistance = this.gameObject.GetComponent<Renderer>().bounds.size.x * TouchScale * TouchTolerance;
        }

        public void Update()
        {
            // Start runs before end, so a press and a release in the same frame can still complete
            // a tap.
            this.OnTouchStart();
            this.OnTouchEnd();
        }

        private void OnTouchStart()
        {
            if (this.isStarted)
            {
                return;
            }

            if (!Input.GetMouseButtonDown(0))
            {
                this.isStarted = false;

                return;
            }

            this.touchStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            var objectPosition = (Vector2)this.transform.position;
            var touchDistance = (this.touchStart - objectPosition).magnitude;

            if (touchDistance > this.touchDistance)
            {
                this.isStarted = false;

                return;
            }

            this.isStarted = true;

            this.HandleOnTouchStart();
        }

        private void OnTouchEnd()
        {
            if (!this.isStarted)
            {
                return;
            }

            if (!Input.GetMouseButtonUp(0))
            {
                return;
            }

            this.touchEnd = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            var objectPosition = (Vector2)this.transform.position;
            var touchDistance = (this.touchEnd - objectPosition).magnitude;

            // Releasing outside the radius cancels the touch without calling HandleOnTouchEnd.
            if (touchDistance > this.touchDistance)
            {
                this.isStarted = false;

                return;
            }

            this.isStarted = false;

            this.HandleOnTouchEnd();
        }

        protected virtual void HandleOnTouchStart()
        {

        }

        protected virtual void HandleOnTouchEnd()
        {

        }
    }
}
