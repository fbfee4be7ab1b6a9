/*
 * Loads a prefab from Resources by the Prefab path and spawns it at this object's position with
 * zero rotation. It then gives the spawn an AttachmentComponent aimed at this object, so the spawn
 * is destroyed along with it, and removes itself.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class AttachmentInitializerComponent : MonoBehaviour
    {
        public string Prefab;

        public void Start()
        {
            var resource = Resources.Load(Prefab, typeof(GameObject)) as GameObject;
            // A missing prefab leaves this component in place, doing nothing.
            if (resource == null) return;

            var instance = Instantiate(resource, transform.position, Quaternion.Euler(0, 0, 0));
            var attachment = instance.AddComponent<AttachmentComponent>();
            attachment.Target = gameObject;
            Destroy(this);
        }
    }
}
