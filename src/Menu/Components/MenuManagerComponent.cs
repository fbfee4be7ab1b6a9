/*
 * Drives the menu scene. Awake gets the starting state, Start logs the screen and event, and each
 * Update first checks Escape to quit the app, then advances the menu state machine and keeps the
 * returned state for the next frame.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Menu.Enumerations;
using Assets.Scripts.Menu.Services;
using UnityEngine;

namespace Assets.Scripts.Menu.Components
{
    public class MenuManagerComponent : MonoBehaviour
    {
        private MenuSceneState menuState;

        public void Awake()
        {
            menuState = MenuSceneStateService.InitializeState();
        }

        public void Start()
        {
            AnalyticsService.Instance().LogScreen("Menu", GetType().Name);
            AnalyticsService.Instance().LogEvent("scene_menu");
        }

        public void Update()
        {
            UpdateBack();
            menuState = MenuSceneStateService.Update(menuState);
        }

        /// <summary>
        /// GetKeyDown is true only on the frame the key goes down, so Quit is called once per
        /// press.
        /// </summary>
        public void UpdateBack()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
    }
}
