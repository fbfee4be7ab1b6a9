/*
 * Carries out the action recorded by MenuSceneActionService in two phases. Update runs in the
 * ActionStart state: settings changes and sign-in, achievement and leaderboard requests run at
 * once and send the machine back to Idle, while Play and Tutorial only request deinitialization.
 * Execute runs at DeinitializeEnd, after the buttons are hidden, and loads the target scene.
 */
namespace Assets.Scripts.Menu.Services
{
    using Assets.Scripts.Common.Services;

    using Enumerations;

    using UnityEngine.SceneManagement;

    public static class MenuSceneActionExecutionService
    {
        /// <summary>
        /// An action with no case here, Undefined included, falls past the switch and yields Idle.
        /// </summary>
        public static MenuSceneState Update(MenuSceneState current)
        {
            var item = MenuSceneActionService.GetAction();

            switch(item)
            {
                // Play and Tutorial keep both the action and its lock, because Execute reads the
                // action later and SetAction must ignore further presses while the buttons go
                // away.
                case MenuSceneAction.Play:
                    return MenuSceneState.DeinitializeBegin;
                case MenuSceneAction.Tutorial:
                    return MenuSceneState.DeinitializeBegin;
                // Every other case resets first, which unlocks SetAction, then performs its effect
                // and reaches the Idle return at the end of the method.
                case MenuSceneAction.PlayEnable:
                    MenuSceneActionService.ResetAction();
                    GooglePlayGamesService.SignIn();
                    break;
                case MenuSceneAction.PlayDisable:
                    MenuSceneActionService.ResetAction();
                    GooglePlayGamesService.SignOut();
                    break;
                case MenuSceneAction.PlayAchievements:
                    MenuSceneActionService.ResetAction();
                    GooglePlayGamesService.ShowAchievements();
                    break;
                case MenuSceneAction.PlayLeaderboards:
                    MenuSceneActionService.ResetAction();
                    GooglePlayGamesService.ShowLeaderboards();
                    break;
                case MenuSceneAction.SoundEnable:
                    MenuSceneActionService.ResetAction();
                    PlayerSettingsService.SetEnableSound(true);
                    break;
                case MenuSceneAction.SoundDisable:
                    MenuSceneActionService.ResetAction();
                    PlayerSettingsService.SetEnableSound(false);
                    break;
                case MenuSceneAction.MusicEnable:
                    MenuSceneActionService.ResetAction();
                    PlayerSettingsService.SetEnableMusic(true);
                    break;
                case MenuSceneAction.MusicDisable:
                    MenuSceneActionService.ResetAction();
                    PlayerSettingsService.SetEnableMusic(false);
                    break;
            }

            return MenuSceneState.Idle;
        }

        public static void Execute()
        {
            var action = MenuSceneActionService.GetAction();

            // The early return matters because DeinitializeEnd calls this on every update. The
            // first call resets the action, so later calls do nothing and the scene load is
            // requested once.
            if(action == MenuSceneAction.Undefined)
            {
                return;
            }

            MenuSceneActionService.ResetAction();

            switch(action)
            {
                case MenuSceneAction.Play: SceneManager.LoadScene(GameDataService.GetCurrent() == null ? "ReloadScene" : "LevelScene"); break;
                case MenuSceneAction.Tutorial: SceneManager.LoadScene("TutorialScene"); break;
            }
        }
    }
}
