// Stand-in for the game's own server (PHP endpoints and the data-storage API): in-memory, loopback only. Not the real server.
using System;
using System.Collections.Generic;
using System.Text;

namespace GameServer
{
    /// <summary>
    /// The server's tables and the answer of each endpoint, in the text forms the scripts parse.
    /// </summary>
    static class Store
    {
        /// <summary>
        /// Holds every table in static fields and runs each Answer under one lock, because requests
        /// arrive on the listener thread; Clear empties the tables and restarts both ID counters at
        /// 1. Answer dispatches on the exact path and returns null for any other path. Accounts are
        /// keyed by username, and register and insert draw GlobalIDs from one shared counter.
        /// Profiles and 25-slot friend lists are keyed by the integer read from GlobalIDPost, with
        /// no check that such an account exists. The data-storage paths keep separate shadow
        /// accounts with their own counter and remember the last shadow login; setscore and
        /// setmoney change that account.
        /// </summary>
        const int FriendSlots = 25;
        const string Obtained = "DataWasObtainedSuccesfully^^";

        class Account
        {
            public int GlobalID;
            public string Password;
            public string Email;
            public int Score;
            public int Money;
        }

        static readonly object gate = new object();
        static Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        static Dictionary<int, List<KeyValuePair<string, string>>> profiles = new Dictionary<int, List<KeyValuePair<string, string>>>();
        static Dictionary<int, string[]> friends = new Dictionary<int, string[]>();
        static Dictionary<string, Account> shadowAccounts = new Dictionary<string, Account>();
        static string shadowUser;
        static int nextID = 1;
        static int nextShadowID = 1;

        static readonly string[] news =
        {
            "news_english1:Welcome to the board",
            "news_english2:New tokens in the shop",
            "news_english3:Weekend double gold",
            "news_arabic1:أهلا بك في اللعبة",
            "news_arabic2:قطع جديدة في المتجر",
            "news_arabic3:ذهب مضاعف في نهاية الأسبوع",
        };

        static readonly string[] items =
        {
            "ID:L1|Name:Crown logo|Price:500",
            "ID:L2|Name:Star logo|Price:1000",
            "ID:T1|Name:Gold token|Price:1500",
            "ID:T2|Name:Silver token|Price:800",
        };

        public static void Clear()
        {
            lock (gate)
            {
                accounts.Clear();
                profiles.Clear();
                friends.Clear();
                shadowAccounts.Clear();
                shadowUser = null;
                nextID = 1;
                nextShadowID = 1;
            }
        }

        public static string Answer(ServerStandIn.Request request)
        {
            Dictionary<string, string> f = request.Fields;
            lock (gate)
            {
                switch (request.Path)
                {
                    case ServerStandIn.Paths.Key:
                        // The game's key exchange is a licence check: this stand-in refuses every key.
                        return "Key refused";
                    case ServerStandIn.Paths.Register:
                        return Register(Field(f, "usernamePost"), Field(f, "passwordPost"));
                    case ServerStandIn.Paths.Login:
                        return Login(Field(f, "usernamePost"), Field(f, "passwordPost"));
                    case ServerStandIn.Paths.InsertData:
                        return Insert(Field(f, "username"), Field(f, "password"), Field(f, "email"));
                    case ServerStandIn.Paths.GetData:
                        return GetData(Field(f, "GlobalIDPost"));
                    case ServerStandIn.Paths.PostData:
                        return PostData(f);
                    case ServerStandIn.Paths.Friends:
                        return GetFriends(Field(f, "GlobalIDPost"));
                    case ServerStandIn.Paths.FriendsPost:
                        return PostFriends(f);
                    case ServerStandIn.Paths.News:
                        return Field(f, "messagePost") == "news" ? string.Join("|", news) : "error";
                    case ServerStandIn.Paths.ItemsData:
                        return string.Join(";", items);
                    case ServerStandIn.Paths.ShadowLogin:
                    case ServerStandIn.Paths.SetScore:
                    case ServerStandIn.Paths.SetMoney:
                        return DataStorage(request.Path, f);
                }
            }
            return null;
        }

        static string Field(Dictionary<string, string> f, string name)
        {
            string value;
            return f.TryGetValue(name, out value) ? value : null;
        }

        // GlobalID is an integer key: leading digits count, as a numeric column compares ("5/" finds 5).
        static int ID(string text)
        {
            int n = 0;
            int i = 0;
            while (text != null && i < text.Length && char.IsDigit(text[i]))
            {
                n = n * 10 + (text[i] - '0');
                i++;
            }
            return i == 0 ? -1 : n;
        }

        static Account NewAccount(string name, string password)
        {
            Account account = new Account();
            account.GlobalID = nextID++;
            account.Password = password;
            accounts[name] = account;
            return account;
        }

