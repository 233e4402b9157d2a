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

        public static void ShowAchievementsUI()
        {
            Debug.Log("Social: achievements UI is not available (not signed in)");
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
        void Authenticate(Action<bool, string> callback);
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class UserProfile : IUserProfile
    {
        public string userName { get { return ""; } }
        public string id { get { return "0"; } }
    }

    public class LocalUser : UserProfile, ILocalUser
    {
        public bool authenticated { get { return false; } }

        public void Authenticate(Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }

        public void Authenticate(Action<bool, string> callback)
        {
            if (callback != null)
            {
                callback(false, "not signed in");
            }
        }
    }
}
