/*
 * Plays a short squeeze on an object. It shrinks the scale until its length falls below 85 percent
 * of the original, grows it back to the original, then restores the exact original scale and
 * removes this component. A three-second timer forces the same ending if the animation has not
 * finished.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class ShrinkComponent : MonoBehaviour
    {
        private const float StepModifier = 1f;

        private const float Scale = 0.85f;

        private Vector3 initialScale;

        private float timeCurrent;

        private float timeMax = 3f;

        private bool isMaxSizeReached;

        private bool isMinSizeReached;

        private Vector3 targetScale;

        public void Awake()
        {
            this.initialScale = this.gameObject.transform.localScale;
            // Example: an initial scale of (1,1,1) has length about 1.73, so the target is
            // (0.85,0.85,0.85) with length about 1.47. At one unit per second on each axis,
            // shrinking takes about 0.15 seconds.
            this.targetScale = this.initialScale * Scale;
        }

        public void Update()
        {
            if (!this.isMinSizeReached)
            {
                this.gameObject.transform.localScale -= Vector3.one * Time.deltaTime * StepModifier;

                if (this.gameObject.transform.localScale.magnitude < this.targetScale.magnitude)
                {
                    this.isMinSizeReached = true;
                }
            }
            else if (!this.isMaxSizeReached)
            {
                this.gameObject.transform.localScale += Vector3.one * Time.deltaTime * StepModifier;

                if (this.gameObject.transform.localScale.magnitude >= this.initialScale.magnitude)
                {
                    this.isMaxSizeReached = true;
                }
            }
            else
            {
                this.gameObject.transform.localScale = this.initialScale;

                Destroy(this);
            }

            this.timeCurrent += Time.deltaTime;

            if (this.timeCurrent >= this.timeMax)
            {
                this.gameObject.transform.localScale = this.initialScale;

                Destroy(this);
            }
        }
    }
}
