// Stand-in for Unity's UnityEngine.SocialPlatforms.ILocalUser: the signed-in player of the active
// social platform, with just the members the game calls.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }
}
