/*
 * Caches the sound and music flags in memory after their first read from PlayerDataService. The
 * setters update both the cache and storage.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public static class PlayerSettingsService
    {
        private static bool isSoundEnabled;
        private static bool isSoundEnabledCached;
        private static bool isMusicEnabled;
        private static bool isMusicEnabledCached;

        public static bool IsSoundEnabled()
        {
            if (!isSoundEnabledCached)
            {
                isSoundEnabled = PlayerDataService.IsSoundEnabled;
                isSoundEnabledCached = true;
            }

            return isSoundEnabled;
        }

        public static void SetEnableSound(bool value)
        {
            // The cached flag is not set here, so if a setter runs before the first read, that
            // read reloads from storage, which already holds the same value.
            isSoundEnabled = value;
            PlayerDataService.IsSoundEnabled = value;
        }

        public static bool IsMusicEnabled()
        {
            if (!isMusicEnabledCached)
            {
                isMusicEnabled = PlayerDataService.IsMusicEnabled;
                isMusicEnabledCached = true;
            }

            return isMusicEnabled;
        }

        public static void SetEnableMusic(bool value)
        {
            isMusicEnabled = value;
            PlayerDataService.IsMusicEnabled = value;
        }
    }
}
