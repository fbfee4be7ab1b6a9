/*
 * Frame timer: each IsReady call adds Time.deltaTime and returns true once the total exceeds
 * delay. It then restarts from zero and drops any overshoot. With delay 0.5 and 0.2-second frames,
 * it fires on the third call.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public class DelayService
    {
        private readonly float delay;

        private float current;

        public DelayService(float delay)
        {
            this.delay = delay;
        }

        public bool IsReady()
        {
            this.current += Time.deltaTime;

            var result = this.current > this.delay;

            if (result)
            {
                this.current = 0;
            }

            return result;
        }
    }
}
