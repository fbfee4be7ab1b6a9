/*
 * Moves an object in a straight line from MoveStart to MoveEnd at Speed units per second after an
 * initial Delay. On arrival it snaps the object onto MoveEnd and removes this component. Start
 * places the object and precomputes the per-second velocity. Update counts down the delay, then
 * moves the object and checks for arrival.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class PositionComponent : MonoBehaviour
    {
        private const float Tolerance = 0.001f;

        public float Delay;

        public Vector3 MoveEnd;

        public Vector3 MoveStart;

        public float Speed;

        private Vector3 direction;

        private Vector3 directionModifier;

        private bool isReady;

        private bool wasPositionSet;

        public void Start()
        {
            if (!this.wasPositionSet)
            {
                this.transform.position = this.MoveStart;
                this.wasPositionSet = true;
            }

            this.direction = (this.MoveEnd - this.MoveStart).normalized;
            this.directionModifier = this.direction * this.Speed;
        }

        public void Update()
        {
            this.UpdateDelay();

            if (!this.isReady)
            {
                return;
            }

            this.UpdatePosition();
            this.CheckConditions();
        }

        private void UpdateDelay()
        {
            if (this.isReady)
            {
                return;
            }

            this.Delay -= Time.deltaTime;

            if (this.Delay <= 0)
            {
                this.isReady = true;
            }
        }

        public void UpdatePosition()
        {
            // Movement uses smoothDeltaTime, while the delay counts down with deltaTime.
            this.transform.position += this.directionModifier * Time.smoothDeltaTime;
        }

        public void CheckConditions()
        {
            var distanceTarget = this.transform.position - this.MoveEnd;
            var distanceEnd = this.MoveStart - this.transform.position;
            var distanceTotal = this.MoveStart - this.MoveEnd;

            // Counts as arrived within 0.001 units of MoveEnd.
            if (distanceTarget.sqrMagnitude < Tolerance * Tolerance)
            {
                this.transform.position = this.MoveEnd;

                Destroy(this);
            }

            // Catches overshoot: once the object is farther from MoveStart than MoveEnd is, it has
            // passed the target. Example: start (0,0), end (2,0) and position (2.05,0) give 4.2025
            // > 4, so the object snaps to (2,0).
            if (distanceEnd.sqrMagnitude > distanceTotal.sqrMagnitude)
            {
                this.transform.position = this.MoveEnd;

                Destroy(this);
            }
        }
    }
}
