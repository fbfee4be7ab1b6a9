/*
 * Runs once when the bootstrap scene starts: logs the screen and a scene event, configures Google
 * Play and starts sign-in when auto sign-in is on, sets the session index and migrates the high
 * score. Afterwards, each frame loads the tutorial or menu scene, either right away when auto
 * sign-in is off or once sign-in reports completed.
 */
using Assets.Scripts.Common.Services;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Bootstrap.Components
{
    public class BootstrapManagerComponent : MonoBehaviour
    {
        public void Start()
        {
            AnalyticsService.Instance().LogScreen("Bootstrap", GetType().Name);
            AnalyticsService.Instance().LogEvent("scene_bootstrap");

            InitializeGooglePlay();
            InitializeSession();

            MigrateData();
        }

        public void Update()
        {
            // Continue runs on every frame where either condition holds, until the loaded scene
            // replaces this one.
            if (!PlayerDataService.IsGooglePlayAutoSignIn)
            {
                Continue();
            }

            if (GooglePlayGamesService.IsSignInCompleted())
            {
                Continue();
            }
        }

        private void InitializeGooglePlay()
        {
            GooglePlayGamesService.Configure();
            if (PlayerDataService.IsGooglePlayAutoSignIn)
            {
                GooglePlayGamesService.SignIn();
            }
        }

        private void InitializeSession()
        {
            GameSessionService.SetApplicationSessionIndex();
        }

        private void MigrateData()
        {
            PlayerDataMigrationService.MigrateHighScore();
        }

        private void Continue()
        {
            var isTutorialCompleted = PlayerDataService.IsTutorialCompleted;
            // The tutorial flag alone picks the scene: false gives TutorialScene, true gives
            // MenuScene.
            var nextScene = isTutorialCompleted ? "MenuScene" : "TutorialScene";
            SceneManager.LoadScene(nextScene);
        }
    }
}
