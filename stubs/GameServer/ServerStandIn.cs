// Stand-in for the game's own server (PHP endpoints and the data-storage API): in-memory, loopback only. Not the real server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1. The scene's URL fields point at Paths; the fixed "*.example" hosts of
    /// the scripts arrive here through UnityEngine.Engine.Backend with their own paths.
    /// </summary>
    public static class ServerStandIn
    {
        /// <summary>
        /// Runs an HttpListener on a free loopback port found by briefly opening a TcpListener on
        /// port 0. One background thread handles requests one at a time. It parses each body into
        /// fields, as multipart parts split by the boundary or else as URL-decoded name=value
        /// pairs, and records the request in Requests under its lock. It then replies with
        /// Store.Answer: a null answer becomes 404 "Not Found", and an exception becomes "error "
        /// plus its message. A second Start reuses the running listener and sets Engine.Backend
        /// only when it is unset. Stop closes the listener, which ends the serving loop. It clears
        /// Backend only if it still points here, and resets Requests, DatabaseDown and the Store.
        /// </summary>
        public static class Paths
        {
            public const string Register = "/register.php";
            public const string Key = "/key.php";
            public const string GetData = "/getdata.php";
            public const string PostData = "/postdata.php";
            public const string Friends = "/friends.php";
            public const string FriendsPost = "/friendspost.php";
            public const string News = "/news.php";
            public const string Login = "/login.php";
            public const string ShadowLogin = "/api/shadow_login";
            public const string SetScore = "/api/setscore";
            public const string SetMoney = "/api/setmoney";
            public const string ItemsData = "/itemsdata.php";
            public const string InsertData = "/InsertData.php";
        }

        public class Request
        {
            public string Path;
            public Dictionary<string, string> Fields;
        }

        public static string BaseUrl;
        public static List<Request> Requests = new List<Request>();
        /// <summary>True makes the data-storage API answer with its database error page.</summary>
        public static bool DatabaseDown;

        static HttpListener listener;

        /// <summary>Starts the server on a free loopback port (once) and returns "http://127.0.0.1:PORT/".</summary>
        public static string Start()
        {
            if (listener == null)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                BaseUrl = "http://127.0.0.1:" + port + "/";
                listener = new HttpListener();
                listener.Prefixes.Add(BaseUrl);
                listener.Start();
                HttpListener own = listener;
                Thread thread = new Thread(() => Serve(own));
                thread.IsBackground = true;
                thread.Start();
            }
            if (UnityEngine.Engine.Backend == null)
            {
                UnityEngine.Engine.Backend = BaseUrl;
            }
            return BaseUrl;
        }

        /// <summary>Stops the server and forgets its store and the requests it saw.</summary>
        public static void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
            if (UnityEngine.Engine.Backend == BaseUrl)
            {
                UnityEngine.Engine.Backend = null;
            }
            BaseUrl = null;
            DatabaseDown = false;
            lock (Requests)
            {
                Requests.Clear();
            }
            Store.Clear();
        }

        static void Serve(HttpListener own)
        {
            while (own.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = own.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string reply;
                try
                {
                    Request request = Read(context.Request);
                    lock (Requests)
                    {
                        Requests.Add(request);
                    }
                    reply = Store.Answer(request);
                }
                catch (Exception e)
                {
                    reply = "error " + e.Message;
                }
                if (reply == null)
                {
                    context.Response.StatusCode = 404;
                    reply = "Not Found";
                }
                byte[] body = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                try
                {
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        static Request Read(HttpListenerRequest http)
        {
            Request request = new Request();
            request.Path = http.Url.AbsolutePath;
            request.Fields = new Dictionary<string, string>();
            string body = string.Empty;
            if (http.HasEntityBody)
            {
                using (StreamReader reader = new StreamReader(http.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
            }
            string type = http.ContentType ?? string.Empty;
            int boundaryAt = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) && boundaryAt >= 0)
            {
                string boundary = "--" + type.Substring(boundaryAt + 9).Trim('"');
                foreach (string part in body.Split(boundary))
                {
                    int nameAt = part.IndexOf("name=");
                    int split = part.IndexOf("\r\n\r\n");
                    if (nameAt < 0 || split < 0)
                    {
                        continue;
                    }
                    string name = part.Substring(nameAt + 5, split - nameAt - 5).Split(';', '\r')[0].Trim('"');
                    string value = part.Substring(split + 4);
                    if (value.EndsWith("\r\n"))
                    {
                        value = value.Substring(0, value.Length - 2);
                    }
                    request.Fields[name] = value;
                }
            }
            else
            {
                foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = pair.IndexOf('=');
                    string name = eq < 0 ? pair : pair.Substring(0, eq);
                    string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
                    request.Fields[WebUtility.UrlDecode(name)] = WebUtility.UrlDecode(value);
                }
            }
            return request;
        }
    }
}
