// Stand-in for the Unity engine (UnityEngine.WWW, WWWForm, UnityEngine.Networking): real HTTP through System.Net.Http. Not the real engine.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static class Http
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        // A host ending in ".example" is the game's own server: it goes to Engine.Backend.
        internal static string Rewrite(string url)
        {
            Uri uri;
            if (string.IsNullOrEmpty(Engine.Backend) || !Uri.TryCreate(url, UriKind.Absolute, out uri) || !uri.Host.EndsWith(".example", StringComparison.OrdinalIgnoreCase))
            {
                return url;
            }
            return Engine.Backend.TrimEnd('/') + uri.PathAndQuery;
        }

        internal static Task<HttpResponseMessage> Send(string url, string method, byte[] body, string contentType, Dictionary<string, string> headers)
        {
            HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), Rewrite(url));
            if (body != null)
            {
                request.Content = new ByteArrayContent(body);
                if (contentType != null)
                {
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
            }
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> h in headers)
                {
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                    {
                        request.Content.Headers.Remove(h.Key);
                        request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                }
            }
            return client.SendAsync(request);
        }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        readonly Dictionary<string, string> formHeaders = new Dictionary<string, string>();

        public WWWForm()
        {
            formHeaders["Content-Type"] = "application/x-www-form-urlencoded";
        }

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public Dictionary<string, string> headers { get { return formHeaders; } }

        public byte[] data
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

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string address;
        readonly Task task;
        byte[] body;
        string failure;
        Texture2D image;

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } })
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            address = url;
            task = Run(url, postData, headers);
            Engine.TrackRequest(task);
        }

        async Task Run(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                string contentType = null;
                Dictionary<string, string> rest = new Dictionary<string, string>();
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                        {
                            contentType = h.Value;
                        }
                        else
                        {
                            rest[h.Key] = h.Value;
                        }
                    }
                }
                using (HttpResponseMessage response = await Http.Send(url, postData == null ? "GET" : "POST", postData, contentType, rest).ConfigureAwait(false))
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
                body = new byte[0];
                failure = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host: " + e.Message;
            }
        }

        public string url { get { return address; } }
        public bool isDone { get { return task.IsCompleted; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public override bool keepWaiting { get { return !task.IsCompleted; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone ? body : new byte[0]; } }
        public string text { get { return isDone ? Encoding.UTF8.GetString(body) : ""; } }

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

        public void Dispose()
        {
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

        public static string UnEscapeURL(string s)
        {
            return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' '));
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] body = new byte[0];

        public byte[] data { get { return body; } }
        public string text { get { return Encoding.UTF8.GetString(body); } }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        byte[] uploadBody;
        string uploadType;
        Task task;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
            downloadHandler = new DownloadHandler();
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public int timeout { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return task != null && task.IsCompleted; } }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get { return responseCode >= 400; } }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET");
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, "POST");
            r.uploadBody = formData.data;
            r.uploadType = "application/x-www-form-urlencoded";
            return r;
        }

        public static UnityWebRequest Post(string uri, string postData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, "POST");
            r.uploadBody = Encoding.UTF8.GetBytes(WWW.EscapeURL(postData));
            r.uploadType = "application/x-www-form-urlencoded";
            return r;
        }

        public static string EscapeURL(string s)
        {
            return WWW.EscapeURL(s);
        }

        public void SetRequestHeader(string name, string value)
        {
            requestHeaders[name] = value;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            task = Run();
            Engine.TrackRequest(task);
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
            op.webRequest = this;
            op.doneCheck = () => task.IsCompleted;
            return op;
        }

        [Obsolete("Use SendWebRequest")]
        public UnityWebRequestAsyncOperation Send()
        {
            return SendWebRequest();
        }

        async Task Run()
        {
            try
            {
                using (HttpResponseMessage response = await Http.Send(url, method, uploadBody, uploadType, requestHeaders).ConfigureAwait(false))
                {
                    responseCode = (long)response.StatusCode;
                    downloadHandler.body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
            }
        }

        public void Dispose()
        {
        }
    }
}
