/*
 * After the inherited delay, shrinks this object by 4 per second on every axis. It destroys the
 * object once its x scale drops below a tenth of the original, or 3 seconds after the delay ends.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class DisappearComponent : DelayedComponent
    {
        private const float StepModifier = 4.0f;
        private const float Scale = 0.1f;

        private float timeMax = 3.0f;
        private float timeCurrent;

        private Vector3 initialScale;
        private Vector3 targetScale;

        public void Awake()
        {
            initialScale = gameObject.transform.localScale;
            // The threshold is taken in Awake: an original x of 2 gives 0.2, reached after (2 −
            // 0.2) / 4 = 0.45 seconds.
            targetScale = initialScale * Scale;
        }

        public void Update()
        {
            UpdateDelay();
            if (IsReady() == false) return;

            gameObject.transform.localScale -= Vector3.one * Time.deltaTime * StepModifier;

            if (gameObject.transform.localScale.x < targetScale.x)
                Destroy(gameObject);

            timeCurrent += Time.deltaTime;
            if (timeCurrent >= timeMax)
                Destroy(gameObject);
        }
    }
}
