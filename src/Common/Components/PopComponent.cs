/*
 * Grows an object from zero scale to its original scale once the inherited delay reports ready. It
 * then snaps the object to that scale and removes this component.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class PopComponent : DelayedComponent
    {
        private Vector3 initialScale;

        private bool isMaxSizeReached;

        private float stepModifier = 1f;

        private float startScale = 1f;

        public void Awake()
        {
            // Growth rate in scale units per second on each axis. With a rate of 4, a unit-scale
            // object reaches full size in about a quarter second.
            this.stepModifier = UnityEngine.Random.Range(3f, 5f);
            // Range(0, 0) returns 0, so the object starts with zero scale.
            this.startScale = UnityEngine.Random.Range(0f, 0f);

            this.initialScale = this.gameObject.transform.localScale;
            this.gameObject.transform.localScale = this.gameObject.transform.localScale * this.startScale;
        }

        public void Update()
        {
            UpdateDelay();

            if (!IsReady())
            {
                return;
            }

            if (!this.isMaxSizeReached)
            {
                this.gameObject.transform.localScale += Vector3.one * Time.deltaTime * this.stepModifier;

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
        }
    }
}
