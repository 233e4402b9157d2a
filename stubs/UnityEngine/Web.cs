// Stand-in for the Unity engine (UnityEngine.WWW, WWWForm): real HTTP through System.Net.Http. Not the real engine.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        internal byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> f in fields)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append('&');
                    }
                    sb.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    public class WWW : CustomYieldInstruction
    {
        /// <summary>
        /// Requests fail after 10 seconds with "Request timeout", while Unity's WWW sets no time
        /// limit.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly string address;
        readonly Task task;
        byte[] body = new byte[0];
        string failure;
        Texture2D image;

        public WWW(string url) : this(url, (byte[])null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form.data)
        {
        }

        WWW(string url, byte[] postData)
        {
            address = url;
            task = Run(Rewrite(url), postData);
            Engine.TrackRequest(task);
        }

        // A host ending in ".example" is the game's own server: the request goes to Engine.Backend (path and query kept).
        static string Rewrite(string url)
        {
            Uri uri;
            if (string.IsNullOrEmpty(Engine.Backend) || !Uri.TryCreate(url, UriKind.Absolute, out uri) || !uri.Host.EndsWith(".example", StringComparison.OrdinalIgnoreCase))
            {
                return url;
            }
            return Engine.Backend.TrimEnd('/') + uri.PathAndQuery;
        }

        async Task Run(string url, byte[] postData)
        {
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                failure = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
            }
        }

        public override bool keepWaiting { get { return !task.IsCompleted; } }
        public bool isDone { get { return task.IsCompleted; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone ? body : new byte[0]; } }
        public string text { get { return isDone ? Encoding.UTF8.GetString(body) : ""; } }

        // No image decoding here: any reply (or none) gives a blank texture, as design.md says.
        public Texture2D texture
        {
            get
            {
                if (image == null)
                {
                    image = new Texture2D(8, 8);
                    image.name = address;
                }
                return image;
            }
        }

        public static string EscapeURL(string s)
        {
            if (s == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*')
                {
                    sb.Append(c);
                }
                else if (c == ' ')
                {
                    sb.Append('+');
                }
                else
                {
                    sb.Append('%').Append(b.ToString("x2"));
                }
            }
            return sb.ToString();
        }
    }
}

namespace UnityEngine.Networking
{
    // src imports this namespace but calls nothing in it.
    internal static class Marker
    {
    }
}
