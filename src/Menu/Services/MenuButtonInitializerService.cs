/*
 * Shows and hides the menu buttons described by MenuButtonConfiguration through the inherited Show
 * and Hide helpers. Initialize builds the starting set. MenuSceneStateService calls the two toggle
 * methods on each idle pass to bring the visible variants in line with the current settings and
 * sign-in state. Hide removes every button before the scene changes.
 */
namespace Assets.Scripts.Menu.Services
{
    using Assets.Scripts.Common.Services;

    using Constants;

    public class MenuButtonInitializerService : AbstractInitializerService
    {
        /// <summary>
        /// Shows only one variant of each bottom-row pair, chosen from the current state.
        /// Achievements and leaderboards are left for ToggleButtonPlay to add once a sign-in is
        /// detected.
        /// </summary>
        public static void Initialize()
        {
            Show(MenuButtonConfiguration.ButtonPlay);
            Show(MenuButtonConfiguration.ButtonTutorial);
            Show(PlayerSettingsService.IsSoundEnabled() ? MenuButtonConfiguration.ButtonSoundEnabled : MenuButtonConfiguration.ButtonSoundDisabled);
            Show(PlayerSettingsService.IsMusicEnabled() ? MenuButtonConfiguration.ButtonMusicEnabled : MenuButtonConfiguration.ButtonMusicDisabled);
            Show(GooglePlayGamesService.IsSignInSuccessful() ? MenuButtonConfiguration.ButtonPlayEnabled : MenuButtonConfiguration.ButtonPlayDisabled);
        }

        /// <summary>
        /// Hides all ten configurations, including both variants of each pair, because the caller
        /// does not track which ones are visible.
        /// </summary>
        public static void Hide()
        {
            Hide(MenuButtonConfiguration.ButtonPlay);
            Hide(MenuButtonConfiguration.ButtonTutorial);
            Hide(MenuButtonConfiguration.ButtonPlayEnabled);
            Hide(MenuButtonConfiguration.ButtonPlayDisabled);
            Hide(MenuButtonConfiguration.ButtonAchievements);
            Hide(MenuButtonConfiguration.ButtonLeaderboards);
            Hide(MenuButtonConfiguration.ButtonSoundEnabled);
            Hide(MenuButtonConfiguration.ButtonSoundDisabled);
            Hide(MenuButtonConfiguration.ButtonMusicEnabled);
            Hide(MenuButtonConfiguration.ButtonMusicDisabled);
        }

        /// <summary>
        /// Has three cases. While a sign-in is in progress, every sign-in related button is hidden.
        /// When signed in, the enabled variant plus achievements and leaderboards appear. Otherwise
        /// only the disabled variant remains. In each branch the Hide calls run before the Show
        /// calls, so the opposite variant is removed first.
        /// </summary>
        public static void ToggleButtonPlay()
        {
            if(GooglePlayGamesService.IsSignInInProgress())
            {
                Hide(MenuButtonConfiguration.ButtonPlayEnabled);
                Hide(MenuButtonConfiguration.ButtonPlayDisabled);
                Hide(MenuButtonConfiguration.ButtonAchievements);
                Hide(MenuButtonConfiguration.ButtonLeaderboards);
            }
            else if(GooglePlayGamesService.IsSignIn())
            {
                Hide(MenuButtonConfiguration.ButtonPlayDisabled);
                Show(MenuButtonConfiguration.ButtonPlayEnabled);
                Show(MenuButtonConfiguration.ButtonAchievements);
                Show(MenuButtonConfiguration.ButtonLeaderboards);
            }
            else
            {
	            Hide(MenuButtonConfiguration.ButtonPlayEnabled);
                Hide(MenuButtonConfiguration.ButtonAchievements);
                Hide(MenuButtonConfiguration.ButtonLeaderboards);
                Show(MenuButtonConfiguration.ButtonPlayDisabled);
            }
        }

        /// <summary>
        /// Works like ToggleButtonPlay for the sound and music pairs and reads
        /// PlayerSettingsService on every call, so a setting changed by an action shows its new
        /// icon on the next idle pass.
        /// </summary>
        public static void ToggleSound()
        {
            if(PlayerSettingsService.IsSoundEnabled())
            {
                Hide(MenuButtonConfiguration.ButtonSoundDisabled);
                Show(MenuButtonConfiguration.ButtonSoundEnabled);
            }
            else
            {
                Hide(MenuButtonConfiguration.ButtonSoundEnabled);
                Show(MenuButtonConfiguration.ButtonSoundDisabled);
            }

            if(PlayerSettingsService.IsMusicEnabled())
            {
                Hide(MenuButtonConfiguration.ButtonMusicDisabled);
                Show(MenuButtonConfiguration.ButtonMusicEnabled);
            }
            else
            {
                Hide(MenuButtonConfiguration.ButtonMusicEnabled);
                Show(MenuButtonConfiguration.ButtonMusicDisabled);
            }
        }
    }
}
