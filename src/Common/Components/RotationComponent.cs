/*
 * Spins the object about its z axis at Speed per second, in the positive sense for Forward and the
 * negative sense for Backward. Undefined, or any other value, leaves the object still.
 */
using Assets.Scripts.Common.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class RotationComponent : MonoBehaviour
    {
        public ObjectRotationDirection Direction;

        public float Speed = 5f;

        private readonly Vector3 vectorZ = new Vector3(0.0f, 0.0f, 1.0f);

        public void Update()
        {
            switch (this.Direction)
            {
                case ObjectRotationDirection.Undefined:

                    break;
                case ObjectRotationDirection.Forward:
                    // Transform.Rotate takes Euler degrees, so with Speed 5 the object turns 5
                    // degrees per second.
                    this.transform.Rotate(this.vectorZ * Time.deltaTime * this.Speed * 1f);

                    break;
                case ObjectRotationDirection.Backward:
                    this.transform.Rotate(this.vectorZ * Time.deltaTime * this.Speed * -1f);

                    break;
            }
        }
    }
}
