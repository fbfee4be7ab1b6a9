/*
 * Taps the menu and the difficulty screen at fixed world points, then checks the scene reached,
 * the stored settings, which buttons show and what is printed. StartAtMenu begins a fresh run with
 * the tutorial marked done and waits for the menu to settle. Idle counts quiet frames, because
 * buttons arrive and leave through appear and disappear components, and Shown treats a
 * disappearing button as gone. The sound and music test restores the cached settings in finally,
 * since they outlive the run.
 */
using System.Linq;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Services;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The menu and the difficulty screen, tapped as a player would.</summary>
    public class MenuTests
    {
        /// <summary>
        /// Button positions: (Left, Top) is Play; the Bottom row holds sound, music and sign-in
        /// from left to right; (Left, -Top) and (Right, -Top) open achievements and leaderboards.
        /// </summary>
        private const float Left = -1.5f, Right = 1.5f, Top = 1.5f, Bottom = -7f;

        [Fact]
        public void PlayGoesToTheDifficultyScreenWhenNothingIsSavedAndToTheLevelWhenAGameIsSaved()
        {
            StartAtMenu();
            Program.Tap(Left, Top);
            Assert.True(Play.Reach("ReloadScene", 300));

            // One saved tile is enough for Play to resume into the level.
            StartAtMenu(() => GameDataService.SaveCurrent(new GameDataModel { Elements = { new NumberModel { Id = "1", X = 0, Y = 7, Number = ObjectNumber.Number01 } } }));
            Program.Tap(Left, Top);
            Assert.True(Play.Reach("LevelScene", 300));
        }

        [Fact]
        public void SoundAndMusicSwitchesAreStoredShownAndHeard()
        {
            try
            {
                StartAtMenu();
                Program.Tap(0, Bottom);
                Idle();
                Assert.False(PlayerDataService.IsMusicEnabled);
                Assert.True(Shown("button_music_disabled") && !Shown("button_music_enabled"));
                Assert.True(Play.Printed("Sound stopped: sounds/music"));

                Program.Tap(Left, Bottom);
                Idle();
                Assert.False(PlayerDataService.IsSoundEnabled);
                Assert.True(Shown("button_sound_disabled") && !Shown("button_sound_enabled"));
                // Cleared under the same lock Play.Printed reads with, so only the output of the
                // next tap is checked.
                lock (Host.Printed) Host.Printed.Clear();
                // With sound now off, switching music back on plays the music but no click sound.
                Program.Tap(0, Bottom);
                Idle();
                Assert.True(PlayerDataService.IsMusicEnabled);
                Assert.True(Shown("button_music_enabled"));
                Assert.False(Play.Printed("Sound: sounds/click"));
                Assert.True(Play.Printed("Sound: sounds/music"));
            }
            finally
            {
                // The settings are cached in statics that outlive this test's player data.
                PlayerSettingsService.SetEnableSound(true);
                PlayerSettingsService.SetEnableMusic(true);
                SoundService.Clear();
            }
        }

        [Fact]
        public void PlayGamesButtonSignsOutAndInAndTheServiceButtonsFollow()
        {
            StartAtMenu();
            // A fresh start signs in, so both large service buttons show.
            Assert.True(Shown("button_achievements_large") && Shown("button_leaderboards_large"));
            Program.Tap(Right, Bottom);
            Idle();
            Assert.False(GooglePlayGamesService.IsSignIn());
            Assert.False(Shown("button_achievements_large") || Shown("button_leaderboards_large"));

            Program.Tap(Right, Bottom);
            Idle();
            Assert.True(GooglePlayGamesService.IsSignIn());
            // Once signed in again, achievements and leaderboards are tapped, and each prints its
            // call with (0).
            Program.Tap(Left, -Top);
            Program.Tap(Right, -Top);
            Host.Frames(5);
            Assert.True(Play.Printed("Play Games: achievements (0)") && Play.Printed("Play Games: leaderboards (0)"));
        }

        [Fact]
        public void DifficultyMediumStoresFourAndStartsTheLevel()
        {
            // Not idled, so the prompt can be watched while it is typed: first "Select", then the
            // full line.
            StartAtReload(false);
            Assert.True(Host.FramesUntil(() => Prompt() == "Select", 60));
            Assert.True(Host.FramesUntil(() => Prompt() == "Select difficulty level", 60));
            Idle();

            // The centre button stores difficulty 4 and starts the level.
            Program.Tap(0, 0);
            Assert.True(Play.Reach("LevelScene", 300));
            Assert.Equal(4, PlayerDataService.Difficulty);
        }

        [Fact]
        public void BackLeavesTheDifficultyScreenForTheMenuWhereEscapeEndsTheRun()
        {
            StartAtReload();
            // Back sits further left than the menu's Left column, at (-3.5, Bottom).
            Program.Tap(-3.5f, Bottom);
            Assert.True(Play.Reach("MenuScene", 300));

            // Escape is sent as a command line to the running program; in the menu it asks the
            // host to quit.
            Program.Run("key Escape");
            Assert.True(Host.QuitRequested);
        }

        private static void StartAtMenu(System.Action before = null)
        {
            // before runs after the tutorial flag is set, so it can add saved data to the same
            // fresh player data.
            Play.Start(() => { PlayerDataService.IsTutorialCompleted = true; before?.Invoke(); });
            Assert.True(Play.Reach("MenuScene", 300));
            Idle();
        }

        private static void StartAtReload(bool idle = true)
        {
            StartAtMenu();
            Program.Tap(Left, Top);
            Assert.True(Play.Reach("ReloadScene", 300));
            if (idle) Idle();
        }

        /// <summary>Runs frames until, for 5 frames in a row, buttons are shown and none is appearing or disappearing.</summary>
        private static void Idle()
        {
            // quiet counts consecutive still frames and drops to 0 on any frame where a button is
            // moving or where no button exists, as between scenes.
            var quiet = 0;
            Assert.True(Host.FramesUntil(() =>
            {
                var all = GameObject.FindGameObjectsWithTag("InterfaceElement");
                var still = all.Length > 0 && all.All(o => o.GetComponent<AppearComponent>() == null && o.GetComponent<DisappearComponent>() == null);
                // Five still frames in a row must come within 300 frames, or the assertion fails.
                return (quiet = still ? quiet + 1 : 0) >= 5;
            }, 300));
        }

        private static bool Shown(string button)
        {
            var found = GameObject.Find("prefabs/menu/" + button);
            // A leaving button still exists, so a DisappearComponent marks it as not shown.
            return found != null && found.GetComponent<DisappearComponent>() == null;
        }

        private static string Prompt()
        {
            // Reads the object named Text, which holds the difficulty screen's prompt.
            return GameObject.Find("Text").GetComponent<UnityEngine.UI.Text>().text;
        }
    }
}
