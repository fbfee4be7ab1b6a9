/*
 * Runs the tutorial scene. Awake gets the starting state from TutorialSceneStateService, and every
 * frame passes that state back through Update and keeps the returned value. Escape loads the menu
 * scene, and Start logs the screen and a scene event to analytics.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Tutorial.Enumerations;
using Assets.Scripts.Tutorial.Services;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Tutorial.Components
{
    public class TutorialManagerComponent : MonoBehaviour
    {
        private TutorialSceneState tutorialState;

        public void Awake()
        {
            tutorialState = TutorialSceneStateService.InitializeState();
        }

        public void Start()
        {
            AnalyticsService.Instance().LogScreen("Tutorial", GetType().Name);
            AnalyticsService.Instance().LogEvent("scene_tutorial");
        }

        public void Update()
        {
            // The back key is checked before the state step, so the state still advances on the
            // frame Escape is pressed.
            UpdateBack();
            tutorialState = TutorialSceneStateService.Update(tutorialState);
        }

        public void UpdateBack()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SceneManager.LoadScene("MenuScene");
            }
        }
    }
}
