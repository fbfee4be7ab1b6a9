// Stand-in for Google Play Games' PlayGamesLocalUser: Social.localUser once Play Games is active;
// signing in is done by the platform.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        private readonly PlayGamesPlatform platform;

        internal PlayGamesLocalUser(PlayGamesPlatform platform)
        {
            this.platform = platform;
        }

        public bool authenticated
        {
            get { return platform.IsAuthenticated(); }
        }

        public void Authenticate(Action<bool> callback)
        {
            platform.Authenticate(callback);
        }
    }
}
