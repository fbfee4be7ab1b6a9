/*
 * Tracks the level's score, combo count and element counter in static fields, and stores the best
 * score for each difficulty through PlayerDataService. GetHighScore loads and caches the value for
 * the current difficulty. AddCurrentScore raises and saves that value whenever the running score
 * passes it. Reset clears the per-level counters and the cache, and it must run before scoring
 * because it sets the first analytics threshold.
 */
using Assets.Scripts.Common.Constants;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;

namespace Assets.Scripts.Level.Services
{
    public class LevelElementScoreService
    {
        private const int ThresholdStep = 1000;

        private static int currentScore;
        private static int highScore;
        private static int threshold;
        private static int combos;
        private static int maxElements;

        private static bool isHighScoreCached;

        public static void Reset()
        {
            currentScore = 0;
            combos = 0;
            maxElements = 0;
            isHighScoreCached = false;
            threshold = ThresholdStep;
        }

        /// <summary>
        /// Compares against the highScore field as GetHighScore last loaded it or SetHighScore last
        /// wrote it.
        /// </summary>
        public static void AddCurrentScore(int value)
        {
            currentScore += value;

            if (currentScore > highScore)
            {
                SetHighScore(currentScore);
            }

            // The test is strict and takes only one step per call. For example, going from 900 to
            // 2500 logs "Threshold 001000" and moves the threshold to 2000, and the next call then
            // logs 2000.
            if (currentScore > threshold)
            {
                var name = string.Format("Threshold {0:000000}", threshold);
                AnalyticsService.Instance().LogEvent("score_threshold", "value", name);

                threshold += ThresholdStep;
            }

            // Runs on every addition with the new total, not only when a threshold is crossed.
            GooglePlayGamesAchievementService.UnlockScoreAchievement(currentScore);
        }

        public static int GetCurrentScore()
        {
            return currentScore;
        }

        public static void SetCurrentScore(int value)
        {
            currentScore = value;
        }

        public static int GetHighScore()
        {
            if (isHighScoreCached)
            {
                return highScore;
            }

            // A difficulty other than Easy, Medium or Hard returns 0 and leaves the cache unset,
            // so the lookup repeats on the next call.
            var difficulty = PlayerDataService.Difficulty;
            if (difficulty == (int)GameDifficulty.Easy)
            {
                highScore = PlayerDataService.HighScoreEasy;
                isHighScoreCached = true;
                return highScore;
            }

            if (difficulty == (int)GameDifficulty.Medium)
            {
                highScore = PlayerDataService.HighScoreMedium;
                isHighScoreCached = true;
                return highScore;
            }

            if (difficulty == (int)GameDifficulty.Hard)
            {
                highScore = PlayerDataService.HighScoreHard;
                isHighScoreCached = true;
                return highScore;
            }

            return 0;
        }

        /// <summary>
        /// Writes only the store for the current difficulty and leaves isHighScoreCached unchanged.
        /// </summary>
        private static void SetHighScore(int value)
        {
            highScore = value;

            var difficulty = PlayerDataService.Difficulty;
            if (difficulty == (int)GameDifficulty.Easy)
            {
                PlayerDataService.HighScoreEasy = value;
            }

            if (difficulty == (int)GameDifficulty.Medium)
            {
                PlayerDataService.HighScoreMedium = value;
            }

            if (difficulty == (int)GameDifficulty.Hard)
            {
                PlayerDataService.HighScoreHard = value;
            }
        }

        public static int GetCombos()
        {
            return combos;
        }

        public static void IncrementCombos()
        {
            combos++;
        }

        public static void SetCombos(int value)
        {
            combos = value;
        }

        public static int GetMaxElements()
        {
            return maxElements;
        }

        public static void IncrementMaxElements()
        {
            maxElements++;
        }

        public static void SetMaxElements(int value)
        {
            maxElements = value;
        }
    }
}
