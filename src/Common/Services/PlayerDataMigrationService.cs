/*
 * Copies a nonzero legacy high score into the easy high score, but only while the easy score is
 * still zero, so repeated runs never overwrite it.
 */
namespace Assets.Scripts.Common.Services
{
    public static class PlayerDataMigrationService
    {
        public static void MigrateHighScore()
        {
            if (PlayerDataService.HighScore == 0)
            {
                return;
            }

            if (PlayerDataService.HighScoreEasy == 0)
            {
                PlayerDataService.HighScoreEasy = PlayerDataService.HighScore;
            }
        }
    }
}
