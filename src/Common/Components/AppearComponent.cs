/*
 * After the inherited delay, grows an object from 1% of its scale back to its original scale, then
 * removes itself. Start records the original scale and shrinks it. Each ready frame adds 4 per
 * second to every axis until the scale's length reaches the original's, and the next frame snaps
 * it to the exact size. A 3-second cap, counted only after the delay, also ends it.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class AppearComponent : DelayedComponent
    {
        private float startScale = 0.01f;
        private float timeMax = 3.0f;
        private float stepModifier = 4.0f;

        private float timeCurrent;
        private Vector3 initialScale;
        private bool isMaxSizeReached;

        public void Start()
        {
            initialScale = gameObject.transform.localScale;
            gameObject.transform.localScale = gameObject.transform.localScale * startScale;
        }

        public void Update()
        {
            UpdateDelay();
            if (IsReady() == false) return;

            if (!isMaxSizeReached)
            {
                gameObject.transform.localScale += Vector3.one * Time.deltaTime * stepModifier;

                // Comparing lengths lets single axes overshoot a little; the snap on the next
                // frame restores the exact original scale.
                if (gameObject.transform.localScale.magnitude >= initialScale.magnitude)
                {
                    isMaxSizeReached = true;
                }
            }
            else
            {
                gameObject.transform.localScale = initialScale;
                Destroy(this);
            }

            timeCurrent += Time.deltaTime;
            if (timeCurrent >= timeMax)
            {
                gameObject.transform.localScale = initialScale;
                Destroy(this);
            }
        }
    }
}
