// Stand-in for Google Play Games' PlayGamesPlatform: a local player, no network. Sign-in succeeds
// with the callback in a later frame; while signed in, reported achievements (best progress per id)
// and scores (best score per board) are kept for the run and printed, and the achievements and
// leaderboards screens print what was reported.
using System;
using System.Collections.Generic;
using System.Globalization;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform instance;
        private static bool signedIn;
        // Advanced by Reset, so that a sign-in still pending from before it does not complete.
        private static int session;
        private static readonly SortedDictionary<string, double> Achievements = new SortedDictionary<string, double>(StringComparer.Ordinal);
        private static readonly SortedDictionary<string, long> Scores = new SortedDictionary<string, long>(StringComparer.Ordinal);

        private readonly PlayGamesLocalUser user;

        /// <summary>
        /// The configuration is not kept in this stub, whereas Google Play Games' platform stores
        /// it to set up its client.
        /// </summary>
        private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            user = new PlayGamesLocalUser(this);
        }

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null) instance = new PlayGamesPlatform(new PlayGamesClientConfiguration());
                return instance;
            }
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (instance == null) instance = new PlayGamesPlatform(configuration);
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>Stand-in only: forgets the session (sign-in, a pending sign-in, reported achievements and scores).</summary>
        public static void Reset()
        {
            signedIn = false;
            session++;
            Achievements.Clear();
            Scores.Clear();
        }

        public bool IsAuthenticated()
        {
            return signedIn;
        }

        internal void Authenticate(Action<bool> callback)
        {
            var started = session;
            Host.After(() =>
            {
                if (started != session) return;
                if (!signedIn)
                {
                    signedIn = true;
                    Host.Print("Play Games: local player signed in");
                }
                // Sign-in here always reports success, whereas the real platform passes false when
                // sign-in fails or is cancelled.
                callback?.Invoke(true);
            });
        }

        public void SignOut()
        {
            signedIn = false;
            Host.Print("Play Games: signed out");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            var text = progress.ToString(CultureInfo.InvariantCulture);
            if (!signedIn)
            {
                Host.Print($"Play Games: achievement {achievementID} {text}% not reported, not signed in");
                Reply(callback, false);
                return;
            }

            double best;
            Achievements[achievementID] = Achievements.TryGetValue(achievementID, out best) ? Math.Max(best, progress) : progress;
            Host.Print($"Play Games: achievement {achievementID} {text}% reported");
            Reply(callback, true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!signedIn)
            {
                Host.Print($"Play Games: score {score} on {board} not reported, not signed in");
                Reply(callback, false);
                return;
            }

            long best;
            Scores[board] = Scores.TryGetValue(board, out best) ? Math.Max(best, score) : score;
            Host.Print($"Play Games: score {score} on {board} reported, best {Scores[board]}");
            Reply(callback, true);
        }

        public void ShowAchievementsUI()
        {
            if (!signedIn)
            {
                Host.Print("Play Games: achievements need a signed-in player");
                return;
            }

            Host.Print($"Play Games: achievements ({Achievements.Count})");
            foreach (var achievement in Achievements)
                Host.Print($"  {achievement.Key}: {achievement.Value.ToString(CultureInfo.InvariantCulture)}%");
        }

        public void ShowLeaderboardUI()
        {
            if (!signedIn)
            {
                Host.Print("Play Games: leaderboards need a signed-in player");
                return;
            }

            Host.Print($"Play Games: leaderboards ({Scores.Count})");
            foreach (var score in Scores)
                Host.Print($"  {score.Key}: {score.Value}");
        }

        private static void Reply(Action<bool> callback, bool success)
        {
            if (callback != null) Host.After(() => callback(success));
        }
    }
}
