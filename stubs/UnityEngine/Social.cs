// Stand-in for Unity's UnityEngine.Social: forwards to the active social platform, which Google Play
// Games' PlayGamesPlatform.Activate() sets. Until then no platform is active: sign-in and reports
// fail, with the callback in a later frame.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly NoPlatform None = new NoPlatform();

        /// <summary>Set by PlayGamesPlatform.Activate(); null while no platform is active.</summary>
        internal static ISocialPlatform Active { get; set; }

        private static ISocialPlatform Platform
        {
            get { return Active ?? None; }
        }

        public static ILocalUser localUser
        {
            get { return Platform.localUser; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Platform.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Platform.ReportScore(score, board, callback);
        }

        private sealed class NoPlatform : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser
            {
                get { return this; }
            }

            public bool authenticated
            {
                get { return false; }
            }

            public void Authenticate(Action<bool> callback)
            {
                Fail("Authenticate", callback);
            }

            public void ReportProgress(string achievementID, double progress, Action<bool> callback)
            {
                Fail($"ReportProgress {achievementID}", callback);
            }

            public void ReportScore(long score, string board, Action<bool> callback)
            {
                Fail($"ReportScore {board}", callback);
            }

            private static void Fail(string call, Action<bool> callback)
            {
                Host.Print($"Social: {call} failed, no social platform is active");
                if (callback != null) Host.After(() => callback(false));
            }
        }
    }
}