        static string Register(string name, string password)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "error: username missing";
            }
            Account account;
            if (accounts.TryGetValue(name, out account))
            {
                if (account.Password != password)
                {
                    return "Wrong password";
                }
                return "Logged In|GlobalID:" + account.GlobalID + "|";
            }
            return "Created|GlobalID:" + NewAccount(name, password).GlobalID + "|";
        }

        static string Login(string name, string password)
        {
            Account account;
            if (name != null && accounts.TryGetValue(name, out account) && account.Password == password)
            {
                return "Loged In|GlobalID:" + account.GlobalID + "|";
            }
            return "Login failed";
        }

        static string Insert(string name, string password, string email)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(password) || string.IsNullOrEmpty(email))
            {
                return "error: username, password and email are needed";
            }
            foreach (Account known in accounts.Values)
            {
                if (known.Email == email)
                {
                    return "Duplicate entry for key email";
                }
            }
            if (accounts.ContainsKey(name))
            {
                return "Duplicate entry for key username";
            }
            Account account = NewAccount(name, password);
            account.Email = email;
            return "User created|GlobalID:" + account.GlobalID + "|";
        }

        static string GetData(string globalID)
        {
            List<KeyValuePair<string, string>> profile;
            if (!profiles.TryGetValue(ID(globalID), out profile))
            {
                return "NoDataFound";
            }
            StringBuilder reply = new StringBuilder(Obtained);
            foreach (KeyValuePair<string, string> pair in profile)
            {
                reply.Append(pair.Key).Append(':').Append(pair.Value).Append('|');
            }
            return reply.ToString();
        }

        // Stores every posted "<Name>Post" field as sent, under <Name>, in the order first posted.
        static string PostData(Dictionary<string, string> f)
        {
            int id = ID(Field(f, "GlobalIDPost"));
            if (id < 0)
            {
                return "error: GlobalID missing";
            }
            List<KeyValuePair<string, string>> profile;
            if (!profiles.TryGetValue(id, out profile))
            {
                profile = new List<KeyValuePair<string, string>>();
                profiles[id] = profile;
            }
            foreach (KeyValuePair<string, string> field in f)
            {
                if (field.Key == "GlobalIDPost" || field.Key == "gameKeyPost" || !field.Key.EndsWith("Post"))
                {
                    continue;
                }
                string key = field.Key.Substring(0, field.Key.Length - 4);
                int at = profile.FindIndex(p => p.Key == key);
                if (at < 0)
                {
                    profile.Add(new KeyValuePair<string, string>(key, field.Value));
                }
                else
                {
                    profile[at] = new KeyValuePair<string, string>(key, field.Value);
                }
            }
            return "DataWasUpdated";
        }

        static string GetFriends(string globalID)
        {
            int id = ID(globalID);
            if (id < 0)
            {
                return "error: GlobalID missing";
            }
            string[] slots;
            friends.TryGetValue(id, out slots);
            StringBuilder reply = new StringBuilder(Obtained);
            for (int i = 0; i < FriendSlots; i++)
            {
                reply.Append("friend").Append(i + 1).Append(':').Append(slots == null ? string.Empty : slots[i]).Append('(');
            }
            return reply.ToString();
        }

        // The posted list is the whole list: a slot not posted is empty (that is how a removal arrives).
        static string PostFriends(Dictionary<string, string> f)
        {
            int id = ID(Field(f, "GlobalIDPost"));
            if (id < 0)
            {
                return "error: GlobalID missing";
            }
            string[] slots = new string[FriendSlots];
            for (int i = 0; i < FriendSlots; i++)
            {
                slots[i] = Field(f, "friend" + (i + 1) + "Post") ?? string.Empty;
            }
            friends[id] = slots;
            return "FriendListUpdated";
        }

        // The data-storage REST API: "wrong" for a missing app key, "bye" for a missing game key,
        // "error" for a missing value, its database error page while DatabaseDown, else the shadow account as
        // "id,username,score,money".
        static string DataStorage(string path, Dictionary<string, string> f)
        {
            if (ServerStandIn.DatabaseDown)
            {
                return "<html><head><title>Database Error</title></head><body>A database error occurred</body></html>";
            }
            if (string.IsNullOrEmpty(Field(f, "APP_key")))
            {
                return "wrong";
            }
            if (string.IsNullOrEmpty(Field(f, "gameKEY")))
            {
                return "bye";
            }
            if (path == ServerStandIn.Paths.ShadowLogin)
            {
                string name = Field(f, "shadow_username");
                if (name == null)
                {
                    return "error";
                }
                if (name.Length == 0)
                {
                    name = "shadow" + nextShadowID;
                }
                if (!shadowAccounts.ContainsKey(name))
                {
                    Account shadow = new Account();
                    shadow.GlobalID = nextShadowID++;
                    shadowAccounts[name] = shadow;
                }
                shadowUser = name;
            }
            else
            {
                string value = Field(f, path == ServerStandIn.Paths.SetScore ? "newscore" : "newmoney");
                int number;
                if (shadowUser == null || !int.TryParse(value, out number))
                {
                    return "error";
                }
                if (path == ServerStandIn.Paths.SetScore)
                {
                    shadowAccounts[shadowUser].Score = number;
                }
                else
                {
                    shadowAccounts[shadowUser].Money = number;
                }
            }
            Account account = shadowAccounts[shadowUser];
            return account.GlobalID + "," + shadowUser + "," + account.Score + "," + account.Money;
        }
    }
}
