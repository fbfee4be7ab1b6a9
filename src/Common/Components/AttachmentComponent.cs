/*
 * Moves this object to a target's position once at start, and destroys this object in any frame
 * where the target is gone.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class AttachmentComponent : MonoBehaviour
    {
        public GameObject Target;

        public void Start()
        {
            if (Target == null) return;

            transform.position = Target.transform.position;
        }

        public void Update()
        {
            if (Target != null) return;

            Destroy(gameObject);
        }
    }
}
