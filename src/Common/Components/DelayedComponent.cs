/*
 * Base for components that wait: subclasses call UpdateDelay each frame and act once IsReady
 * reports that more than Delay seconds have passed.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class DelayedComponent : MonoBehaviour
    {
        private float current;
        public float Delay;

        protected void UpdateDelay()
        {
            current += Time.deltaTime;
        }

        protected bool IsReady()
        {
            return current > Delay;
        }
    }
}
