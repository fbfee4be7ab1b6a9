/*
 * Runs the level scene. It creates the scene state at wake and logs the screen and a scene event
 * at start. Each frame it maps the Escape key, which Unity raises for Android's back button, to a
 * Back action and then advances the state.
 */
namespace Assets.Scripts.Level.Components
{
    using Common.Services;
    using Enumerations;
    using Services;
    using UnityEngine;

    public class LevelManagerComponent : MonoBehaviour
    {
        /* Variables */
        private LevelSceneState levelState;

        /* Events */

        public void Awake()
        {
            levelState = LevelSceneStateService.InitializeState();
            
            FpsService.SetMaximum();
        }

        public void Start()
        {
            AnalyticsService.Instance().LogScreen(@"Level", GetType().Name);
            AnalyticsService.Instance().LogEvent(@"scene_level");
        }


        public void Update()
        {
            UpdateBack();

            // The service returns the next state, which must be stored for the following frame.
            levelState = LevelSceneStateService.Update(levelState);
        }

        public void UpdateBack()
        {
            // Android Back
            if (Input.GetKeyDown(KeyCode.Escape))
                LevelSceneActionService.SetAction(LevelSceneAction.Back);
        }
    }
}
