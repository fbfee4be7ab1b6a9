/*
 * Checks where a fresh start leads and what it does to player data: the tutorial on a first start,
 * the menu once the tutorial is done, sign-in, the session count, and copying HighScore into
 * HighScoreEasy only while Easy is empty.
 */
using Assets.Scripts.Common.Services;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartGoesToTheTutorialAndLaterStartsToTheMenu()
        {
            Play.Start();
            Assert.True(Play.Reach("TutorialScene", 300));

            Play.Start(() => PlayerDataService.IsTutorialCompleted = true);
            Assert.True(Play.Reach("MenuScene", 300));
        }

        [Fact]
        public void StartSignsInCountsTheSessionAndCopiesAnOldHighScoreOnlyIntoAnEmptyEasy()
        {
            Play.Start(() => PlayerDataService.HighScore = 120);
            Assert.True(Play.Reach("TutorialScene", 300));
            Assert.True(GooglePlayGamesService.IsSignIn());
            Assert.Equal(1, GameSessionService.GetApplicationSessionIndex());
            Assert.Equal(120, PlayerDataService.HighScoreEasy);

            // With Easy at 50, the old 120 is not copied, and after one earlier
            // SetApplicationSessionIndex call this start becomes the second session.
            Play.Start(() => { PlayerDataService.HighScore = 120; PlayerDataService.HighScoreEasy = 50; GameSessionService.SetApplicationSessionIndex(); });
            Assert.True(Play.Reach("TutorialScene", 300));
            Assert.Equal(2, GameSessionService.GetApplicationSessionIndex());
            Assert.Equal(50, PlayerDataService.HighScoreEasy);
        }
    }
}
