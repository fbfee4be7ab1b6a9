/*
 * Plays the tutorial's first stage and its final merge by dragging on its board, whose columns sit
 * at x = 0.85c - 1.275 and whose row 3 is at y = -1.275. Board reads the tiles as
 * "column:row:number" sorted by column then row, and Text reads the prompt as it is typed.
 */
using System.Linq;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Tutorial.Services;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class TutorialTests
    {
        [Fact]
        public void FirstMergeMakesATileOneAndTypesTheFirstStageTexts()
        {
            Play.Start();
            Assert.True(Play.Reach("TutorialScene", 300));
            Assert.True(Host.FramesUntil(() => Text() == "Hello.", 300));
            Assert.True(Host.FramesUntil(() => Text() == "Pick up one element and drop it onto another.", 300));
            // Two 0s on row 3, in columns 0 and 3.
            Assert.Equal("0:3:0 3:3:0", Board());

            // The 0 stops before the 0 in column 3, which is not its neighbour yet.
            Program.Drag(-1.275f, -1.275f, 1.275f, -1.275f);
            Host.Frames(10);
            Assert.Equal("2:3:0 3:3:0", Board());

            // Dropped less than half way onto the neighbour it goes back.
            Program.Drag(0.425f, -1.275f, 0.75f, -1.275f);
            Host.Frames(10);
            Assert.Equal("2:3:0 3:3:0", Board());

            Program.Drag(0.425f, -1.275f, 1.275f, -1.275f);
            // The full drag from column 2 merges the two 0s into a 1 in column 3.
            Assert.True(Host.FramesUntil(() => Board() == "3:3:1", 60));
            Assert.True(Host.FramesUntil(() => Play.Printed("Sound: sounds/element_01"), 10));
            Assert.True(Host.FramesUntil(() => Text() == "Well done!", 300));
            Assert.True(Host.FramesUntil(() => Text() == "Combine two neighbouring elements into one.", 300));
            // The next stage adds a 1 in column 2 beside it.
            Assert.Equal("2:3:1 3:3:1", Board());

            Host.StrikeKey(KeyCode.Escape);
            // Escape leaves the tutorial for the menu within 5 frames.
            Assert.True(Play.Reach("MenuScene", 5));
        }

        [Fact]
        public void MergingTheLastTwoSevensCompletesTheTutorialAndStartsTheLevel()
        {
            Play.Start(() =>
            {
                // Difficulty 6 and a saved game are set first, so both must be replaced when the
                // tutorial completes.
                PlayerDataService.Difficulty = 6;
                GameDataService.SaveCurrent(new GameDataModel { Elements = { new NumberModel { Id = "1", X = 0, Y = 7, Number = ObjectNumber.Number03 } } });
            });
            Assert.True(Play.Reach("TutorialScene", 300));
            Host.Frames(120);
            // The seeded tiles are removed and two 7s are placed in columns 2 and 3 of row 3, so
            // one drag completes the tutorial.
            TutorialElementSeedService.UnseedAll();
            Assert.True(Host.FramesUntil(() => Board() == string.Empty, 300));
            TutorialElementInitializer.InitializeAt(2, 3, ObjectNumber.Number07);
            TutorialElementInitializer.InitializeAt(3, 3, ObjectNumber.Number07);

            Program.Drag(0.425f, -1.275f, 1.275f, -1.275f);

            Assert.True(Play.Reach("LevelScene", 600));
            Assert.True(Play.Printed("Sound: sounds/element_08"));
            Assert.True(PlayerDataService.IsTutorialCompleted);
            // Completion stores difficulty 2 and clears the saved game.
            Assert.Equal(2, PlayerDataService.Difficulty);
            Assert.Null(GameDataService.GetCurrent());
        }

        private static string Text()
        {
            return GameObject.Find("Text").GetComponent<Text>().text;
        }

        private static string Board()
        {
            var tiles = TutorialElementMatrixService.ConverToMap(TutorialElementQueryService.GetAll());
            return string.Join(" ", tiles.OrderBy(o => o.X).ThenBy(o => o.Y).Select(o => $"{o.X}:{o.Y}:{(int)o.Number}"));
        }
    }
}
