// Stand-in for the Unity engine (UnityEngine.Social, UnityEngine.SocialPlatforms): platform game services, never signed in. Not the real engine.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        static readonly ILocalUser user = new SocialPlatforms.Impl.LocalUser();

        public static ILocalUser localUser { get { return user; } }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Social: leaderboard UI is not available (not signed in)");
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    // The platform's game service here: nobody is signed in, and signing in fails.
    public class LocalUser : ILocalUser
    {
        public bool authenticated { get { return false; } }

        public void Authenticate(Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}
