/*
 * Plays the level as a player would, through taps, drags and the escape key sent to the running
 * game, then reads back tiles, score, saved game and printed output. Most tests begin with
 * StartWith, which writes a saved Medium game into fresh player data before the game starts and
 * then taps Play so the level restores it. Board turns the tile objects into models sorted by
 * column then row, and X and Y turn a cell into the world point where a drag starts or ends. Fixed
 * frame counts after each action give moves, falls and merges time to finish before anything is
 * checked.
 */
using System.Linq;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Services;
using UnityEngine;
using Xunit;
using static Example.Program;

namespace Tests
{
    /// <summary>
    /// A new level, moves, binary/decimal, save and resume.
    /// Board cell c, r is at x = 0.85c - 2.975, y = 2.975 - 0.85r.
    /// </summary>
    public class LevelTests
    {
        [Fact]
        public void NewMediumLevelSeedsTheBottomFourRowsWithoutPairs()
        {
            // The moves of a game left earlier in the same run must not carry over.
            Play.Start(() => { PlayerDataService.IsTutorialCompleted = true; PlayerDataService.HighScoreMedium = 77; LevelElementMovesService.SetMoves(5); });
            Assert.True(Play.Reach("MenuScene"));
            Host.Frames(100);
            // Play at (-1.5, 1.5); with nothing saved it leads to the difficulty screen rather
            // than to the level.
            Tap(-1.5f, 1.5f);
            Assert.True(Play.Reach("ReloadScene"));
            Host.Frames(100);
            // The centre button there stores difficulty 4, the same Medium value StartWith uses.
            Tap(0, 0);
            Assert.True(Play.Reach("LevelScene"));
            Host.Frames(200);

            var board = Board();
            // Four rows of eight columns give 32 tiles, all in rows 4 to 7.
            Assert.Equal(32, board.Length);
            Assert.All(board, o => Assert.InRange(o.Y, 4, 7));
            // No tile has an equal number directly to its right, so the new board offers no side
            // merge; a pair of 3s at columns 2 and 3 of one row would fail here.
            Assert.DoesNotContain(board, a => board.Any(b => b.Y == a.Y && b.X == a.X + 1 && b.Number == a.Number));
            // Each column's four tiles carry four different numbers, so no column holds a repeat
            // either.
            Assert.All(board.GroupBy(o => o.X), o => Assert.Equal(4, o.Select(e => e.Number).Distinct().Count()));
            // One placeholder for each cell of the 8 by 8 grid that X and Y address, filled or
            // not.
            Assert.Equal(64, LevelElementQueryService.GetAllPlaceholders().Count());
            // Host.Describe lists the scene as text; every name must appear in it, including the
            // best score 77 set before start.
            var screen = Host.Describe();
            foreach (var name in new[] { "button_back", "button_reload", "button_undo_disabled", "button_link_disabled", "button_binary_enabled", "ext_undo_2", "text=\"77\"" })
                Assert.Contains(name, screen);
            // A new level starts with all eight timer slots empty.
            Assert.Equal(8, screen.Split('\n').Count(o => o.Contains("button_timer_empty")));
            // The report is printed when its post has an answer, which takes real time.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => { Host.Frame(); return Play.Printed("level-session"); }, 15000));
            // The 5 moves set before start are not carried into the new game's save.
            Assert.Equal(0, GameDataService.GetCurrent().Moves);
        }

        [Fact]
        public void ATileDroppedOnItsEqualNeighbourMergesScoresAndIsSaved()
        {
            // Column 0 holds a 6 above a 3, the 3 has an equal 3 to its right in column 1, and a 5
            // sits in column 2.
            StartWith(998, 0, 0, (0, 6, 6), (0, 7, 3), (1, 7, 3), (2, 7, 5));

            // Dropping the 3 onto its neighbour makes a 4 at (1, 7); the 6 then falls into the
            // emptied (0, 7).
            Drag(X(0), Y(7), X(1), Y(7));
            Host.Frames(200);

            Assert.Equal(new[] { "0,7,6", "1,7,4", "2,7,5" }, Board().Where(o => o.X < 3).Select(Cell));
            // The move also seeds exactly one tile, which lands in column 3.
            Assert.Single(Board(), o => o.X == 3);
            // The score grows by the merged number: 998 + 4 = 1002, which beats the best of 0 and
            // passes the 1000 threshold.
            Assert.Equal(1002, LevelElementScoreService.GetCurrentScore());
            Assert.Equal(1002, PlayerDataService.HighScoreMedium);
            Assert.True(Play.Printed("event score_threshold value=Threshold 001000"));
            // The merge sound is named after the new number, here 04.
            Assert.True(Play.Printed("Sound: sounds/element_04"));
            var saved = GameDataService.GetCurrent();
            // After one move the save holds counter 1, no combo, and four tiles counting the
            // seeded one.
            Assert.Equal((1002, 1, 0, 1, 4), (saved.Score, saved.Moves, saved.Combos, saved.Counter, saved.Elements.Count));
        }

