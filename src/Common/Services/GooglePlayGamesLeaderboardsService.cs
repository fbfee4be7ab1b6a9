/*
 * Posts a score to one of three leaderboards, chosen by the stored difficulty, only while the
 * player counts as signed in.
 */
using Assets.Scripts.Common.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public static class GooglePlayGamesLeaderboardsService
    {
        private const string Easy = "LEADERBOARD_EASY_ID";
        private const string Medium = "LEADERBOARD_MEDIUM_ID";
        private const string Hard = "LEADERBOARD_HARD_ID";

        public static void UpdateLeaderboard(int score)
        {
            if (!GooglePlayGamesService.IsSignIn())
                return;

            // The stored difficulty is compared as an int with the enum values, so a value
            // matching none of the three sends nothing.
            if (PlayerDataService.Difficulty == (int)GameDifficulty.Easy)
            {
                Social.ReportScore(score, Easy, ScoreHandler);
            }
            else if (PlayerDataService.Difficulty == (int)GameDifficulty.Medium)
            {
                Social.ReportScore(score, Medium, ScoreHandler);
            }
            else if (PlayerDataService.Difficulty == (int)GameDifficulty.Hard)
            {
                Social.ReportScore(score, Hard, ScoreHandler);
            }
        }

        /// <summary>
        /// The outcome of each report is ignored.
        /// </summary>
        private static void ScoreHandler(bool success)
        {
        }
    }
}
