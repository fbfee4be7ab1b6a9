/*
 * Persists player settings, scores and saved game text in PlayerPrefs under fixed keys. Every
 * value is stored as a string, numbers and flags included, and is parsed back on each read, with a
 * default when the key is absent. The getters read storage every time and keep no copy, which is
 * why PlayerSettingsService puts its own cache in front of the sound and music flags.
 */
using Assets.Scripts.Common.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public class PlayerDataService
    {
        /// <summary>
        /// Changing a key string makes values saved under the old key unreachable, so they read as
        /// the default.
        /// </summary>
        private const string DifficultyKey = "Difficulty";
        private const string IsTutorialCompletedKey = "TutorialCompleted";
        /// <summary>
        /// The legacy single high score, which PlayerDataMigrationService reads to seed
        /// HighScoreEasy.
        /// </summary>
        private const string HighScoreKey = "HiScore";
        private const string HighScoreEasyKey = "HiScoreEasy";
        private const string HighScoreMediumKey = "HiScoreMedium";
        private const string HighScoreHardKey = "HiScoreHard";
        private const string CurrentGameDataKey = "CurrentGameData";
        private const string LastGameDataKey = "LastGameData";
        private const string LastMoveDataKey = "LastMoveData";
        private const string UserCodeKey = "UserCode";
        private const string IsGooglePlayAutoSignInKey = "IsGooglePlayAutoSignIn";
        private const string IsMusicEnabledKey = "IsMusicEnabled";
        private const string IsSoundEnabledKey = "IsSoundEnabled";

        public static int Difficulty
        {
            get
            {
                if (!PlayerPrefs.HasKey(DifficultyKey))
                {
                    // With nothing stored, the difficulty is Easy, cast to its int value like
                    // every stored difficulty.
                    return (int)GameDifficulty.Easy;
                }

                // The setter writes value.ToString() and int.Parse reads it back, so the number is
                // kept as text rather than with SetInt.
                int difficulty = int.Parse(PlayerPrefs.GetString(DifficultyKey));
                return difficulty;
            }
            set
            {
                PlayerPrefs.SetString(DifficultyKey, value.ToString());
            }
        }

        public static bool IsTutorialCompleted
        {
            get
            {
                if (!PlayerPrefs.HasKey(IsTutorialCompletedKey))
                {
                    return false;
                }

                // bool.ToString writes True or False and bool.Parse accepts either case, so the
                // round trip holds.
                bool isTutorialCompleted = bool.Parse(PlayerPrefs.GetString(IsTutorialCompletedKey));
                return isTutorialCompleted;
            }
            set
            {
                PlayerPrefs.SetString(IsTutorialCompletedKey, value.ToString());
            }
        }

        public static int HighScore
        {
            get
            {
                if (!PlayerPrefs.HasKey(HighScoreKey))
                {
                    // A missing score reads as 0. The per-difficulty scores below follow the same
                    // pattern, each under its own key.
                    return 0;
                }

                int highScore = int.Parse(PlayerPrefs.GetString(HighScoreKey));
                return highScore;
            }
            set
            {
                PlayerPrefs.SetString(HighScoreKey, value.ToString());
            }
        }

        public static int HighScoreEasy
        {
            get
            {
                if (!PlayerPrefs.HasKey(HighScoreEasyKey))
                {
                    return 0;
                }

                int highScore = int.Parse(PlayerPrefs.GetString(HighScoreEasyKey));
                return highScore;
            }
            set
            {
                PlayerPrefs.SetString(HighScoreEasyKey, value.ToString());
            }
        }

        public static int HighScoreMedium
        {
            get
            {
                if (!PlayerPrefs.HasKey(HighScoreMediumKey))
                {
                    return 0;
                }

                int highScore = int.Parse(PlayerPrefs.GetString(HighScoreMediumKey));
                return highScore;
            }
            set
            {
                PlayerPrefs.SetString(HighScoreMediumKey, value.ToString());
            }
        }

        public static int HighScoreHard
        {
            get
            {
                if (!PlayerPrefs.HasKey(HighScoreHardKey))
                {
                    return 0;
                }

                int highScore = int.Parse(PlayerPrefs.GetString(HighScoreHardKey));
                return highScore;
            }
            set
            {
                PlayerPrefs.SetString(HighScoreHardKey, value.ToString());
            }
        }

        public static string CurrentGameData
        {
            get
            {
                if (!PlayerPrefs.HasKey(CurrentGameDataKey))
                {
                    // Null rather than an empty string marks a slot never written. GameDataService
                    // returns no game for it and skips copying it into the last-move slot.
                    return null;
                }

                var currentGameData = PlayerPrefs.GetString(CurrentGameDataKey);
                return currentGameData;
            }
            set
            {
                PlayerPrefs.SetString(CurrentGameDataKey, value);
            }
        }

        /// <summary>
        /// GameDataService.SaveCurrent writes this slot together with CurrentGameData, and the
        /// clear methods of that class leave it untouched.
        /// </summary>
        public static string LastGameData
        {
            get
            {
                if (!PlayerPrefs.HasKey(LastGameDataKey))
                {
                    return null;
                }

                var currentGameData = PlayerPrefs.GetString(LastGameDataKey);
                return currentGameData;
            }
            set
            {
                PlayerPrefs.SetString(LastGameDataKey, value);
            }
        }

        /// <summary>
        /// Holds the state before the latest change, the undo point that
        /// GameDataService.RestoreLastMove copies back.
        /// </summary>
        public static string LastMoveData
        {
            get
            {
                if (!PlayerPrefs.HasKey(LastMoveDataKey))
                {
                    return null;
                }

                var currentGameData = PlayerPrefs.GetString(LastMoveDataKey);
                return currentGameData;
            }
            set
            {
                PlayerPrefs.SetString(LastMoveDataKey, value);
            }
        }

        public static string UserCode
        {
            get
            {
                if (PlayerPrefs.HasKey(UserCodeKey))
                {
                    var userCode = PlayerPrefs.GetString(UserCodeKey);
                    return userCode;
                }

                // Unlike the game slots, a missing user code reads as an empty string, not null.
                return string.Empty;
            }
            set
            {
                PlayerPrefs.SetString(UserCodeKey, value);
            }
        }

        public static bool IsGooglePlayAutoSignIn
        {
            get
            {
                if (!PlayerPrefs.HasKey(IsGooglePlayAutoSignInKey))
                {
                    // Auto sign-in, music and sound all default to true until a value is stored.
                    // GooglePlayGamesService writes false here after a failed sign-in.
                    return true;
                }

                bool isGooglePlayAutoSignIn = bool.Parse(PlayerPrefs.GetString(IsGooglePlayAutoSignInKey));
                return isGooglePlayAutoSignIn;
            }
            set
            {
                PlayerPrefs.SetString(IsGooglePlayAutoSignInKey, value.ToString());
            }
        }

        public static bool IsMusicEnabled
        {
            get
            {
                if (!PlayerPrefs.HasKey(IsMusicEnabledKey))
                {
                    return true;
                }

                bool isMusicEnabled = bool.Parse(PlayerPrefs.GetString(IsMusicEnabledKey));
                return isMusicEnabled;
            }
            set
            {
                PlayerPrefs.SetString(IsMusicEnabledKey, value.ToString());
            }
        }

        public static bool IsSoundEnabled
        {
            get
            {
                if (!PlayerPrefs.HasKey(IsSoundEnabledKey))
                {
                    return true;
                }

                bool isSoundEnabled = bool.Parse(PlayerPrefs.GetString(IsSoundEnabledKey));
                return isSoundEnabled;
            }
            set
            {
                PlayerPrefs.SetString(IsSoundEnabledKey, value.ToString());
            }
        }
    }
}
