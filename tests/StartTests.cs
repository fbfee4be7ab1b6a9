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
    }
}
