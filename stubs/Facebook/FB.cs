// Stand-in for the Facebook SDK for Unity (Facebook.Unity): a plain sign-in stand-in, not the real service.
// The login dialog answers as the player would: signed in as FB.StandInUser ("id:FirstName", env GAME_FB_USER), else cancelled.
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// Imitates the SDK's static FB entry points around one shared state,
    /// AccessToken.CurrentAccessToken. Login sets it, a cancelled login or LogOut clears it, and
    /// IsLoggedIn and API read it. API builds its answers from StandInUser and from
    /// GAME_FB_FRIENDS, a comma-separated list of "id:name" entries. Every callback is queued with
    /// a due time on a hidden FacebookAnswers object that survives scene loads, and its Update runs
    /// the callback once Time.time reaches that time. StandInReset puts the user, the token,
    /// initialisation and the queue back to their starting state.
    /// </summary>
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IGraphResult : IResult
    {
        Texture2D Texture { get; }
    }

    public interface IAppRequestResult : IResult
    {
    }

    public interface IShareResult : IResult
    {
    }

    public interface IAppInviteResult : IResult
    {
    }

    class StandInResult : ILoginResult, IGraphResult, IAppRequestResult, IShareResult, IAppInviteResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }
        public AccessToken AccessToken { get; set; }
        public Texture2D Texture { get; set; }

        public StandInResult(string raw)
        {
            RawResult = raw;
            ResultDictionary = Json.Deserialize(raw) as Dictionary<string, object>;
        }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; private set; }

        public string UserId { get; private set; }
        public string TokenString { get; private set; }
        public IEnumerable<string> Permissions { get; private set; }

        internal static void Set(string userId, IEnumerable<string> permissions)
        {
            CurrentAccessToken = userId == null ? null : new AccessToken
            {
                UserId = userId,
                TokenString = "stand-in-token-" + userId,
                Permissions = new List<string>(permissions)
            };
        }
    }

    public static class FB
    {
        /// <summary>The user the login dialog signs in as, "id:FirstName"; empty means the player cancels.</summary>
        public static string StandInUser = Environment.GetEnvironmentVariable("GAME_FB_USER") ?? string.Empty;

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        /// <summary>
        /// Unlike the SDK, which finishes initialising asynchronously, this marks itself
        /// initialised and calls onInitComplete at once, inside Init.
        /// </summary>
        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            string id = UserPart(0);
            StandInResult result;
            if (id.Length == 0)
            {
                AccessToken.Set(null, null);
                result = new StandInResult("{\"cancelled\":true}");
                result.Cancelled = true;
            }
            else
            {
                AccessToken.Set(id, permissions ?? new List<string>());
                result = new StandInResult(Json.Serialize(new Dictionary<string, object> { { "user_id", id }, { "access_token", AccessToken.CurrentAccessToken.TokenString } }));
                result.AccessToken = AccessToken.CurrentAccessToken;
            }
            Answer(callback, result);
        }

        public static void LogOut()
        {
            AccessToken.Set(null, null);
        }

        /// <summary>Answers "/me...", "/{id}/picture..." and "/me/friends" for the stand-in user.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            StandInResult result;
            string path = query.Split('?')[0].TrimEnd('/');
            if (!IsLoggedIn)
            {
                result = new StandInResult("{\"error\":{\"message\":\"An active access token must be used.\"}}");
                result.Error = "An active access token must be used.";
            }
            else if (path.EndsWith("/picture"))
            {
                string id = path.Substring(1, path.Length - "/picture".Length - 1);
                if (id == "me")
                {
                    id = AccessToken.CurrentAccessToken.UserId;
                }
                Dictionary<string, object> data = new Dictionary<string, object> { { "url", "http://graph.example/" + id + "/picture.png" }, { "is_silhouette", true } };
                result = new StandInResult(Json.Serialize(new Dictionary<string, object> { { "data", data } }));
                // The texture is a blank 50x50 one rather than the downloaded profile picture the
                // SDK would return.
                result.Texture = new Texture2D(50, 50);
            }
            else if (path == "/me/friends")
            {
                List<object> friends = new List<object>();
                foreach (string friend in (Environment.GetEnvironmentVariable("GAME_FB_FRIENDS") ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = friend.Split(':');
                    friends.Add(new Dictionary<string, object> { { "id", parts[0] }, { "name", parts.Length > 1 ? parts[1] : parts[0] } });
                }
                result = new StandInResult(Json.Serialize(new Dictionary<string, object> { { "data", friends } }));
            }
            else if (path == "/me")
            {
                result = new StandInResult(Json.Serialize(new Dictionary<string, object> { { "id", UserPart(0) }, { "first_name", UserPart(1) }, { "name", UserPart(1) } }));
            }
            else
            {
                result = new StandInResult("{\"error\":{\"message\":\"Unknown path components: " + path + "\"}}");
                result.Error = "Unknown path components: " + path;
            }
            Answer(callback, result);
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
        {
            Debug.Log("Facebook app request: " + message);
            Answer(callback, new StandInResult("{\"request\":\"1\"}"));
        }

        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Debug.Log("Facebook share: " + contentURL + " " + contentDescription);
            Answer(callback, new StandInResult("{\"postId\":\"1\"}"));
        }

        static FacebookAnswers answers;
        const float AnswerDelay = 0.5f;

        // Like the SDK's dialogs and requests, answers arrive a moment later (AnswerDelay seconds of game time).
        static void Answer<T>(FacebookDelegate<T> callback, T result) where T : IResult
        {
            if (callback == null)
            {
                return;
            }
            if (answers == null)
            {
                GameObject holder = new GameObject("FacebookStandIn");
                UnityEngine.Object.DontDestroyOnLoad(holder);
                answers = holder.AddComponent<FacebookAnswers>();
            }
            answers.Pending.Add(new KeyValuePair<float, Action>(Time.time + AnswerDelay, () => callback(result)));
        }

        internal static void StandInReset()
        {
            StandInUser = Environment.GetEnvironmentVariable("GAME_FB_USER") ?? string.Empty;
            IsInitialized = false;
            AccessToken.Set(null, null);
            answers = null;
        }

        static string UserPart(int index)
        {
            string[] parts = (StandInUser ?? string.Empty).Split(':');
            return parts.Length > index ? parts[index].Trim() : (index == 1 ? UserPart(0) : string.Empty);
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
            {
                Debug.Log("Facebook app invite: " + appLinkUrl);
                Answer(callback, new StandInResult("{\"didComplete\":true}"));
            }
        }
    }

    /// <summary>Delivers the stand-in's answers once they are due, in the order they were asked.</summary>
    class FacebookAnswers : MonoBehaviour
    {
        internal readonly List<KeyValuePair<float, Action>> Pending = new List<KeyValuePair<float, Action>>();

        void Update()
        {
            List<KeyValuePair<float, Action>> due = Pending.FindAll(answer => answer.Key <= Time.time);
            Pending.RemoveAll(answer => answer.Key <= Time.time);
            foreach (KeyValuePair<float, Action> answer in due)
            {
                answer.Value();
            }
        }
    }
}
