/*
 * Shows and hides single prefab instances located by name. Every method looks the object up with
 * GameObject.Find, using configuration.Name or, when that is null, the prefab path. Show and
 * ShowInstant create the object only if none is found, and Show also adds an AppearComponent with
 * the configured delay. Hide attaches a DisappearComponent, while HideInstant destroys the object
 * at once.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Models;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public class AbstractInitializerService
    {
        #region Methods

        public static void Show(InitializationConfiguration configuration)
        {
            // GameObject.Find sees only active objects, so an inactive instance counts as absent
            // and a second one can be created.
            var background = GameObject.Find(configuration.Name ?? configuration.Prefab);

            if (background == null)
            {
                Initialize(configuration, true);
            }
        }

        public static void ShowInstant(InitializationConfiguration configuration)
        {
            var background = GameObject.Find(configuration.Name ?? configuration.Prefab);

            if (background == null)
            {
                Initialize(configuration, false);
            }
        }

        public static void Hide(InitializationConfiguration configuration)
        {
            var background = GameObject.Find(configuration.Name ?? configuration.Prefab);

            if (background == null)
            {
                return;
            }

            var disappearComponent = background.GetComponent<DisappearComponent>();

            // An existing DisappearComponent is left alone, so repeated Hide calls neither add
            // another one nor reset its delay.
            if (disappearComponent != null)
            {
                return;
            }

            disappearComponent = background.AddComponent<DisappearComponent>();
            disappearComponent.Delay = configuration.Delay;
        }

        public static void HideInstant(InitializationConfiguration configuration)
        {
            var background = GameObject.Find(configuration.Name ?? configuration.Prefab);

            if (background == null)
            {
                return;
            }

            GameObject.Destroy(background);
        }

        #endregion

        #region Utilities

        private static void Initialize(InitializationConfiguration configuration, bool isAppear)
        {
            var existingBackground = GameObject.Find(configuration.Name ?? configuration.Prefab);

            if (existingBackground != null)
            {
                return;
            }

            // Resources.Load takes a path relative to a Resources folder. If the prefab is
            // missing, the call does nothing.
            var prefab = Resources.Load(configuration.Prefab, typeof(GameObject)) as GameObject;

            if (prefab == null)
            {
                return;
            }

            var background = (GameObject)Object.Instantiate(prefab, configuration.Position, Quaternion.Euler(0, 0, 0));

            if (background == null)
            {
                return;
            }

            // The instance is named with the same key the lookups use, which is how later Show and
            // Hide calls find it.
            background.name = configuration.Name ?? configuration.Prefab;

            if (isAppear)
            {
                var appearComponent = background.AddComponent<AppearComponent>();
                appearComponent.Delay = configuration.Delay;
            }
        }

        #endregion
    }
}
