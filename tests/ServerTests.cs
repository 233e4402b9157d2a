using System;
using System.Collections.Generic;
using System.IO;
using ArabicSupport;
using Facebook.Unity;
using GameServer;
using TMPro;
using UnityEngine;
using Xunit;

// The jobs that talk to the game's own server: the refused key check, the account behind it, profile sync,
// database friends, the data-storage calls, the news and the daily login gold, each on a fresh server stand-in.
[Collection("Engine")]
public class ServerTests : IDisposable
{
    /// <summary>
    /// A temporary path for the engine's PlayerPrefs; GetTempFileName creates the file, so the
    /// constructor deletes it at once to start with no saved prefs.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();

    public ServerTests()
    {
        File.Delete(prefs);
        Engine.PrefsPath = prefs;
        ServerStandIn.Stop();
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    void Launch()
    {
        Launcher.Boot();
        Engine.Run(1f);
    }

    /// <summary>
    /// Runs a UI command and throws away its text output.
    /// </summary>
    static void Do(string command)
    {
        Commands.Do(command, TextWriter.Null);
    }

    static Dictionary<string, string> Sent(string path)
    {
        // FindLast picks the latest request to that path, so a test that posts twice sees its
        // second fields.
        return ServerStandIn.Requests.FindLast(r => r.Path == path).Fields;
    }

    // A sign-in ends at the refused key check (the app asks to quit). The try goes on behind that check.
    void SignInBehindTheKeyCheck()
    {
        Launch();
        Do("click English");
        FB.StandInUser = "1001:Sam";
        Do("click Facebook");
        Engine.Run(1f);
        // The refused key check asks the app to quit; the test checks the key that was posted and
        // then clears the flag to go on.
        Assert.True(Engine.QuitRequested);
        Assert.Equal("YOUR_GAME_KEY", Sent(ServerStandIn.Paths.Key)["gameKeyPost"]);
        Engine.QuitRequested = false;
    }

    static void Register()
    {
        // The registration coroutine is started by name; 0.3 s lets its request and reply
        // complete.
        RegisterSystem.instance.StartCoroutine("Register");
        Engine.Run(0.3f);
    }

    [Fact]
    public void J7_AccountIsCreatedThenLoggedInWithItsStoredData()
    {
        SignInBehindTheKeyCheck();
        Register();
        PlayerInfo p = PlayerInfo._instance;
        Assert.Equal(1, p.GlobalID);
        // The username is posted encrypted with the player's key and decrypts to the Facebook id
        // "1001" set at sign-in.
        Assert.Equal("1001", EncryptionHelper.instance.DecryptString(Sent(ServerStandIn.Paths.Register)["usernamePost"], p.EncryptionKey));
        Engine.Run(3.5f);
        int gold = p.Gold;
        Assert.Equal(gold.ToString(), Sent(ServerStandIn.Paths.PostData)["GoldPost"]);
        // Spoiling gold and id and registering again must log into the same account and restore
        // its stored gold.
        p.Gold = 3;
        p.GlobalID = -1;
        Register();
        Assert.Equal(1, p.GlobalID);
        Assert.Equal(gold, p.Gold);
    }

    [Fact]
    public void J8_PostedProfileComesBackUnchanged()
    {
        SignInBehindTheKeyCheck();
        Register();
        PlayerInfo p = PlayerInfo._instance;
        p.Level = 7; p.Gold = 4321; p.Diamond = 5; p.GamesWon = 3; p.GamesLost = 2; p.Score = 88; p.Score_League = 2600;
        p.PlayerRank = "Silver"; PlayerInfo.VIP_Level = 4; p.CountryCode = 12; p.CurrentExp = 40; p.NumberOfChests = 6;
        PlayerPrefs.SetString(p.Prefs_s_OwneTokens, "T1T3");
        PlayerPrefs.SetString(p.Prefs_s_OwnedLogos, "L2");
        _Php_DataHandler._instance._MaionFunction_Post_UserData();
        Engine.Run(3.5f);
        // The chained assignment sets every numeric field to 1, so each value compared at 512 must
        // come from the fetch.
        p.Level = p.Gold = p.Diamond = p.GamesWon = p.GamesLost = p.Score = p.Score_League = p.CountryCode = p.CurrentExp = p.NumberOfChests = 1;
        p.PlayerRank = "Bronze"; PlayerInfo.VIP_Level = 0;
        PlayerPrefs.SetString(p.Prefs_s_OwneTokens, "");
        PlayerPrefs.SetString(p.Prefs_s_OwnedLogos, "");
        _Php_DataHandler._instance._MaionFunction_Fetch_UserData();
        Engine.Run(0.3f);
        Assert.Equal(new[] { 7, 4321, 5, 3, 2, 88, 2600, 4, 12, 40, 6 },
            new[] { p.Level, p.Gold, p.Diamond, p.GamesWon, p.GamesLost, p.Score, p.Score_League, PlayerInfo.VIP_Level, p.CountryCode, p.CurrentExp, p.NumberOfChests });
        Assert.Equal("Silver", p.PlayerRank);
        Assert.Equal("T1T3", PlayerPrefs.GetString(p.Prefs_s_OwneTokens));
        Assert.Equal("L2", PlayerPrefs.GetString(p.Prefs_s_OwnedLogos));
    }

    [Fact]
    public void ProfileFetchRetriesUntilTheServerHasTheData()
    {
        SignInBehindTheKeyCheck();
        Register();
        _Php_DataHandler._instance._MaionFunction_Fetch_UserData();
        Engine.Run(0.3f);
        // Right after registering, the profile is not yet on the server, so the first fetch has no
        // data; 3.5 s later the post has happened and the fetch succeeded with the posted gold.
        Assert.False(_Php_DataHandler._instance.dataobtainfromdatabase_playerdata);
        Engine.Run(3.5f);
        Assert.True(_Php_DataHandler._instance.dataobtainfromdatabase_playerdata);
        Assert.Equal(Sent(ServerStandIn.Paths.PostData)["GoldPost"], PlayerInfo._instance.Gold.ToString());
    }

    [Fact]
    public void J9_FriendIsStoredEncryptedListedShownAndRemoved()
    {
        SignInBehindTheKeyCheck();
        Register();
        PlayerInfo p = PlayerInfo._instance;
        // Acting as account 2 with 777 gold stores that profile on the server, and then the player
        // switches back to account 1 to add it as a friend.
        p.GlobalID = 2;
        p.Gold = 777;
        _Php_DataHandler._instance.updatezavalues();
        Engine.Run(0.2f);
        p.GlobalID = 1;
        string ann = "|usernamegame:Ann|GlobalID:2/";
        _Php_DataHandler._instance._MainFuction_AddFriend_useInGame(ann);
        Engine.Run(0.2f);
        // The friend record is stored encrypted with the second key, so the name never appears in
        // plain text.
        string stored = Sent(ServerStandIn.Paths.FriendsPost)["friend1Post"];
        Assert.DoesNotContain("Ann", stored);
        Assert.Equal(ann, EncryptionHelper.instance.DecryptString(stored, p.EncryptionKey2));
        // Clearing the local slot makes the friends window read the record back from the server.
        p.friendlist[0] = string.Empty;
        Do("click OpenDatabaseFriends");
        Engine.Run(2.2f);
        Assert.Equal(ann, p.friendlist[0]);
        Assert.Equal("Ann", Commands.Find("DatabaseFriendName").GetComponent<TMP_Text>().text);
        Do("click DatabaseFriendRows/DatabaseFriendRow(Clone)/FriendInfo");
        Engine.Run(0.2f);
        Assert.NotNull(Commands.Find("FriendInfoWindow"));
        // The info window shows account 2's stored gold.
        Assert.Equal(777, PlayerInfoTarget.instance.Gold);
        PhotonNetwork.CreateRoom("Table", new RoomOptions(), null);
        Engine.Run(0.3f);
        // A Photon player whose nickname is the whole record lets the send-code button find the
        // friend in the room.
        PhotonServerStandIn.AddRemotePlayer("Table", ann);
        Do("click DatabaseFriendRows/DatabaseFriendRow(Clone)/FriendSendCode");
        PhotonServerStandIn.SentRpc mail = PhotonServerStandIn.SentRpcs.FindLast(r => r.Method == "RecieveMessageToOnlinePlayers");
        Assert.Equal(ann, mail.TargetPlayer.NickName);
        Assert.Contains(" : Join me Via Code : ", (string)mail.Args[0]);
        Do("click DatabaseFriendRows/DatabaseFriendRow(Clone)/FriendRemove");
        Engine.Run(0.2f);
        // Removing the friend posts the list without its first slot.
        Assert.False(Sent(ServerStandIn.Paths.FriendsPost).ContainsKey("friend1Post"));
        Do("click CloseDatabaseFriends");
        Do("click OpenDatabaseFriends");
        Engine.Run(2.2f);
        Assert.Null(Commands.Find("DatabaseFriendName"));
    }

    [Fact]
    public void FriendListReadsTheLastSlotAndLeavesEmptySlotsEmpty()
    {
        SignInBehindTheKeyCheck();
        Register();
        string[] list = PlayerInfo._instance.friendlist;
        // Index 24 is written, wiped locally and then read back, and the comparison at 587 covers
        // slots 0 to 23.
        list[24] = "|usernamegame:Bob|GlobalID:9/";
        _Php_DataHandler._instance._function_SetFriendList();
        Engine.Run(0.2f);
        list[24] = string.Empty;
        _Php_DataHandler._instance._function_GetFriendList();
        Engine.Run(0.2f);
        Assert.Equal("|usernamegame:Bob|GlobalID:9/", list[24]);
        // Empty strings become null, so an empty slot matches the all-null array whether it holds
        // null or an empty string.
        Assert.Equal(new string[24], Array.ConvertAll(list[..24], f => f == string.Empty ? null : f));
    }

    [Fact]
    public void J11_DataStorageAndDebugPostsReachTheServerWithTheirFields()
    {
        Launch();
        // Launch alone runs the data-storage login, sends both keys and a blank username, and
        // saves the returned id "1".
        Dictionary<string, string> login = Sent(ServerStandIn.Paths.ShadowLogin);
        Assert.Equal(Config.authenticationDataStorage, login["APP_key"]);
        Assert.Equal(Config.gameKeyDataStorage, login["gameKEY"]);
        Assert.Equal("", login["shadow_username"]);
        Assert.Equal("1", PlayerPrefs.GetString("id"));
        Assert.Equal("0", Sent(ServerStandIn.Paths.SetScore)["newscore"]);
        PlayerInfo._instance.Gold = 640;
        DataStorgeApi._DataStorgeApi.StartCoroutine(DataStorgeApi._DataStorgeApi.LoadMoneyFromServer());
        Engine.Run(0.2f);
        Assert.Equal("640", Sent(ServerStandIn.Paths.SetMoney)["newmoney"]);
        GameObject services = Commands.Find("DataServices");
        Assert.Equal(4, services.GetComponent<DataLoader>().items.Length);
        Assert.StartsWith("ID:L1|", services.GetComponent<DataLoader>().items[0]);
        DataInserter inserter = services.GetComponent<DataInserter>();
        inserter.username = "zed";
        inserter.password = "pw";
        inserter.email = "zed@mail.example";
        // Space makes DataInserter post its fields, and F7 at 617 makes LoginScript post its
        // username and password.
        Engine.PressKey(KeyCode.Space);
        Engine.Run(0.2f);
        Assert.Equal("zed@mail.example", Sent(ServerStandIn.Paths.InsertData)["email"]);
        LoginScript script = services.GetComponent<LoginScript>();
        script.username = "zed";
        script.pass = "pw";
        Engine.PressKey(KeyCode.F7);
        Engine.Run(0.2f);
        Assert.Equal("zed", Sent(ServerStandIn.Paths.Login)["usernamePost"]);
        Assert.Equal("pw", Sent(ServerStandIn.Paths.Login)["passwordPost"]);
    }

    [Fact]
    public void DataStorageSignUpKeepsNoIdFromAFailedRequestAndWaitsOutADatabaseError()
    {
        Engine.Backend = "http://127.0.0.1:1/";
        try
        {
            Launch();
            Assert.False(PlayerPrefs.HasKey("id"));
        }
        finally
        {
            Engine.Backend = null;
        }
        ServerStandIn.DatabaseDown = true;
        Launch();
        // With the database down, launch sends one login; once it is back up, the id "1" is saved
        // within 3 s.
        Assert.Single(ServerStandIn.Requests.FindAll(r => r.Path == ServerStandIn.Paths.ShadowLogin));
        ServerStandIn.DatabaseDown = false;
        Engine.Run(3f);
        Assert.Equal("1", PlayerPrefs.GetString("id"));
    }

    [Fact]
    public void J12_NewsShowsThreeLinesInTheSavedLanguage()
    {
        Launch();
        Do("click English");
        Do("click OpenNews");
        Assert.Equal("Welcome to the board", Commands.Find("News1").GetComponent<TMP_Text>().text);
        Assert.Equal("Weekend double gold", Commands.Find("News3").GetComponent<TMP_Text>().text);
        Do("click CloseNews");
        PlayerInfo._instance.ChangeLanguage("AR");
        Do("click OpenNews");
        // Arabic text is shaped by Arabic.Parse before TMP shows it, so the expected line is
        // shaped the same way.
        Assert.Equal(Arabic.Parse("قطع جديدة في المتجر"), Commands.Find("News2").GetComponent<TMP_Text>().text);
        // A reply without the news keys (here the item list's) shows no news.
        Commands.Find("News").GetComponent<NewsHandler>().url_getvalues = Launcher.ServerUrl + ServerStandIn.Paths.ItemsData;
        Do("click CloseNews");
        Do("click OpenNews");
        Assert.Equal("", Commands.Find("News1").GetComponent<TMP_Text>().text);
    }

    [Fact]
    public void J14_DailyLoginGoldIsPaidOnceADayAfterTheDataLoaded()
    {
        // A play date 23 hours ago is less than a day, so no gold is paid even after the data has
        // loaded.
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddHours(-23)));
        SignInBehindTheKeyCheck();
        Register();
        int gold = PlayerInfo._instance.Gold;
        Engine.Run(5f);
        Assert.Equal(gold, PlayerInfo._instance.Gold);
        // A day and one minute ago qualifies, so dayCheck pays the daily gold and shows the reward
        // popup; calling it again at 676 pays nothing more.
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-1).AddMinutes(-1)));
        UIManager.uiManager.dayCheck();
        Assert.Equal(gold + PlayerInfo.MainGold_DaileyLogin, PlayerInfo._instance.Gold);
        Assert.Equal(LanguageManager.Translate("reward"), Popup._popup.message.text);
        UIManager.uiManager.dayCheck();
        Assert.Equal(gold + PlayerInfo.MainGold_DaileyLogin, PlayerInfo._instance.Gold);
    }
}