        [Fact]
        public void EqualTilesThatFallOntoEachOtherMergeToo()
        {
            // Column 0 stacks 2, 1, 2 from row 5 down; column 1 has a 1 beside the middle 1 and a
            // 4 below it.
            StartWith(0, 0, 100, (0, 5, 2), (0, 6, 1), (0, 7, 2), (1, 6, 1), (1, 7, 4));

            // Merging the 1s into a 2 at (1, 6) empties (0, 6), so the 2 from row 5 falls onto the
            // 2 in row 7 and they merge into a 3.
            Drag(X(0), Y(6), X(1), Y(6));
            Host.Frames(300);

            Assert.Equal(new[] { "0,7,3", "1,6,2", "1,7,4" }, Board().Where(o => o.X < 2).Select(Cell));
            // Each merge adds its new number, 2 then 3; the chained merge gives a combo count of
            // 1, and 5 stays below the best of 100.
            Assert.Equal(2 + 3, LevelElementScoreService.GetCurrentScore());
            Assert.Equal(1, LevelElementScoreService.GetCombos());
            Assert.Equal(100, PlayerDataService.HighScoreMedium);
        }

        [Fact]
        public void TheBinaryButtonSwitchesEveryTileAndIsSaved()
        {
            StartWith(0, 0, 0, (0, 7, 3), (1, 7, 5), (1, 6, 9));

            // The first tap on the binary button at (0, -7) turns every tile to its decimal sprite
            // and saves IsBinary as false; the second tap turns them back.
            Tap(0, -7);
            Host.Frames(60);
            Assert.All(LevelElementQueryService.GetAll(), o => Assert.StartsWith("textures/elements/decimal/element_decimal_", Sprite(o)));
            Assert.NotNull(GameObject.Find("prefabs/level/buttons/button_binary_disabled"));
            Assert.False(GameDataService.GetCurrent().IsBinary);

            Tap(0, -7);
            Host.Frames(60);
            Assert.All(LevelElementQueryService.GetAll(), o => Assert.StartsWith("textures/elements/binary/element_", Sprite(o)));
            Assert.True(GameDataService.GetCurrent().IsBinary);
        }

        [Fact]
        public void ASavedGameComesBackAfterBackAndAfterANewRun()
        {
            // Counter 5 and two equal 3s: one merge, then the binary button, so the state holds a
            // move, a seeded tile and decimal sprites.
            StartWith(0, 5, 0, (0, 7, 3), (1, 7, 3), (2, 7, 5));
            Drag(X(0), Y(7), X(1), Y(7));
            Host.Frames(200);
            Tap(0, -7);
            Host.Frames(60);
            var before = State();

            // Escape leaves the level for the menu; Play there must restore the same game from its
            // save.
            Host.StrikeKey(KeyCode.Escape);
            PlayFromMenu();
            Assert.Equal(before, State());

            // A new run of the program: the same player data, binary mode at its start.
            var path = Application.persistentDataPath;
            // Keeping persistentDataPath reuses the player data that Play.Start would otherwise
            // replace with a new folder; binary mode is on before the scenes start, yet the
            // restored tiles must still show the saved decimal sprites.
            Play.Start(() => { Application.persistentDataPath = path; LevelElementModeService.Enable(); });
            PlayFromMenu();
            Assert.Equal(before, State());
        }

        [Fact]
        public void ATileDraggedWhereItMayNotGoSnapsBackAndNothingIsCounted()
        {
            StartWith(0, 0, 0, (0, 7, 3), (1, 7, 5), (2, 7, 5));
            // The board as text before any drag, for the final comparison.
            var before = string.Join(" ", Board().Select(Cell));

            Drag(X(0), Y(7), X(1), Y(7));      // onto an unequal neighbour
            Host.Frames(30);
            Drag(X(1), Y(7), X(1) + 0.3f, Y(7)); // towards its equal neighbour, short of half way
            Host.Frames(30);
            Drag(X(2), Y(7), X(2), Y(2));      // up its own column, from where it falls back
            Host.Frames(200);

            // None of the three drags changes any tile's cell.
            Assert.Equal(before, string.Join(" ", Board().Select(Cell)));
            // Every tile also sits back at its column's x to three decimal places, so none is left
            // where a drag let go.
            Assert.All(LevelElementQueryService.GetAll(), o => Assert.Equal(0f, o.transform.position.x - X(LevelElementMatrixService.ConvertToBlock(o).X), 3));
            // Rejected drags count as neither a move nor a counter step, and store no last move.
            Assert.Equal((0, 0), (LevelElementMovesService.GetMoves(), LevelSceneCounterService.GetCurrent()));
            Assert.Null(GameDataService.GetLastMove());
        }

