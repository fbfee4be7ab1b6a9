// Stand-in for Unity's UnityEngine.SocialPlatforms.ISocialPlatform: what Social forwards to (Google
// Play Games once activated), with just the members the game calls through Social.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportProgress(string achievementID, double progress, Action<bool> callback);

        void ReportScore(long score, string board, Action<bool> callback);
    }
}
