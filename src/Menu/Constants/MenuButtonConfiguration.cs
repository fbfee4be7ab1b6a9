/*
 * Supplies the position, start delay and prefab path for each menu button as a fresh
 * InitializationConfiguration built on every property read. Positions come from ScreenService at
 * the moment of the read, so they follow the current screen rather than a stored value. Four large
 * buttons form a 2x2 grid around the screen centre. A bottom row holds three pairs: sound, music,
 * and a pair chosen by GooglePlayGamesService sign-in state, with each pair's enabled and disabled
 * variants sharing one spot. MenuButtonInitializerService hands these objects to its Show and Hide
 * helpers.
 */
namespace Assets.Scripts.Menu.Constants
{
    using Assets.Scripts.Common.Models;
    using Assets.Scripts.Common.Services;

    public class MenuButtonConfiguration
    {
        /// <summary>
        /// Top-left cell of the grid: with the centre at (0, 0) it lands at (-1.5, 1.5), three
        /// units from its neighbours on each axis. Its delay of 0.1 is the smallest of the four
        /// grid buttons, which rise by 0.1 in reading order up to 0.4.
        /// </summary>
        public static InitializationConfiguration ButtonPlay
        {
            get
            {
                var center = ScreenService.GetCenter();

                var result = new InitializationConfiguration
                                 {
                                     Position = new UnityEngine.Vector3(center.x - 1.5f, center.y + 1.5f),
                                     Delay = 0.1f,
                                     Prefab = "prefabs/menu/button_play_large",
                                     Name = "prefabs/menu/button_play_large"
                                 };

                return result;
            }
        }

        /// <summary>
        /// Top-right cell; for a centre of (0, 0) it sits at (1.5, 1.5).
        /// </summary>
        public static InitializationConfiguration ButtonTutorial
        {
            get
            {
                var center = ScreenService.GetCenter();

                var result = new InitializationConfiguration
                                 {
                                     Position = new UnityEngine.Vector3(center.x + 1.5f, center.y + 1.5f),
                                     Delay = 0.2f,
                                     Prefab = "prefabs/menu/button_difficulty_tutorial_large",
                                     Name = "prefabs/menu/button_difficulty_tutorial_large"
                                 };

                return result;
            }
        }

        /// <summary>
        /// Bottom-left cell, at (-1.5, -1.5) for a centre of (0, 0).
        /// MenuButtonInitializerService.Initialize does not show it; ToggleButtonPlay shows it only
        /// while signed in.
        /// </summary>
        public static InitializationConfiguration ButtonAchievements
        {
            get
            {
                var center = ScreenService.GetCenter();

                var result = new InitializationConfiguration
                                 {
                                     Position = new UnityEngine.Vector3(center.x - 1.5f, center.y - 1.5f),
                                     Delay = 0.3f,
                                     Prefab = "prefabs/menu/button_achievements_large",
                                     Name = "prefabs/menu/button_achievements_large"
                                 };

                return result;
            }
        }

        /// <summary>
        /// Bottom-right cell, at (1.5, -1.5) for a centre of (0, 0); it is shown and hidden
        /// together with ButtonAchievements.
        /// </summary>
        public static InitializationConfiguration ButtonLeaderboards
        {
            get
            {
                var center = ScreenService.GetCenter();

                var result = new InitializationConfiguration
                                 {
                                     Position = new UnityEngine.Vector3(center.x + 1.5f, center.y - 1.5f),
                                     Delay = 0.4f,
                                     Prefab = "prefabs/menu/button_leaderboards_large",
                                     Name = "prefabs/menu/button_leaderboards_large"
                                 };

                return result;
            }
        }

        /// <summary>
        /// The bottom row is anchored on GetCenterBottom and raised one unit. With that point at
        /// (0, -5), sound lands at (-1.5, -4), music at (0, -4) and the sign-in pair at (1.5, -4).
        /// Every bottom-row entry uses a delay of 0, unlike the staggered grid.
        /// </summary>
        public static InitializationConfiguration ButtonSoundEnabled
        {
            get
            {
                var center = ScreenService.GetCenterBottom();

                var result = new InitializationConfiguration
                                 {
                                     Position = new UnityEngine.Vector3(center.x - 1.5f, center.y + 1f),
                                     Delay = 0f,
                                     Prefab = "prefabs/menu/button_sound_enabled",
                                     Name = "prefabs/menu/button_sound_enabled"
                                 };

                return result;
            }
        }

        /// <summary>
        /// Same position as ButtonSoundEnabled, so showing both would overlap them; the initializer
        /// code shows one of the pair, chosen from PlayerSettingsService.
        /// </summary>
        public static InitializationConfiguration ButtonSoundDisabled
        {
            get
            {
                var center = ScreenService.GetCenterBottom();

                var result = new InitializationConfiguration
                                 {
                                     Position = new UnityEngine.Vector3(center.x - 1.5f, center.y + 1f),
                                     Delay = 0f,
                                     Prefab = "prefabs/menu/button_sound_disabled",
                                     Name = "prefabs/menu/button_sound_disabled"
                                 };

                return result;
            }
        }

        /// <summary>
        /// Middle of the bottom row, horizontally at the screen centre, and paired with
        /// ButtonMusicDisabled at the same spot.
        /// </summary>
        public static InitializationConfiguration ButtonMusicEnabled
        {
            get
            {
                var center = ScreenService.GetCenterBottom();

                var result = new InitializationConfiguration
                                 {
                                     Position = new UnityEngine.Vector3(center.x, center.y + 1f),
                                     Delay = 0f,
                                     Prefab = "prefabs/menu/button_music_enabled",
                                     Name = "prefabs/menu/button_music_enabled"
                                 };

                return result;
            }
        }

        public static InitializationConfiguration ButtonMusicDisabled
        {
            get
            {
                var center = ScreenService.GetCenterBottom();

                var result = new InitializationConfiguration
                                 {
                                     Position = new UnityEngine.Vector3(center.x, center.y + 1f),
                                     Delay = 0f,
                                     Prefab = "prefabs/menu/button_music_disabled",
                                     Name = "prefabs/menu/button_music_disabled"
                                 };

                return result;
            }
        }

        /// <summary>
        /// Right end of the bottom row, sharing its position with ButtonPlayDisabled; which of the
        /// two appears follows GooglePlayGamesService sign-in state.
        /// </summary>
        public static InitializationConfiguration ButtonPlayEnabled
        {
            get
            {
                var center = ScreenService.GetCenterBottom();

                var result = new InitializationConfiguration
                                 {
                                     Position = new UnityEngine.Vector3(center.x + 1.5f, center.y + 1),
                                     Delay = 0f,
                                     Prefab = "prefabs/menu/button_play_enabled",
                                     Name = "prefabs/menu/button_play_enabled"
                                 };

                return result;
            }
        }

        public static InitializationConfiguration ButtonPlayDisabled
        {
            get
            {
                var center = ScreenService.GetCenterBottom();

                var result = new InitializationConfiguration
                                 {
                                     Position = new UnityEngine.Vector3(center.x + 1.5f, center.y + 1),
                                     Delay = 0f,
                                     Prefab = "prefabs/menu/button_play_disabled",
                                     Name = "prefabs/menu/button_play_disabled"
                                 };

                return result;
            }
        }
    }
}