        [Fact]
        public void TheCounterPassingEightSeedsOneMoreTileAndStartsAgain()
        {
            // The saved counter is 8, so this single move takes it past eight.
            StartWith(0, 8, 0, (0, 7, 3), (1, 7, 3), (2, 7, 5));

            Drag(X(0), Y(7), X(1), Y(7));
            Host.Frames(200);

            // Merging leaves 2 of the 3 tiles; passing eight seeds 2, where a move at counter 0
            // seeds 1.
            Assert.Equal(2 + 2, Board().Length);
            // The counter starts again at 0 and all eight timer slots show empty.
            Assert.Equal(0, LevelSceneCounterService.GetCurrent());
            Assert.Equal(8, Host.Describe().Split('\n').Count(o => o.Contains("button_timer_empty")));
        }

        [Fact]
        public void MergingTwoOfTheTopNumberLeavesNoTileAndSeedsNothing()
        {
            StartWith(0, 0, 0, (0, 7, 15), (1, 7, 15), (2, 7, 3));

            // Merging the two 15s leaves no tile in their place.
            Drag(X(0), Y(7), X(1), Y(7));
            Host.Frames(200);

            // Only the untouched 3 remains: no 16 is placed and, unlike the other moves, no tile
            // is seeded.
            Assert.Equal(new[] { "2,7,3" }, Board().Select(Cell));
            // The score still grows by 16, GetMaxElements reads 1, and the element_16 sound is
            // played.
            Assert.Equal(16, LevelElementScoreService.GetCurrentScore());
            Assert.Equal(1, LevelElementScoreService.GetMaxElements());
            Assert.True(Play.Printed("Sound: sounds/element_16"));
        }

        /// <summary>Starts with a saved Medium game (score, counter, best score, tiles as column, row, number); Play in the menu restores it.</summary>
        private static void StartWith(int score, int counter, int best, params (int X, int Y, int Number)[] tiles)
        {
            Play.Start(() =>
            {
                PlayerDataService.IsTutorialCompleted = true;
                // 4 is Medium, so the saved game and HighScoreMedium belong to the same
                // difficulty.
                PlayerDataService.Difficulty = 4;
                PlayerDataService.HighScoreMedium = best;
                var model = new GameDataModel { Score = score, Counter = counter };
                // Id is "column,row"; the number is cast straight to ObjectNumber, so 3 means the
                // member whose value is 3.
                model.Elements.AddRange(tiles.Select(o => new NumberModel { Id = $"{o.X},{o.Y}", X = o.X, Y = o.Y, Number = (ObjectNumber)o.Number }));
                // Saved inside the before action, so it lands in the fresh folder Play.Start has
                // just set, before the scenes start.
                GameDataService.SaveCurrent(model);
            });
            PlayFromMenu();
        }

        /// <summary>Waits for the menu and taps Play, which resumes the saved game in the level.</summary>
        private static void PlayFromMenu()
        {
            Assert.True(Play.Reach("MenuScene"));
            Host.Frames(100);
            // With a saved game, Play goes straight to LevelScene, which the next line requires.
            Tap(-1.5f, 1.5f);
            Assert.True(Play.Reach("LevelScene"));
            Host.Frames(200);
        }

        /// <summary>
        /// ConverToMap turns each tile object into a model with its cell and number; sorting by
        /// column then row keeps string comparisons stable.
        /// </summary>
        private static NumberModel[] Board()
        {
            return LevelElementMatrixService.ConverToMap(LevelElementQueryService.GetAll()).OrderBy(o => o.X).ThenBy(o => o.Y).ToArray();
        }

        /// <summary>
        /// Formats a tile as "column,row,number", for example "1,7,4".
        /// </summary>
        private static string Cell(NumberModel model) => $"{model.X},{model.Y},{(int)model.Number}";

        /// <summary>
        /// The name of the sprite drawn for a tile, which differs between the binary and decimal
        /// textures.
        /// </summary>
        private static string Sprite(GameObject tile) => tile.GetComponent<SpriteRenderer>().sprite.name;

        /// <summary>
        /// Tiles, sorted sprite names, score, moves, combos and counter joined into one string, so
        /// two game states compare with one Assert.Equal.
        /// </summary>
        private static string State()
        {
            return string.Join(" ", Board().Select(Cell)) + " " + string.Join(" ", LevelElementQueryService.GetAll().Select(Sprite).OrderBy(o => o)) +
                $" {LevelElementScoreService.GetCurrentScore()} {LevelElementMovesService.GetMoves()} {LevelElementScoreService.GetCombos()} {LevelSceneCounterService.GetCurrent()}";
        }

        /// <summary>
        /// Column to world x: column 0 is -2.975 and column 7 is 2.975, 0.85 apart.
        /// </summary>
        private static float X(int column) => 0.85f * column - 2.975f;

        /// <summary>
        /// Row to world y, rising upward: row 0 is 2.975 and row 7 is -2.975.
        /// </summary>
        private static float Y(int row) => 2.975f - 0.85f * row;
    }
}
