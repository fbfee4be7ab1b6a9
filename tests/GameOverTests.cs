/*
 * Plays saved boards to game over and follows the screens that come after it. The tests check
 * printed events, on-screen texts, the cleared saved game and the store addresses opened. Each
 * test writes its player data, and any PlayerPrefs counters, in the setup action given to
 * Play.Start. The helpers then chain: SaveBoard stores a board whose only equal neighbours are one
 * pair, ToLevelAndMergeThePair taps into the level and drags that pair together, and ToScoreScreen
 * and ToRating carry on to those scenes.
 */
using System;
using System.Linq;
using Assets.Scripts.Common.Constants;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Rating.Services;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>New game, game over, score screen, rating dialog and promotion.</summary>
    public class GameOverTests
    {
        [Fact]
        public void AcceptedNewGameShowsTheLastGamesPointsWithTheSavedGameCleared()
        {
            Play.Start(() => SaveBoard(2));
            ToLevelAndMergeThePair();
            Host.Frames(200);
            // A tap at (3.5, -7) removes the back button and one at (-3.5, -7) brings it back; the
            // next two taps at (3.5, -7) must then lead to the score screen.
            Program.Tap(3.5f, -7);
            Host.Frames(60);
            Assert.Null(GameObject.Find("prefabs/level/buttons/button_back"));
            Program.Tap(-3.5f, -7);
            Host.Frames(60);
            Assert.NotNull(GameObject.Find("prefabs/level/buttons/button_back"));
            Program.Tap(3.5f, -7);
            Host.Frames(60);
            Program.Tap(3.5f, -7);

            Assert.True(Play.Reach("ScoreScene"));
            // The saved game must be cleared, and the score text must show 14, up from the saved
            // 10 after the one merge.
            Assert.Null(GameDataService.GetCurrent());
            Assert.True(Host.FramesUntil(() => GameObject.Find("prefabs/score/score_points")?.GetComponent<Text>().text == "14", 200));
        }

        [Fact]
        public void MergingTheLastPairOfAFullBoardEndsTheGame()
        {
            ToScoreScreen();

            Assert.True(Play.Printed("event scene_score"));
            // The best score is logged padded to six digits, 000014, and reported on the easy
            // leaderboard; moves read 6, the saved 5 plus the merge.
            Assert.True(Play.Printed("event score_max value=Score 000014"));
            Assert.True(Play.Printed("score 14 on LEADERBOARD_EASY_ID reported"));
            Assert.Null(GameDataService.GetCurrent());
            Assert.True(Host.FramesUntil(() => GameObject.Find("prefabs/score/score_points")?.GetComponent<Text>().text == "14" &&
                GameObject.Find("prefabs/score/score_moves")?.GetComponent<Text>().text == "6", 200));
        }

        [Fact]
        public void RatingNotDueGoesToThePromotionAndLogsNoException()
        {
            ToScoreScreen();
            // With no session counters set, this tap must pass through PromotionScene to
            // ReloadScene without any printed exception.
            Program.Tap(3.5f, -7);

            Assert.True(Play.Reach("ReloadScene"));
            Assert.True(Play.Printed("Scene loaded: PromotionScene"));
            Assert.False(Play.Printed("Exception"));
        }

        [Fact]
        public void RatingYesThenAcceptOpensThisGamesStoreAddress()
        {
            ToRating();
            Program.Tap(4, -7);
            Host.Frames(200);
            Program.Tap(4, -7);

            Assert.True(Play.Reach("ReloadScene"));
            Assert.Contains("OpenURL: market://details?id=" + ApplicationConstants.ApplicationIdentifier, Host.Printed);
        }

        [Fact]
        public void FeedbackPageIsGoneBeforeTheSceneChanges()
        {
            ToRating();
            Program.Tap(-4, -7);
            Host.Frames(200);
            Program.Tap(4, -7);

            // The screen of the rating scene's last frame, before the scene changes.
            var last = string.Empty;
            // While the rating scene is active, the assignment stores the latest Describe text and
            // the comparison with null stays false, so frames keep running. The first frame in
            // another scene ends the loop.
            Assert.True(Host.FramesUntil(() => Host.ActiveScene != "RatingScene" || (last = Host.Describe()) == null, 600));
            Assert.True(Play.Printed("OpenURL: http://melvinix.com/feedback/"));
            Assert.DoesNotContain("prefabs/rating/", last);
        }

        [Fact]
        public void PromotionAcceptOpensThePromotedGamesStoreAddress()
        {
            ToScoreScreen(() =>
            {
                // Counters 3 and 6 with a rating already presented must send the score tap to
                // PromotionScene, where ToRating's 2 and 4 lead to RatingScene.
                PlayerPrefs.SetInt("ApplicationSessionIndexKey", 3);
                PlayerPrefs.SetInt("GameSessionIndexKey", 6);
                RatingFlowService.WasRatingPresented = true;
            });
            Program.Tap(3.5f, -7);
            Assert.True(Play.Reach("PromotionScene"));
            Host.Frames(100);
            Assert.True(Play.Printed("event scene_promotion"));
            Program.Tap(4, -7);

            Assert.True(Play.Reach("ReloadScene"));
            // The referrer is URL-encoded: %3D stands for = and %26 for &, so it decodes to
            // utm_source=…&utm_medium=….
            Assert.Contains("OpenURL: market://details?id=" + ApplicationConstants.PromotedApplicationAndroidIdentifier +
                "&referrer=utm_source%3D" + ApplicationConstants.ApplicationSource + "%26utm_medium%3D" + ApplicationConstants.ApplicationMedium, Host.Printed);
        }

        /// <summary>Saved player data: the bottom rows of a board with no equal neighbours but one pair, columns 0 and 1 of the bottom row.</summary>
        private static void SaveBoard(int rows)
        {
            PlayerDataService.IsTutorialCompleted = true;
            var model = new GameDataModel { Id = Guid.NewGuid(), IsBinary = true, Score = 10, Moves = 5, Combos = 0, MaxElements = 0 };
            for (var x = 0; x < 8; x++)
            {
                foreach (var y in Enumerable.Range(8 - rows, rows))
                {
                    // Along a row the values step by 1 mod 4 and down a column by 2, so no
                    // neighbours match. Forcing (0, 7) from its usual 2 to 3 matches (1, 7), whose
                    // (1 + 14) % 4 is 3, while (0, 6) holds 0. With 8 rows the board fills all 64
                    // cells.
                    var number = x == 0 && y == 7 ? 3 : (x + 2 * y) % 4;
                    model.Elements.Add(new NumberModel { Id = $"{x}{y}", X = x, Y = y, Number = (ObjectNumber)number });
                }
            }
            PlayerDataService.CurrentGameData = PlayerDataService.LastGameData = SerializerService.Serialize(model);
        }

        private static void ToLevelAndMergeThePair()
        {
            Assert.True(Play.Reach("MenuScene"));
            Host.Frames(100);
            Program.Tap(-1.5f, 1.5f);
            Assert.True(Play.Reach("LevelScene"));
            Host.Frames(300);
            // The drag keeps one height and moves 0.85 to the right, from column 0 of the pair to
            // column 1.
            Program.Drag(-2.975f, -2.975f, -2.125f, -2.975f);
        }

        private static void ToScoreScreen(Action before = null)
        {
            // The extra setup runs after SaveBoard(8), inside the same action given to Play.Start.
            Play.Start(() => { SaveBoard(8); before?.Invoke(); });
            ToLevelAndMergeThePair();
            Assert.True(Play.Reach("ScoreScene"));
            Host.Frames(60);
        }

        private static void ToRating()
        {
            ToScoreScreen(() =>
            {
                PlayerPrefs.SetInt("ApplicationSessionIndexKey", 2);
                PlayerPrefs.SetInt("GameSessionIndexKey", 4);
            });
            Program.Tap(3.5f, -7);
            Assert.True(Play.Reach("RatingScene"));
            Host.Frames(200);
        }
    }
}
