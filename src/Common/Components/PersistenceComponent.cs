/*
 * Keeps the object it is attached to alive across scene loads.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class PersistenceComponent : MonoBehaviour
    {
        public void Awake()
        {
            DontDestroyOnLoad(this.transform.gameObject);
        }
    }
}
