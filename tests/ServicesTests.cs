/*
 * Plays the game through its host to check Arabic text shaping, Facebook sign-in and sign-out,
 * country choice, share rewards, purchases, ads, rewarded video and Google Play services. Each
 * test starts the game and sends click, pick and remote commands through Do. It advances game time
 * with Engine.Run or single Engine.Frame calls, then reads the results from PlayerInfo._instance,
 * PlayerPrefs and components found by name. Label fetches a TextMeshPro label, and Banner reads
 * the ads manager's private banner field. Being in the xUnit "Engine" collection, these tests do
 * not run in parallel with other classes in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Facebook.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Language and Arabic shaping, Facebook sign-in, purchases, ads and leaderboards, played through the host's
// scenes and commands on the service stand-ins.
[Collection("Engine")]
public class ServicesTests : Boot
{
    /// <summary>A host command that must find its object.</summary>
    static new void Do(string command)
    {
        // The host's reply is gathered in a StringWriter, and the test fails unless that reply is
        // empty, so a command that writes anything back stops the test at the call that caused it.
        StringWriter output = new StringWriter();
        Commands.Do(command, output);
        Assert.Equal(string.Empty, output.ToString());
    }

    static TextMeshProUGUI Label(string name)
    {
        // Commands.Find can give null, as the guest test checks for FacebookButtons, so a name
        // that is not found throws NullReferenceException here rather than returning null.
        return Commands.Find(name).GetComponent<TextMeshProUGUI>();
    }

    [Fact]
    public void J3_ArabicLabelsAreShapedRightToLeftAndEnglishComesBack()
    {
        Launch();
        Do("click OpenSettings");
        Do("click SettingsArabic");
        // One second of engine time passes before any label is read after the switch.
        Engine.Run(1f);
        // "كمبيوتر": initial, medial forms, waw final that does not join on, teh initial again, reh final.
        Assert.Equal("\uFEDB\uFEE4\uFE92\uFEF4\uFEEE\uFE97\uFEAE\n", Label("PlayerAI2").text);
        // The TextMeshPro label keeps the shaped letters in reading order with a trailing newline
        // and draws them right to left through this flag, while the plain Text below holds the
        // same seven glyphs reversed and without the newline.
        Assert.True(Label("PlayerAI2").isRightToLeftText);
        // "لاعب": the lam-alef ligature.
        Assert.Equal("\uFEFB\uFECB\uFE90\n", Label("PlayerAI1").text);
        // A plain Text shaped by Arabic.Parse, set for left-to-right drawing.
        Assert.Equal("\uFEAE\uFE97\uFEEE\uFEF4\uFE92\uFEE4\uFEDB", Commands.Find("ArabicLabel").GetComponent<Text>().text);
        // The language switch also swaps the settings language image to the Arabic sprite.
        Assert.Equal("LanguageImageArabic", Commands.Find("LanguageImage").GetComponent<Image>().sprite.name);
        // The 3D and GUI texts are shaped at their Start ("لاعب 12"), and show prints them.
        string screen = Commands.Screen();
        // The digits come out as Arabic-Indic digits placed before the shaped word, because the
        // whole line is reversed for left-to-right drawing.
        Assert.Contains("Arabic3DText  \"\u0661\u0662 \uFE90\uFECB\uFEFB\"", screen);
        Assert.Contains("ArabicGUIText  \"\u0661\u0662 \uFE90\uFECB\uFEFB\"", screen);
        // The C# literal holds a backslash followed by n, so the screen text is expected to
        // contain those two characters, not a line break.
        Assert.Contains("Will appear correctly as:\\n\uFE90\uFECB\uFEFB\"", screen);
        PlayerInfo._instance.SetUserName("سامي");
        // The name reaches the label only after engine time passes, so 1.1 seconds are run before
        // it is read.
        Engine.Run(1.1f);
        Assert.Equal("\uFEF2\uFEE3\uFE8E\uFEB3", Label("UserName").text);

        Do("click SettingsEnglish");
        Engine.Run(1f);
        // Switching back restores the English text and turns right-to-left drawing off again on
        // the same label.
        Assert.Equal("COM", Label("PlayerAI2").text);
        Assert.False(Label("PlayerAI2").isRightToLeftText);
        Do("click OpenTutorial");
        // Opened after the switch, the tutorial is the English one.
        Assert.NotNull(Commands.Find("TutorialEnglish"));
    }

    [Fact]
    public void ArabicJoiningFormsLigaturesDigitsAndLatinRuns()
    {
        // Chat text is shaped and set for left-to-right drawing (last letter first).
        Assert.Equal("\uFE8F", LanguageManager.Translate_chat("ب", false));
        // Three behs come back reversed: the final form first, then the medial, then the initial.
        Assert.Equal("\uFE90\uFE92\uFE91", LanguageManager.Translate_chat("ببب", false));
        // Dal never joins the letter after it: both stand isolated.
        Assert.Equal("\uFE8F\uFEA9", LanguageManager.Translate_chat("دب", false));
        // Lam-alef after a joining letter takes its final form.
        Assert.Equal("\uFEFC\uFE91", LanguageManager.Translate_chat("بلا", false));
        // A Latin run keeps its own order and moves as a block after the reversed Arabic word, so
        // "VIP 5" is not turned into "5 PIV".
        Assert.Equal("\uFE90\uFECB\uFEFB VIP 5", LanguageManager.Translate_chat("VIP 5 لاعب", false));
        // A string with no Arabic letters passes through unchanged.
        Assert.Equal("Guest 12", LanguageManager.Translate_chat("Guest 12", false));
        // The custom font's reader: a lone taa takes its plain glyph, before its A, B, C forms, not the semicolon's.
        Assert.Equal("@", new ArabicReader().ArabicToSymbolConvertor("ت"));

        // Engine.Reset clears the launched game, so the TextMesh check runs on one bare object.
        Engine.Reset();
        GameObject label = new GameObject("Label");
        label.AddComponent<TextMesh>();
        Fix3dTextCS fix = label.AddComponent<Fix3dTextCS>();
        fix.text = "بَ 12";
        fix.tashkeel = false;
        fix.hinduNumbers = true;
        // One frame runs the component's Start: with tashkeel off the fatha on the beh is dropped,
        // and with hinduNumbers on "12" becomes Arabic-Indic digits placed first.
        Engine.Frame();
        Assert.Equal("\u0661\u0662 \uFE8F", label.GetComponent<TextMesh>().text);
        fix.tashkeel = true;
        fix.hinduNumbers = false;
        // The new flags are applied by sending Start again; the result keeps the fatha (U+064E)
        // after the beh and leaves the digits Western.
        label.SendMessage("Start");
        Assert.Equal("12 \uFE8F\u064E", label.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void J6_FacebookSignInReachesTheKeyCheckWhichQuitsAndSignOutMakesAGuest()
    {
        Engine.PrefsPath = prefs;
        Launcher.Boot();
        // The request count taken before any time runs marks where this sign-in's requests begin.
        int seen = GameServer.ServerStandIn.Requests.Count;
        // The value packs an id and a name separated by a colon; the assertions below expect the
        // part before it as facebookID and the part after it as username.
        FB.StandInUser = "1001:Sami";
        Engine.Run(5f);
        List<GameServer.ServerStandIn.Request> requests;
        // The copy is taken under a lock on the same list, so it is not read while another holder
        // of that lock adds to it; with seen 3 and Count 7, GetRange takes the four requests at
        // indices 3 to 6.
        lock (GameServer.ServerStandIn.Requests)
        {
            requests = GameServer.ServerStandIn.Requests.GetRange(seen, GameServer.ServerStandIn.Requests.Count - seen);
        }
        Assert.True(FB.IsLoggedIn);
        Assert.Equal("Sami", PlayerInfo._instance.username);
        Assert.Equal("1001", PlayerInfo._instance.facebookID);
        // Signing in ends in a quit request after the key request, with no register request sent.
        Assert.True(Engine.QuitRequested);
        Assert.Contains(requests, r => r.Path == GameServer.ServerStandIn.Paths.Key);
        Assert.DoesNotContain(requests, r => r.Path == GameServer.ServerStandIn.Paths.Register);

        // The signed-in menu and the sign-out on their own, as if the key check had not ended the app.
        Engine.QuitRequested = false;
        // The friend list comes from GAME_FB_FRIENDS as comma-separated id:name pairs; it is
        // cleared before any engine time passes, so the test expects it to be taken during the two
        // clicks, and later tests do not see it.
        Environment.SetEnvironmentVariable("GAME_FB_FRIENDS", "2:Ali,3:Mona");
        Do("click FacebookFriends");
        Do("click OpenFacebookFriendList");
        Environment.SetEnvironmentVariable("GAME_FB_FRIENDS", null);
        Engine.Run(0.6f);
        // Only the names are kept, in the order given.
        Assert.Equal(new[] { "Ali", "Mona" }, _FaceBookMain.instance.listfrienlist);
        Assert.NotNull(_FaceBookMain.instance.profilePic);
        Engine.Run(1.6f);
        // After a further 1.6 seconds the first friend row shows the first name.
        Assert.Equal("Ali", Shown("FacebookFriendRows/FacebookFriendRow(Clone)/FacebookFriendName"));
        Do("click FacebookFriendSendCode");
        // Online the signed-in seat's label shows his name, not his packed nickname; a guest's comes back whole.
        Do("click PlayOnline");
        Do("click CreateRoom");
        // The remote commands act as a second player who joins the created room and is sent the
        // level load.
        Do("remote join Bob");
        Do("remote rpc Bob ReceiveLoadLevel Game");
        // The first seat shows the plain signed-in name rather than a packed nickname.
        Assert.Equal(new[] { "Sami", "Bob" }, new[] { Shown("Name_P1"), Shown("Name_P2") });
        Do("remote rpc Bob GameFinishedNow");
        // After the remote player's GameFinishedNow, six seconds pass before sign-out.
        Engine.Run(6f);
        Do("click FacebookLogout");
        Assert.False(FB.IsLoggedIn);
        // Signing out replaces the name with a guest one.
        Assert.StartsWith("Guest", PlayerInfo._instance.username);
        // Up to 300 frames are run while waiting for the reconnection, so a failure ends at the
        // assertion rather than hanging.
        for (int i = 0; i < 300 && !PhotonNetwork.connected; i++)
        {
            Engine.Frame();
        }
        Assert.True(PhotonNetwork.connected);
        // The network player name is also the guest name.
        Assert.StartsWith("Guest", PhotonNetwork.playerName);
    }

    [Fact]
    public void J6_WithoutAStandInUserTheGameStaysAGuest()
    {
        LaunchAsGuest();
        Engine.Run(2f);
        // With no packed user the game stays signed out, does not quit, keeps a guest name and
        // shows no Facebook buttons.
        Assert.False(FB.IsLoggedIn);
        Assert.False(Engine.QuitRequested);
        Assert.StartsWith("Guest", PlayerInfo._instance.username);
        Assert.Null(Commands.Find("FacebookButtons"));
    }

    [Fact]
    public void J10_ChoosingACountrySetsItsCodeAndShowsItsFlag()
    {
        LaunchAsGuest();
        TMP_Dropdown list = Commands.Find("CountryList").GetComponent<TMP_Dropdown>();
        // The dropdown holds one option per CountriesNames value, and its last option's image is
        // the Zimbabwe flag.
        Assert.Equal(Enum.GetNames(typeof(CountriesFlags.CountriesNames)).Length, list.options.Count);
        Assert.Equal("Zimbabwe", list.options[list.options.Count - 1].image.name);
        Do("pick CountryList 5");
        // Picking option 5 sets CountryCode to 5, so the option index is the code; code 5 names
        // Andorra for both the text and the flag sprite.
        Assert.Equal(5, PlayerInfo._instance.CountryCode);
        Assert.Equal("Andorra", PlayerInfo._instance.GetCountryName());
        Assert.Equal("Andorra", Commands.Find("Flag").GetComponent<Image>().sprite.name);
        Do("pick SampleCountryList 3");
        // The sample list sets its own flag image: option 3 shows Algeria.
        Assert.Equal("Algeria", Commands.Find("SampleFlag").GetComponent<Image>().sprite.name);
        // Launching again in the same run keeps the choice, and the flag and dropdown value come
        // back as Andorra and 5.
        LaunchAsGuest();
        Assert.Equal("Andorra", Commands.Find("Flag").GetComponent<Image>().sprite.name);
        Assert.Equal(5, Commands.Find("CountryList").GetComponent<TMP_Dropdown>().value);
    }

    [Fact]
    public void J15_SharingOpensThePagesAndPaysEachRewardOnce()
    {
        LaunchAsGuest();
        int gold = PlayerInfo._instance.Gold;
        Do("click ShareFacebook");
        Do("click ShareFacebook");
        // The second Facebook share click pays nothing, so gold rises by MainGold_GoldGeneral
        // once.
        Assert.Equal(gold + PlayerInfo.MainGold_GoldGeneral, PlayerInfo._instance.Gold);
        Assert.Contains(Engine.OpenedUrls, url => url.StartsWith("https://www.facebook.com/dialog/feed?app_id="));
        Toggle received = Commands.Find("ShareRewardReceived").GetComponent<Toggle>();
        Do("click ShareTwitter");
        // The Twitter reward is not marked as received at the click itself.
        Assert.False(received.isOn);
        Engine.Run(10f);
        Do("click ShareTwitter");
        Engine.Run(10f);
        // After both shares and 20 seconds, gold has risen by two general rewards in all, one per
        // network, and the Twitter toggle is on.
        Assert.Equal(gold + 2 * PlayerInfo.MainGold_GoldGeneral, PlayerInfo._instance.Gold);
        Assert.True(received.isOn);
        Assert.Contains(Engine.OpenedUrls, url => url.StartsWith("http://twitter.com/intent/tweet/?text="));
    }

    [Fact]
    public void J17_PurchaseClicksGrantNothingAndAPaidOneGrantsItsProduct()
    {
        LaunchAsGuest();
        int gold = PlayerInfo._instance.Gold;
        int diamonds = PlayerInfo._instance.Diamond;
        Do("click BuyCoins1");
        Do("click BuyDiamonds2");
        Do("click RemoveAds");
        // None of the three purchase clicks changes gold, diamonds, the "ads" pref or the banner.
        Assert.Equal(gold, PlayerInfo._instance.Gold);
        Assert.Equal(diamonds, PlayerInfo._instance.Diamond);
        Assert.NotEqual(1, PlayerPrefs.GetInt("ads"));
        Assert.NotNull(Banner());

        // Completing the coin2 purchase adds MainGold_Shop_2 gold at once, with no engine time
        // passing.
        IOSInAppPurchaseManager.StandInCompletePurchase(PaymentManager.coin2);
        Assert.Equal(gold + PlayerInfo.MainGold_Shop_2, PlayerInfo._instance.Gold);
        IOSInAppPurchaseManager.StandInCompletePurchase(PaymentManager.ads);
        // The ads product stores 1 under "ads" and drops the banner, and a later ShowBanner leaves
        // it gone.
        Assert.Equal(1, PlayerPrefs.GetInt("ads"));
        Assert.Null(Banner());
        ADSManager._ADSManager.ShowBanner();
        Assert.Null(Banner());
    }

    static object Banner()
    {
        // The private instance field bannerView is read by reflection, and null means no banner;
        // if the field is not found, GetField returns null and GetValue throws
        // NullReferenceException.
        return typeof(ADSManager).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ADSManager._ADSManager);
    }

    [Fact]
    public void J18_RewardedVideoPaysOnceThenCoolsDown()
    {
        LaunchAsGuest();
        Assert.NotNull(Banner());
        // The last reward time is stored as the current culture's date text, ten minutes back,
        // before the first click.
        PlayerPrefs.SetString("LastRewardTime", Convert.ToString(DateTime.Now.AddMinutes(-10)));
        int gold = PlayerInfo._instance.Gold;
        Do("click WatchVideo");
        // The first video pays the general gold reward at once and shows the Videoreward popup
        // text.
        Assert.Equal(gold + PlayerInfo.MainGold_GoldGeneral, PlayerInfo._instance.Gold);
        Assert.Equal(LanguageManager.Translate("Videoreward"), Popup._popup.message.text);
        // A second video right away pays nothing, and after 1.1 seconds the label counts 5 minutes
        // left.
        Do("click WatchVideo");
        Engine.Run(1.1f);
        Assert.Equal(gold + PlayerInfo.MainGold_GoldGeneral, PlayerInfo._instance.Gold);
        Assert.Equal("5", Label("VideoRewardMinutes").text);
        // With the last reward set 3 minutes 5 seconds back, the label reads 2.
        PlayerPrefs.SetString("LastRewardTime", Convert.ToString(DateTime.Now.AddMinutes(-3).AddSeconds(-5)));
        Engine.Run(1.1f);
        Assert.Equal("2", Label("VideoRewardMinutes").text);
        // After the cool-down the next video pays once again.
        PlayerPrefs.SetString("LastRewardTime", Convert.ToString(DateTime.Now.AddMinutes(-10)));
        Do("click WatchVideo");
        Assert.Equal(gold + 2 * PlayerInfo.MainGold_GoldGeneral, PlayerInfo._instance.Gold);
    }

    [Fact]
    public void J19_GameServicesAnswerNotSignedInAndTheScoreIsReported()
    {
        LaunchAsGuest();
        Image icon = Commands.Find("GooglePlayIcon").GetComponent<Image>();
        Assert.Equal("GooglePlayLoggedOut", icon.sprite.name);
        Do("click GooglePlaySignIn");
        Engine.Run(2.5f);
        // The sign-in attempt leaves the player signed out after 2.5 seconds, and the icon keeps
        // the logged-out sprite.
        Assert.False(GooglePlay.instance.loggedIn);
        Assert.Equal("GooglePlayLoggedOut", icon.sprite.name);
        // The leaderboard click is expected to write nothing back even when signed out.
        Do("click GooglePlayLeaderboard");

        GK_LeaderboardResult submitted = null;
        // The handler stores the result, and it must run inside increasePlayerScore, because
        // submitted is read straight after with no engine time.
        GameCenterManager.OnScoreSubmitted += result => submitted = result;
        PlayerInfo._instance.increasePlayerScore(1);
        Assert.False(submitted.IsSucceeded);
        // The failed submit still carries a leaderboard whose all-time global current-player score
        // equals the player's Score.
        Assert.Equal(PlayerInfo._instance.Score, submitted.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.GLOBAL).LongScore);
    }
}
