/*
 * Shows the application version in the Text component on the same GameObject. Awake caches that
 * component, and Start fills it in.
 */
using Assets.Scripts.Common.Services;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Menu.Components
{
    public class MenuVersionComponent : MonoBehaviour
    {
        private Text textComponent;

        public void Awake()
        {
            // Holds null if the GameObject has no Text, and Start then fails when it sets the
            // text.
            textComponent = GetComponent<Text>();
        }
        
        public void Start()
        {
            string text = ApplicationIdentityService.GetApplicationVersion();
            textComponent.text = text;
        }
    }
}
