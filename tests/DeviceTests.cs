/*
 * Runs the game through the host frame by frame and checks its device-facing behaviour: scripted
 * test-lab scenarios, the frame-time and log overlays, sharing a screenshot as PNG, the version
 * name and the prompt language. Most tests start through Play.Start with a setup action that marks
 * the tutorial completed. They then wait with Play.Reach or Host.FramesUntil for a scene or
 * condition within a frame limit, and judge the result by printed lines, the active scene,
 * Host.Describe and written files.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using Assets.Scripts.Common.Constants;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Score.Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class DeviceTests
    {
        [Fact]
        public void ScenarioOnePassesMenuDifficultyAndLevelThenCompletes()
        {
            Play.Start(() => PlayerDataService.IsTutorialCompleted = true, scenario: 1);
            // Scenario 1 runs for up to 300 frames or until the game asks to quit, and it must end
            // in the level scene.
            Host.FramesUntil(() => Host.QuitRequested, 300);

            Assert.Equal("LevelScene", Host.ActiveScene);
            // Index gives the position of the first printed line that contains each step, or -1
            // when none does. The next two checks therefore require every step to appear, and in
            // this order.
            var steps = new[] { "[BS] Menu, Scenario: 1 - Step completed", "[BS] Reload, Scenario: 1 - Step completed",
                "[BS] Level, Scenario: 1 - Test completed", "Test Lab: scenario 1 test complete" }.Select(Index).ToList();
            Assert.DoesNotContain(-1, steps);
            Assert.Equal(steps.OrderBy(o => o), steps);
        }

        [Fact]
        public void FrameRateScenarioWaitsItsSecondAndWithoutAScenarioNothingIsLogged()
        {
            Play.Start(() => PlayerDataService.IsTutorialCompleted = true, scenario: 2);
            Assert.True(Play.Reach("ReloadScene", 300));
            var line = Host.Printed.Single(o => o.Contains("[BS] Menu, Scenario: 2 - Number frames after 1 seconds: "));
            // The count after the last ': ' must be at least 60: while targetFrameRate is not
            // above zero, Time.deltaTime is 1/60 s, so one second of game time spans 60 frames.
            Assert.True(int.Parse(line.Split(": ").Last()) >= 60);

            Play.Start(() => PlayerDataService.IsTutorialCompleted = true);
            Assert.True(Play.Reach("MenuScene", 300));
            Host.Frames(200);
            Assert.Equal("MenuScene", Host.ActiveScene);
            Assert.False(Play.Printed("Test Lab"));
        }

        [Fact]
        public void OverlaysShowFrameTimeAndTheLastFiveSecondsOfLog()
        {
            Play.Start(() => PlayerDataService.IsTutorialCompleted = true);
            Assert.True(Play.Reach("MenuScene", 300));
            Application.targetFrameRate = 30;
            Host.Frames(100);
            LoggerService.Log("a line to show");
            Host.Frame();
            // With a target of 30, Time.deltaTime is 1/30 s, which the overlay must show as 33.3
            // ms and 30 fps.
            Assert.Contains("GUI: 33.3 ms (30 fps)", Host.Describe());
            Assert.Contains("GUI: a line to show", Host.Describe());

            // The two frames after the sleep add only 2/30 s of game time, so the real five-second
            // wait is what must age the logged line out of the overlay.
            Thread.Sleep(5100);
            Host.Frames(2);
            Assert.DoesNotContain("a line to show", Host.Describe());
            // Time.deltaTime reads this shared static, so it goes back to -1 and the 1/60 s step.
            Application.targetFrameRate = -1;
        }

        [Fact]
        public void ShareWritesTheCentreSquareAsPngAndSendsIt()
        {
            Play.Start(() => PlayerDataService.IsTutorialCompleted = true);
            Assert.True(Play.Reach("MenuScene", 300));
            SceneManager.LoadScene("ScoreScene");
            Assert.True(Play.Reach("ScoreScene", 10));

            ScoreShareService.TakeScreenshotAndShare();

            var path = Directory.GetFiles(Application.persistentDataPath, "*.png").Single();
            var png = File.ReadAllBytes(path);
            // The offsets follow the PNG layout. After 8 signature bytes come IHDR's length at 8,
            // its type at 12, its 13 data bytes at 16 and its CRC at 29. IDAT's length therefore
            // sits at 33 (8 + 4 + 4 + 13 + 4), its type at 37 and its data at 41.
            Assert.Equal("IHDR IDAT", Encoding.ASCII.GetString(png, 12, 4) + " " + Encoding.ASCII.GetString(png, 37, 4));
            int width = BigEndian(png, 16), height = BigEndian(png, 20);
            Assert.Equal((960, 960), (width, height));
            var raw = new MemoryStream();
            using (var zlib = new ZLibStream(new MemoryStream(png, 41, BigEndian(png, 33)), CompressionMode.Decompress)) zlib.CopyTo(raw);
            // Each decompressed row is one filter byte plus three RGB bytes per pixel, so 960 rows
            // of 2881 bytes give 2,765,760.
            Assert.Equal(height * (width * 3 + 1), raw.Length);

            Assert.True(Play.Printed("Android: startActivity Intent { act=android.intent.action.SEND typ=image/* }"));
            Assert.True(Play.Printed("extra android.intent.extra.STREAM: file://" + path));
        }

        [Fact]
        public void VersionNameIsTheBundleVersion()
        {
            Play.Start();
            Assert.Equal(BundleVersion.Version, AndroidApiService.GetVersionName());
        }

        [Fact]
        public void PolishSystemGivesThePolishPromptOthersEnglish()
        {
            var culture = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("pl-PL");
                Play.Start(() => PlayerDataService.IsTutorialCompleted = true);
                Assert.True(Play.Reach("MenuScene", 300));
                Host.Frames(60);
                Example.Program.Tap(-1.5f, 1.5f);
                Assert.True(Play.Reach("ReloadScene", 60));
                var text = GameObject.Find("Text").GetComponent<Text>();
                Assert.True(Host.FramesUntil(() => text.text == "Wybierz poziom trudnosci.", 200));

                CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
                Assert.Equal("Select difficulty level", LocalizationService.GetLocalizedText("Reload.Difficulty"));
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
        }

        private static int Index(string text)
        {
            return Host.Printed.FindIndex(o => o.Contains(text));
        }

        /// <summary>
        /// Reads four bytes as a big-endian integer, the order PNG uses; for example, 00 00 03 C0
        /// gives 960.
        /// </summary>
        private static int BigEndian(byte[] bytes, int offset)
        {
            return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
        }
    }
}
