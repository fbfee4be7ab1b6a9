/*
 * Turns a press and release of the primary mouse button or touch on an object into button
 * callbacks. Each frame, Update looks for a press inside a circle around the object's position; a
 * hit plays the click sound and calls HandleOnTouchStart. While that press is tracked, it waits
 * for the release. A release still inside the circle calls HandleOnTouchEnd and then
 * HandleOnEventPost, which posts a button_click analytics event carrying Name. Subclasses override
 * the three virtual hooks.
 */
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public abstract class AbstractButtonComponent : MonoBehaviour
    {
        private const float TouchTolerance = 1.2f;
        private const float TouchScale = 0.5f;

        private const string TemplateName = "Undefined";

        public string Name = TemplateName;

        private bool isStarted;
        private float touchDistance;

        private Vector2 touchEnd;
        private Vector2 touchStart;

        public void Awake()
        {
            // The hit radius is half the renderer width times 1.2: a sprite 2 units wide gives 2 ×
            // 0.5 × 1.2 = 1.2 world units. It is fixed at Awake, so later scaling leaves it
            // unchanged.
            touchDistance =
                gameObject.GetComponent<Renderer>().bounds.size.x
                * TouchScale
                * TouchTolerance;
        }

        public void Update()
        {
            OnTouchStart();
            OnTouchEnd();
        }

        private void OnTouchStart()
        {
            // While a press is tracked, new presses are ignored, so the start callbacks fire once
            // per press.
            if (isStarted) return;

            if (!Input.GetMouseButtonDown(0))
            {
                isStarted = false;
                return;
            }

            touchStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            var center = (Vector2) transform.position;
            var distance = (touchStart - center).magnitude;
            if (distance > touchDistance)
            {
                isStarted = false;
                return;
            }

            isStarted = true;
            SoundService.SetSound(SoundType.Click);
            HandleOnTouchStart();
        }

        private void OnTouchEnd()
        {
            if (!isStarted) return;

            if (!Input.GetMouseButtonUp(0)) return;

            touchEnd = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            var center = (Vector2) transform.position;
            var distance = (touchEnd - center).magnitude;
            // A release outside the radius ends the press with no callback.
            if (distance > touchDistance)
            {
                isStarted = false;
                return;
            }

            isStarted = false;
            HandleOnTouchEnd();
            HandleOnEventPost();
        }

        protected virtual void HandleOnTouchStart()
        {
            LoggerService.Log("AbstractButtonComponent -> HandleOnTouchStart");
        }

        protected virtual void HandleOnTouchEnd()
        {
            LoggerService.Log("AbstractButtonComponent -> HandleOnTouchEnd");
        }

        protected virtual void HandleOnEventPost()
        {
            // A Name still equal to the default only logs a note; the event is posted anyway.
            if (Name == TemplateName)
                LoggerService.Log("AbstractButtonComponent -> Name unchanged!");

            AnalyticsService.Instance().LogEvent("button_click", "name", Name);
        }
    }
}
