/*
 * Gives its object an outline by instantiating a prefab at the object's x and y, with z at zero,
 * as a separate unparented object. The outline is removed when this component is destroyed or
 * unlinked.
 */
namespace Assets.Scripts.Level.Components
{
    using UnityEngine;

    public class LevelElementLinkComponent : MonoBehaviour
    {
        private GameObject target;

        /* Events */

        public void Awake()
        {
            if (target == null)
            {
                var resource = Resources.Load("prefabs/element_outline", typeof(GameObject)) as GameObject;
                target = Instantiate(resource, new Vector3(transform.position.x, transform.position.y), Quaternion.identity);
            }
        }

        public void OnDestroy()
        {
            if (target == null)
                return;

            Destroy(target);
        }

        public void Unlink()
        {
            if (target == null)
                return;

            Destroy(target);
            // Only this component is removed, and the element's GameObject stays.
            Destroy(this);
        }
    }
}
