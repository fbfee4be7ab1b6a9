/*
 * Decides whether the rating dialog should open. It uses the session counters in
 * GameSessionService and a flag in PlayerPrefs that records an earlier showing.
 */
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Rating.Services
{
    public static class RatingFlowService
    {
        private const string WasRatingDialogDisplayedKey = "WasRatingDialogDisplayed";

        private const int ApplicationSessionIndexThreshold = 2;
        private const int GameSessionIndexThreshold = 3;

        public static bool WasRatingPresented
        {
            get
            {
                if (!PlayerPrefs.HasKey(WasRatingDialogDisplayedKey))
                {
                    return false;
                }

                // The flag is stored as bool.ToString text, "True" or "False"; bool.Parse throws
                // on any other stored string.
                var result = bool.Parse(PlayerPrefs.GetString(WasRatingDialogDisplayedKey));

                return result;
            }
            set { PlayerPrefs.SetString(WasRatingDialogDisplayedKey, value.ToString()); }
        }

        /// <summary>
        /// True only when the application session index exceeds 2, the game session index exceeds 3
        /// and the flag is unset. Indexes 3 and 4 with no flag give true; application index 2 gives
        /// false.
        /// </summary>
        public static bool DoShowRating()
        {
            if (GameSessionService.GetApplicationSessionIndex() <= ApplicationSessionIndexThreshold)
            {
                return false;
            }

            if (GameSessionService.GetGameSessionIndex() <= GameSessionIndexThreshold)
            {
                return false;
            }

            if (WasRatingPresented)
            {
                return false;
            }

            return true;
        }
    }
}
