/*
 * Plays a Unity game level through a headless host and checks undo and hint (link) behaviour end
 * to end. Each test calls StartLevel, which sets player data and taps through the menu and reload
 * scenes. Move and Tap send input through Example.Program, then run frames so the game can react.
 * The checks read static services for score, undo count and link state, and parse Host.Describe
 * text for sprites and outlines. Advertisement.NextResult is set before an accept tap to pick the
 * ad outcome.
 */
using System.Linq;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Services;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Tests
{
    public class UndoHintTests
    {
        // Buttons along the bottom of the level.
        private const float Bottom = -7f, Undo = -1.5f, Link = 1.5f, Accept = 3.5f;

        [Fact]
        public void UndoPutsBackTheBoardAndScoreOfBeforeTheMoveAndSpendsOne()
        {
            StartLevel();
            Move(2.975f, -2.125f, 2.125f, -1.275f);
            Move(-2.125f, -2.125f, 2.975f, -1.275f);
            // Board snapshot taken after the two setup moves, so undo should return to exactly
            // this state.
            var before = GameDataService.GetCurrent().Elements;

            Move(1.275f, -1.275f, 2.125f, -1.275f); // merges the two 0 tiles of row 5
            Assert.Equal(1, LevelElementScoreService.GetCurrentScore());

            Tap(Undo);
            Assert.Equal(0, LevelElementScoreService.GetCurrentScore());
            Assert.Equal(1, LevelUndoService.GetAvailable());
            var after = GameDataService.GetCurrent().Elements;
            Assert.Equal(before.Count, after.Count);
            // The counts match and Except leaves nothing, so every earlier element has an equal in
            // the restored board under this comparer.
            Assert.Empty(before.Except(after, new NoIdNumberModelEqualityComparer()));
        }

        [Fact]
        public void UndoAdvertSkippedGivesNoneAndFinishedGivesFour()
        {
            StartLevel();
            // In the first test one undo leaves 1, so the game starts with 2; the third undo tap
            // comes with none left and opens the ad offer.
            for (var i = 0; i < 3; i++)
            {
                Move(2.975f, -2.125f, 2.125f, -1.275f);
                Tap(Undo);
            }
            Assert.Contains("receive 4 undos?", Host.Describe());

            Advertisement.NextResult = ShowResult.Skipped;
            // Zero frames here lets Shows begin polling for the result message on the very next
            // frame.
            Tap(Accept, 0);
            Assert.True(Shows("To receive undos you have to watch watch entire video."));
            Host.Frames(200);
            Assert.Equal(0, LevelUndoService.GetAvailable());

            // With no result set this time, the accept grants four undos and the button sprite
            // changes to match.
            Tap(Undo);
            Tap(Accept);
            Assert.Equal(4, LevelUndoService.GetAvailable());
            Assert.Contains("sprite=textures/interface/extensions/ext_undo_4", Host.Describe());
        }

        [Fact]
        public void HintAdvertFailedGivesNothingFinishedOutlinesAPairAndLaterNeedsNoAd()
        {
            StartLevel();
            Advertisement.NextResult = ShowResult.Failed;
            Tap(Link);
            Tap(Accept, 0);
            Assert.True(Shows("Ups. Somthing went wrong, video was not loaded."));
            Host.Frames(200);
            Assert.False(LevelElementLinkService.IsEnabled());

            Tap(Link);
            Tap(Accept);
            Move(2.975f, -2.125f, 2.125f, -1.275f);
            Move(-2.125f, -2.125f, 2.975f, -1.275f); // leaves 0 0 side by side in row 5
            Assert.Equal(2, Outlines());
            Assert.Contains("button_link_enabled", Host.Describe());

            // The column under a dragged tile lights up.
            Host.Press(2.125f, -1.275f);
            // The button stays held for two frames while the highlighted column is read.
            Host.Frames(2);
            Assert.Contains("(2.13, 2.98) sprite=textures/elements/element_placeholder_full", Host.Describe());
            Host.Release(2.125f, -1.275f);
            Host.Frames(200);

            // The first tap switches hints off and removes the outlines. Printed is then cleared,
            // so the second tap's log is checked alone: hints come back without any ad being
            // shown.
            Tap(Link);
            Assert.Equal(0, Outlines());
            lock (Host.Printed) Host.Printed.Clear();
            Tap(Link);
            Assert.False(Play.Printed("Unity Ads: showing"));
            Assert.True(Outlines() > 0);
        }

        private static void StartLevel()
        {
            Play.Start(() =>
            {
                PlayerDataService.IsTutorialCompleted = true;
                PlayerDataService.Difficulty = 2;
                LevelElementLinkService.Disable(); // hints stay on in a static from an earlier game of the run
            });
            Assert.True(Play.Reach("MenuScene"));
            Host.Frames(200);
            Example.Program.Tap(-1.5f, 1.5f);
            Assert.True(Play.Reach("ReloadScene"));
            Host.Frames(200);
            Example.Program.Tap(0f, 3f);
            Assert.True(Play.Reach("LevelScene"));
            Host.Frames(300);
        }

        private static void Move(float fromX, float fromY, float toX, float toY)
        {
            Example.Program.Drag(fromX, fromY, toX, toY);
            Host.Frames(200);
        }

        private static void Tap(float x, int frames = 200)
        {
            Example.Program.Tap(x, Bottom);
            Host.Frames(frames);
        }

        private static bool Shows(string text)
        {
            // Returns false if the text has not appeared within 100 frames.
            return Host.FramesUntil(() => Host.Describe().Contains(text), 100);
        }

        private static int Outlines()
        {
            // Each outline appears as its own Describe line starting with element_outline.
            return Host.Describe().Split('\n').Count(o => o.StartsWith("element_outline"));
        }
    }
}
