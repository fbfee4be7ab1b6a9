/*
 * Keeps two counters in PlayerPrefs, one for application sessions and one for game sessions. Each
 * Set method adds one to the stored value and each Get method reads it back.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public class GameSessionService
    {
        private const string ApplicationSessionIndex = "ApplicationSessionIndexKey";
        private const string GameSessionIndex = "GameSessionIndexKey";

        public static void SetApplicationSessionIndex()
        {
            // GetInt yields 0 for a key never written, so the first call stores 1 and the Get
            // method returns 0 before any increment.
            var currentIndex = PlayerPrefs.GetInt(ApplicationSessionIndex);
            var newIndex = currentIndex + 1;

            PlayerPrefs.SetInt(ApplicationSessionIndex, newIndex);
        }

        public static int GetApplicationSessionIndex()
        {
            var currentIndex = PlayerPrefs.GetInt(ApplicationSessionIndex);

            return currentIndex;
        }

        public static void SetGameSessionIndex()
        {
            var currentIndex = PlayerPrefs.GetInt(GameSessionIndex);
            var newIndex = currentIndex + 1;

            PlayerPrefs.SetInt(GameSessionIndex, newIndex);
        }

        public static int GetGameSessionIndex()
        {
            var currentIndex = PlayerPrefs.GetInt(GameSessionIndex);

            return currentIndex;
        }
    }
}
