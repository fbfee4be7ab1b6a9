/*
 * Reports score achievements through the social API at thresholds from 64 up to 16384, but only
 * while GooglePlayGamesService counts the player as signed in. Each threshold has an identifier
 * constant and an in-memory flag. A call reports, at 100 percent progress, every threshold the
 * score meets whose flag is still clear, and then sets that flag.
 */
using GooglePlayGames;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public static class GooglePlayGamesAchievementService
    {
        private const string Score64 = "ACHIEVEMENT_SCORE_64_ID";
        private const string Score128 = "ACHIEVEMENT_SCORE_128_ID";
        private const string Score256 = "ACHIEVEMENT_SCORE_256_ID";
        private const string Score512 = "ACHIEVEMENT_SCORE_512_ID";
        private const string Score1024 = "ACHIEVEMENT_SCORE_1024_ID";
        private const string Score2048 = "ACHIEVEMENT_SCORE_2048_ID";
        private const string Score4096 = "ACHIEVEMENT_SCORE_4096_ID";
        private const string Score8192 = "ACHIEVEMENT_SCORE_8192_ID";
        private const string Score16384 = "ACHIEVEMENT_SCORE_16384_ID";
        /// <summary>
        /// The flags live only in memory, so they start clear in every run. A threshold is reported
        /// at most once per run but can be reported again after a restart.
        /// </summary>
        private static bool score64Unlocked = false;
        private static bool score128Unlocked = false;
        private static bool score256Unlocked = false;
        private static bool score512Unlocked = false;
        private static bool score1024Unlocked = false;
        private static bool score2048Unlocked = false;
        private static bool score4096Unlocked = false;
        private static bool score8192Unlocked = false;
        private static bool score16384Unlocked = false;

        public static void UnlockScoreAchievement(int score)
        {
            // A signed-out call returns before any flag changes. A threshold reached while signed
            // out is therefore reported by a later signed-in call whose score still meets it.
            if (!GooglePlayGamesService.IsSignIn())
                return;

            // The checks run from highest to lowest and are independent of each other. A score of
            // 300 reports 256, 128 and 64 in that order, and a later score of 600 then reports
            // only 512.
            if (score >= 16384 && !score16384Unlocked)
            {
                score16384Unlocked = true;
                Social.ReportProgress(Score16384, 100.0, AchievementHandler);
            }

            if (score >= 8192 && !score8192Unlocked)
            {
                score8192Unlocked = true;
                Social.ReportProgress(Score8192, 100.0, AchievementHandler);
            }

            if (score >= 4096 && !score4096Unlocked)
            {
                score4096Unlocked = true;
                Social.ReportProgress(Score4096, 100.0, AchievementHandler);
            }

            if (score >= 2048 && !score2048Unlocked)
            {
                score2048Unlocked = true;
                Social.ReportProgress(Score2048, 100.0, AchievementHandler);
            }

            if (score >= 1024 && !score1024Unlocked)
            {
                score1024Unlocked = true;
                Social.ReportProgress(Score1024, 100.0, AchievementHandler);
            }

            if (score >= 512 && !score512Unlocked)
            {
                score512Unlocked = true;
                Social.ReportProgress(Score512, 100.0, AchievementHandler);
            }

            if (score >= 256 && !score256Unlocked)
            {
                score256Unlocked = true;
                Social.ReportProgress(Score256, 100.0, AchievementHandler);
            }

            if (score >= 128 && !score128Unlocked)
            {
                score128Unlocked = true;
                Social.ReportProgress(Score128, 100.0, AchievementHandler);
            }

            if (score >= 64 && !score64Unlocked)
            {
                score64Unlocked = true;
                Social.ReportProgress(Score64, 100.0, AchievementHandler);
            }
        }

        /// <summary>
        /// The result of each report is ignored, so a failed report still leaves its flag set for
        /// the rest of the run.
        /// </summary>
        private static void AchievementHandler(bool success)
        {
        }
    }
}
