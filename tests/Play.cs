using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the game afresh from Bootstrap through the example's scene building, with player data
    /// of its own in a new temporary folder, and runs frames as the example does.
    /// </summary>
    internal static class Play
    {
        public static void Start(Action before = null, int scenario = 0, int seed = 1)
        {
            // A sign-in of the last run still waiting for its callback is let finish, as the game's
            // sign-in flags live for the whole process.
            Host.FramesUntil(() => !Assets.Scripts.Common.Services.GooglePlayGamesService.IsSignInInProgress(), 10);
            Host.Reset();
            Host.Echo = false;
            Application.targetFrameRate = -1;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            GooglePlayGames.PlayGamesPlatform.Reset();
            before?.Invoke();
            Example.Scenes.Start(seed, scenario);
        }

        public static bool Reach(string scene, int frames = 1200)
        {
            return Host.FramesUntil(() => Host.ActiveScene == scene, frames);
        }

        public static bool Printed(string text)
        {
            lock (Host.Printed) return Host.Printed.Any(o => o.Contains(text));
        }
    }
}
