/*
 * Holds the local player's profile as a persistent singleton: currency, stats, level and
 * experience, rank and VIP level. Each change method clamps the value and writes it to PlayerPrefs
 * through CheckAndSet. It uses a plain key while the Facebook login is active and a guest key
 * otherwise. All but Increase_GamesWon then post the whole profile through _Php_DataHandler.
 * SetUserName_Guest creates or restores guest profiles. Gold and experience gains are scaled by a
 * multiplier that VIpChecker derives from the static VIP level.
 */
using UnityEngine;
using UnityEngine.UI;



public class PlayerInfo : MonoBehaviour
{
    public Image[] _player_login_images;
    public bool isLoggedIn;

    /// <summary>
    /// Set by the first instance to wake. The stat-changing methods below update this instance's
    /// fields rather than their own.
    /// </summary>
    public static PlayerInfo _instance;

    public string username;
    public string facebookID = string.Empty;
    /// <summary>
    /// Twenty-five slots, cleared to empty strings in Start.
    /// </summary>
    public string[] friendlist = new string[25];


    public string PlayerRank;
    public int Gold;
    public int Diamond;
    public int GamesWon;
    public int GamesLost;
    public int Score;

    public int Score_League;
    public int CountryCode;
    public int CurrentExp;
    public int NumberOfChests;

    /// <summary>
    /// Multiplier for gold and experience gains. VIpChecker recomputes it from VIP_Level before
    /// each scaled gain, and it is set to 0 when a guest profile is restored.
    /// </summary>
    static float vipIncremntalValue = 1.0f;
    /// <summary>
    /// Cap used by increaseMoneyByAmount and its _Fixed variant. ReduceMoneyByAmount floors at 1
    /// instead, and _RegisterFunctions__Initialize_A caps a new guest at 99999.
    /// </summary>
    public static int maxGoldValue = 999999999;

    public static int MainGold_DaileyLogin = 10000;
    public static int MainGold_Dice = 50000;
    public static int MainGold_Treasure = 30000;
    public static int MainGold_GoldGeneral = 5000;
    //Regular currency 
    public static int MainGold_Shop_1 = 10000;
    public static int MainGold_Shop_2 = 50000;
    public static int MainGold_Shop_3 = 125000;
    public static int MainGold_Shop_4 = 250000;
    //Dollar prices of gold
    public static float Main_Dollar_prices_T1 = 0.99f;
    public static float Main_Dollar_prices_T2 = 3.99f;
    public static float Main_Dollar_prices_T3 = 9.99f;
    public static float Main_Dollar_prices_T4 = 19.99f;
    //Premium Diamond
    public static int MainDiamond_Shop_1 = 1;
    public static int MainDiamond_Shop_2 = 5;
    public static int MainDiamond_Shop_3 = 12;
    public static int MainDiamond_Shop_4 = 25;
    public static int MainChest_Shop_1 = 1;
    public static int MainChest_Shop_2 = 5;
    public static int MainChest_Shop_3 = 12;
    public static int MainChest_Shop_4 = 25;

    public static int MainGold_GameFinalReward = 5000;

    /// <summary>
    /// Static, so it is shared by every PlayerInfo and read by VIpChecker. It is changed by
    /// IncreaseVIPLevel and by a guest restore.
    /// </summary>
    public static int VIP_Level = 0;

    public static string authenticationDataStorage = "YOUR_AUTHENTICATION_KEY";

    public string EncryptionKey = "abc";
    public string EncryptionKey2 = "dbc";

    public string pmprase = "zxc";

    /// <summary>
    /// PlayerPrefs key names for owned logos and tokens. Update rewrites them each frame.
    /// </summary>
    public string Prefs_s_OwnedLogos = "Prefs_s_OwnedLogos";
    public string Prefs_s_OwneTokens = "Prefs_s_OwneTokens";



    /// <summary>
    /// Guest-profile PlayerPrefs keys. The logged-in profile instead uses the bare name passed
    /// alongside each one in CheckAndSet.
    /// </summary>
    private static string guestprefs_Gold = "guestprefs_Gold";
    private static string guestprefs_Level = "guestprefs_Level";
    private static string guestprefs_CurrentExp = "guestprefs_CurrentExp";
    private static string guestprefs_GamesWon = "guestprefs_GamesWon";
    private static string guestprefs_Score = "guestprefs_Score";
    private static string guestprefs_ScoreLeague = "guestprefs_ScoreLeague";
    private static string guestprefs_PlayerRank = "guestprefs_PlayerRank";
    private static string guestprefs_Diamond = "guestprefs_Diamond";
    private static string guestprefs_Bonuce = "guestprefs_Bonuce";
    private static string guestprefs_NumberOfChests = "guestprefs__NumberOfChests";
    private static string guestprefs_facebookID = "guestprefs__facebookID";
    private static string guestprefs_CountryCode = "guestprefs__CountryCode";
    private static string guestprefs_GamesLost = "guestprefs__GamesLost";
    private static string guestprefs_VIPLevel = "guestprefs__VIPLevel";



    public string lastTransaction = string.Empty;

    public int Level = 1;
    public int GlobalID = -1;


    /// <summary>
    /// Score_League thresholds, checked highest first in CheckRank. For example, 13000 is at least
    /// 12500 but under 37500, so it gives Gold.
    /// </summary>
    int ThresholdRank_4 = 62500;
    int ThresholdRank_3 = 37500;
    int ThresholdRank_2 = 12500;
    int ThresholdRank_1 = 2500;
    /// <summary>
    /// Level cap applied at the end of IncreaseExperiance. The experience threshold at this level
    /// is 100*100*100 = 1,000,000.
    /// </summary>
    int maxlevel = 100;
    public Texture2D tP1;
    public Texture2D tP2;
    public Texture2D tP3;
    public Texture2D tP4;


    /// <summary>
    /// Runs every frame, so after a login or logout the key names switch to the matching set (the
    /// _Guest variants for guests) from the next frame on.
    /// </summary>
    public void Update()
    {
        if (_FaceBookMain.instance.isLoggedIn())
        {
            Prefs_s_OwnedLogos = "Prefs_s_OwnedLogos";
            Prefs_s_OwneTokens = "Prefs_s_OwneTokens";

        }
        else
        {
            Prefs_s_OwnedLogos = "Prefs_s_OwnedLogos_Guest";
            Prefs_s_OwneTokens = "Prefs_s_OwneTokens_Guest";

        }

    }

    /// <summary>
    /// Returns the text after the first occurrence of index, up to the next '|', or the whole data
    /// when index is absent. For example, "|usernamegame:Bob|GlobalID:7/" with "usernamegame:"
    /// gives "Bob". With "GlobalID:" it gives "7/", since only '|' ends a value.
    /// </summary>
    string _func_GetValue(string data, string index)
    {
        if (data.Contains(index) == false)
        {
            return data;
        }

        string datanew = data.Substring(data.IndexOf(index) + index.Length);

        if (datanew.Contains("|"))
        {
            datanew = datanew.Remove(datanew.IndexOf('|'));
        }

        return datanew;
    }

    /// <summary>
    /// When logged in, tags the name as |usernamegame:NAME|GlobalID:ID/ so _func_GetValue can pull
    /// the fields back out. Guests, or a missing _FaceBookMain instance, get the bare name.
    /// </summary>
    public string getFULLUserName()
    {
        if (_FaceBookMain.instance != null)
        {
            if (_FaceBookMain.instance.isLoggedIn())
            {
                return "|usernamegame:" + username + "|GlobalID:" + GlobalID + "/";
            }
            else
            {
                return username;
            }

        }
        return username;
    }

    public string getFULLUserName_Friend_gamename(string friendname)
    {
        return _func_GetValue(friendname, "usernamegame:");
    }

    public string getFULLUserName_Friend_facebookID(string friendname)
    {
        // Looks for "username:", which "usernamegame:" does not contain, so a string carrying only
        // the game tag comes back unchanged.
        return _func_GetValue(friendname, "username:");
    }



    /// <summary>
    /// Maps VIP_Level 0 to 10 to a multiplier of 1.0 plus 0.2 per level, so level 5 gives 2.0. Any
    /// other level falls to default and keeps the previous multiplier.
    /// </summary>
    public static void VIpChecker()
    {

        switch (VIP_Level)
        {
case 0:
    vipIncremntalValue = 1.0f;
    break;
case 1:
    vipIncremntalValue = 1.2f;
    break;
case 2:
    vipIncremntalValue = 1.4f;
    break;
case 3:
    vipIncremntalValue = 1.6f;
    break;
case 4:
    vipIncremntalValue = 1.8f;
    break;
case 5:
    vipIncremntalValue = 2f;
    break;
case 6:
    vipIncremntalValue = 2.2f;
    break;
case 7:
    vipIncremntalValue = 2.4f;
    break;
case 8:
    vipIncremntalValue = 2.6f;
    break;
case 9:
    vipIncremntalValue = 2.8f;
    break;
case 10:
    vipIncremntalValue = 3.0f;
    break;
default:
    break;
}
    }  


    /// <summary>
    /// Builds the default guest profile. Gold over 99999 is capped and 0 becomes 10000. Level 0
    /// becomes 1 and 10 or more becomes 10. Wins, score and league score are capped, and the rank
    /// is forced to Bronze. It then writes a generated name and every stat to the guest keys.
    /// </summary>
    public void _RegisterFunctions__Initialize_A()
    {
        if (Gold >= 99999)
        {
            Gold = 99999;

        }
        else if (Gold == 0)
        {
            Gold = 10000;

        }
        if (Level >= 10)
        {
            Level = 10;

        }
        else if (Level == 0)
        {
            Level = 1;
        }

        if (GamesWon >= 100)
        {
            GamesWon = 100;
        }
        if (Score >= 10000)
        {
            Score = 10000;
        }

        if (Score_League >= 10000)
        {
            Score_League = 10000;
        }

        PlayerRank = "Bronze";

        // The int overload of RandomRange excludes the upper bound, so the suffix runs from 0 to
        // 9999998.
        string usernameguest_gen = "Guest" + Random.RandomRange(0, 9999999).ToString();
        PlayerPrefs.SetString("Guestusername_MAIN", usernameguest_gen);
        PlayerPrefs.SetInt(guestprefs_Gold, Gold);
        PlayerPrefs.SetInt(guestprefs_Level, Level);
        PlayerPrefs.SetInt(guestprefs_CurrentExp, CurrentExp);
        PlayerPrefs.SetInt(guestprefs_GamesWon, GamesWon);
        PlayerPrefs.SetInt(guestprefs_Score, Score);
        PlayerPrefs.SetInt(guestprefs_ScoreLeague, Score_League);
        PlayerPrefs.SetString(guestprefs_PlayerRank, PlayerRank);
        PlayerPrefs.SetInt(guestprefs_Diamond, Diamond);
        PlayerPrefs.SetInt(guestprefs_Bonuce, 0);
        PlayerPrefs.SetInt(guestprefs_NumberOfChests, NumberOfChests);
        PlayerPrefs.SetString(guestprefs_facebookID, string.Empty);
        PlayerPrefs.SetInt(guestprefs_CountryCode, CountryCode);
        PlayerPrefs.SetInt(guestprefs_GamesLost, GamesLost);
        PlayerPrefs.SetInt(guestprefs_VIPLevel, VIP_Level);

        // The same flag is raised in the restore branch of SetUserName_Guest, so both guest paths
        // end with it set.
        _Php_DataHandler._instance.dataobtainfromdatabase_playerdata = true;

    }

    /// <summary>
    /// Posts the profile only while the MainMenu scene is loaded; elsewhere it does nothing.
    /// </summary>
    public void _RegisterFunctions__Initialize_B()
    {
        if (Application.loadedLevelName == "MainMenu")
        {
            _Php_DataHandler._instance._MaionFunction_Post_UserData();

        }
    }

    /// <summary>
    /// Same result as getFULLUserName, so logged-in players get the tagged form.
    /// </summary>
    public string getUserName_Game()
    {
        return getFULLUserName();
    }

    /// <summary>
    /// Every instance zeroes its stats first. Only the first becomes _instance and survives scene
    /// loads; later copies stay alive but are not registered.
    /// </summary>
    private void Awake()
    {
        Level = 1;
        Gold = 0;
        Diamond = 0;
        GamesWon = 0;
        GamesLost = 0;
        Score = 0;
        Score_League = 0;

        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }

    }


    void Start()
    {
        for (int i = 0; i < friendlist.Length; i++)
            friendlist[i] = string.Empty;

    }



    /// <summary>
    /// Persists the language choice and applies it to LanguageManager at once.
    /// </summary>
    public void ChangeLanguage(string lang)
    {
        PlayerPrefs.SetString("GAME_LANGUAGE", lang);
        LanguageManager.currentLang = lang;
    }

    public void SetUserName(string text)
    {
        username = text;
        PlayerPrefs.SetString("username", username);
    }

    /// <summary>
    /// Same as SetUserName: stores the name under the shared "username" key.
    /// </summary>
    public void RegisterNewUserFaceBook(string text)
    {
        username = text;
        PlayerPrefs.SetString("username", username);
    }

    /// <summary>
    /// Restores a saved guest from the guest keys when a guest name exists. Otherwise it creates
    /// one through _RegisterFunctions__Initialize_A, which writes the name that this branch then
    /// reads back.
    /// </summary>
    public void SetUserName_Guest()
    {

        if (PlayerPrefs.HasKey("Guestusername_MAIN") == true)
        {
            username = PlayerPrefs.GetString("Guestusername_MAIN");

            Gold = PlayerPrefs.GetInt(guestprefs_Gold);
            Level = PlayerPrefs.GetInt(guestprefs_Level);
            CurrentExp = PlayerPrefs.GetInt(guestprefs_CurrentExp);
            GamesWon = PlayerPrefs.GetInt(guestprefs_GamesWon);
            Score = PlayerPrefs.GetInt(guestprefs_Score);
            Score_League = PlayerPrefs.GetInt(guestprefs_ScoreLeague);
            PlayerRank = PlayerPrefs.GetString(guestprefs_PlayerRank);
            Diamond = PlayerPrefs.GetInt(guestprefs_Diamond);
            // increaseMoneyByAmount and IncreaseExperiance call VIpChecker before using this,
            // which sets it again for VIP levels 0 to 10.
            vipIncremntalValue = 0;
            NumberOfChests = PlayerPrefs.GetInt(guestprefs_NumberOfChests);
            facebookID = string.Empty;
            CountryCode = PlayerPrefs.GetInt(guestprefs_CountryCode);
            GamesLost = PlayerPrefs.GetInt(guestprefs_GamesLost);
            // The VIP level bought with diamonds comes back from its guest key.
            VIP_Level = PlayerPrefs.GetInt(guestprefs_VIPLevel);

            _Php_DataHandler._instance.dataobtainfromdatabase_playerdata = true;

        }
        else
        {
            _RegisterFunctions__Initialize_A();
            username = PlayerPrefs.GetString("Guestusername_MAIN");
        }
    }

    public string GetUserName()
    {
        return username;
    }

    public void CheckRank()
    {
        if (Score_League >= ThresholdRank_4)
        {
            PlayerRank = "Platinum";
        }
        else if (Score_League >= ThresholdRank_3)
        {
            PlayerRank = "Diamond";
        }
        else if (Score_League >= ThresholdRank_2)
        {
            PlayerRank = "Gold";
        }
        else if (Score_League >= ThresholdRank_1)
        {
            PlayerRank = "Silver";
        }
        else
        {
            PlayerRank = "Bronze";
        }

        // Code 7 stores the rank string, then the whole profile is posted.
        CheckAndSet(7);
        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }

    /// <summary>
    /// Persists locally only; unlike the other counters it does not post the profile.
    /// </summary>
    public void Increase_GamesWon()
    {
        GamesWon++;
        CheckAndSet(4);
    }

    /// <summary>
    /// The code and name also go to fixed country keys, read by GetCountryCode and GetCountryName,
    /// whatever the login state.
    /// </summary>
    public void SetCountryCode(int code,string countryName)
    {
        CountryCode = code;
        PlayerPrefs.SetInt("_prefs_countryflag", code);
        PlayerPrefs.SetString("_prefs_countryflag_name", countryName);
        CheckAndSet(12);
        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }

    public int GetCountryCode()
    {
        // Reads the stored key rather than the CountryCode field, so it returns 0 until
        // SetCountryCode has run once on this device.
        if (PlayerPrefs.HasKey("_prefs_countryflag"))
            return PlayerPrefs.GetInt("_prefs_countryflag");
        else
            return 0;
    }

    public string GetCountryName()
    {
        if (PlayerPrefs.HasKey("_prefs_countryflag_name"))
            return PlayerPrefs.GetString("_prefs_countryflag_name");
        else
            return "AD"; // Andorra country code
    }

    public void Increase_GamesLost()
    {
        GamesLost++;
        CheckAndSet(13);
        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }

    /// <summary>
    /// Requires the level's diamond price (VIPManager) but deducts none here. Returns false with no
    /// change when the diamonds are short of it or the level is already 10.
    /// </summary>
    public bool IncreaseVIPLevel()
    {
        if (Diamond >= VIPManager.instance.Price_Diamond_VIPLevel)
        {


            if (VIP_Level < 10)
            {
                VIP_Level++;
            }
            else if (VIP_Level >= 10)
            {
                VIP_Level = 10;
                return false;
            }

            CheckAndSet(14);
            _Php_DataHandler._instance._MaionFunction_Post_UserData();
            return true;
        }

        return false;
    }

    /// <summary>
    /// place is the finishing place, not raw experience. Experience is added one point at a time so
    /// a single gain can cross several levels, and each level-up resets CurrentExp to 0. Places 4
    /// and above add nothing.
    /// </summary>
    public void IncreaseExperiance(int place)
    {
        // Refreshes the static multiplier from the current VIP_Level before it scales the gain.
        VIpChecker();
        if (Level < maxlevel)
        {
            expcounter = 0;
            // The gain is fixed from the starting Level and truncated by the int cast. For
            // example, place 1 at level 2 with VIP 0 gives 3*10*25*2 = 1500 points.
            float expamount = (int)(ComputeScoreEXPAmount(place) * vipIncremntalValue);

            // Starting from 0 exp at level 2, 400 points reach level 3, 900 more reach level 4,
            // and the last 200 leave CurrentExp at 200. The loop does not stop at maxlevel.
            while (expcounter < expamount)
            {
                expcounter++; // increment counter
                CurrentExp++;
                // Check for level conditions
                if (CurrentExp >= ComputeExperiencePoints(Level))
                {
                    Level++;
                    CurrentExp = 0;
                }
            }
        }

        // Brings Level back to maxlevel and caps CurrentExp at that level's 1,000,000 threshold.
        // This also runs when Level was already at the cap and the loop was skipped.
        if (Level >= maxlevel)
        {
            Level = maxlevel;
            if (CurrentExp >= ComputeExperiencePoints(Level))
            {
                CurrentExp = ComputeExperiencePoints(Level);
            }
        }

        CheckAndSet(2); // level
        CheckAndSet(3); // exp 

        _Php_DataHandler._instance._MaionFunction_Post_UserData();

    }

    public float Return_currentexp()
    {
        return CurrentExp;
    }

    /// <summary>
    /// Experience needed to leave the current level, for example 2500 at level 5.
    /// </summary>
    public float Return_MaxExp()
    {
        return ComputeExperiencePoints(Level);
    }

    /// <summary>
    /// Returns level squared times 100 times growthModifier, so level 3 gives 300 * 3.0 = 900.
    /// Every caller here uses the default modifier of 1.
    /// </summary>
    int ComputeExperiencePoints(int level, double growthModifier = 1)
    {
        var gameexp = level * 100;
        var levelexp = level * growthModifier;
        var exp = gameexp * levelexp;

        return (int)(exp);
    }
    /// <summary>
    /// Points added so far in the current IncreaseExperiance call; reset at its start.
    /// </summary>
    int expcounter = 0;

    /// <summary>
    /// Scales with the current level: place 2 at level 4 gives 2*10*25*4 = 2000.
    /// </summary>
    int ComputeScoreEXPAmount(int Winplace)
    {
        return (4 - Winplace) * 10 * (25 * Level);
    }

    /// <summary>
    /// Place 1 gives 75, place 3 gives 25 and place 4 gives 0.
    /// </summary>
    int ComputeScorePoints(int Winplace)
    {
        return (4 - Winplace) * 25;
    }

    /// <summary>
    /// Five points per place below 4, so place 1 gives 15.
    /// </summary>
    int ComputeScorePoints_Leage(int Winplace)
    {
        return (4 - Winplace) * 5;
    }

    public void increasePlayerScore(int place)
    {
        _instance.Score += ComputeScorePoints(place);
        if (_instance.Score >= 9999999)
        {
            _instance.Score = 9999999;
        }

        CheckAndSet(5);
        // Reports the capped total after it has been stored locally.
        GameCenterManager.ReportScore(_instance.Score, "YOUR_LEADERBOARD_ID", 0L);

        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }

    public void increasePlayerScore_League(int place)
    {
        _instance.Score_League += ComputeScorePoints_Leage(place);
        if (_instance.Score_League >= 9999999)
        {
            _instance.Score_League = 9999999;
        }
        CheckAndSet(6);


        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }

    public void ReduceChestsByAmount(int amount)
    {
        // Floors at 0 chests.
        _instance.NumberOfChests -= amount;
        if (_instance.NumberOfChests < 0)
        {
            _instance.NumberOfChests = 0;
        }
        CheckAndSet(10);

        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }

    public void increaseChestsByAmount(int amount)
    {
        _instance.NumberOfChests += amount;
        if (_instance.NumberOfChests >= 9999999)
        {
            _instance.NumberOfChests = 9999999;
        }

        CheckAndSet(10);

        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }

    public void ReduceMoneyByAmount(int amount)
    {
        // Floors at 1 rather than 0, so 500 gold minus 1000 leaves 1.
        _instance.Gold -= amount;
        if (_instance.Gold <= 1)
        {
            _instance.Gold = 1;
        }
        CheckAndSet(1);

        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }


    /// <summary>
    /// Maps a field code to its key pair and current value: 1 Gold, 2 Level, 3 CurrentExp, 4
    /// GamesWon, 5 Score, 6 Score_League, 7 PlayerRank, 8 Diamond, 10 NumberOfChests, 12
    /// CountryCode, 13 GamesLost, 14 VIP_Level. Other codes write nothing.
    /// </summary>
    public void CheckAndSet(int type)
    {
        switch (type)
        {
            case 1:

                setAndType_Inner_int("Gold", guestprefs_Gold, Gold);
                break;
            case 2:

                setAndType_Inner_int("Level", guestprefs_Level, Level);
                break;

            case 3:
                setAndType_Inner_int("CurrentExp", guestprefs_CurrentExp, CurrentExp);
                break;
            case 4:
                setAndType_Inner_int("GamesWon", guestprefs_GamesWon, GamesWon);
                break;
            case 5:
                setAndType_Inner_int("Score", guestprefs_Score, Score);
                break;
            case 6:
                setAndType_Inner_int("Score_League", guestprefs_ScoreLeague, Score_League);
                break;
            case 7:
                setAndType_Inner_str("PlayerRank", guestprefs_PlayerRank, PlayerRank);
                break;
            case 8:
                setAndType_Inner_int("Diamond", guestprefs_Diamond, Diamond);
                break;
            case 9:

                break;
            case 10:
                setAndType_Inner_int("NumberOfChests", guestprefs_NumberOfChests, NumberOfChests);
                break;
            case 11:

                break;
            case 12:
                setAndType_Inner_int("CountryCode", guestprefs_CountryCode, CountryCode);
                break;
            case 13:
                setAndType_Inner_int("GamesLost", guestprefs_GamesLost, GamesLost);
                break;

            case 14:
                setAndType_Inner_int("VIPLevel", guestprefs_VIPLevel, VIP_Level);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Logged-in players write under the plain name such as "Gold" and guests under the guest key,
    /// so the two profiles on one device do not overwrite each other.
    /// </summary>
    public void setAndType_Inner_int(string user_stringvalue, string user_stringguestvalue, int value)
    {
        if (_FaceBookMain.instance.isLoggedIn())
            PlayerPrefs.SetInt(user_stringvalue, value);
        else
            PlayerPrefs.SetInt(user_stringguestvalue, value);

    }

    /// <summary>
    /// String counterpart, used only for PlayerRank.
    /// </summary>
    public void setAndType_Inner_str(string user_stringvalue, string user_stringguestvalue, string value)
    {
        if (_FaceBookMain.instance.isLoggedIn())
            PlayerPrefs.SetString(user_stringvalue, value);
        else
            PlayerPrefs.SetString(user_stringguestvalue, value);

    }

    /// <summary>
    /// For example, 5000 gold at VIP 5 adds (int)(5000 * 2.0) = 10000, then caps at maxGoldValue.
    /// </summary>
    public void increaseMoneyByAmount(int amount)
    {
        VIpChecker();

        _instance.Gold = _instance.Gold + (int)(amount * vipIncremntalValue);

        if (_instance.Gold >= maxGoldValue)
        {
            _instance.Gold = maxGoldValue;
        }
        CheckAndSet(1);

        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }

    /// <summary>
    /// Adds the amount unscaled; the VIpChecker call only refreshes the shared multiplier.
    /// </summary>
    public void increaseMoneyByAmount_Fixed(int amount)
    {
        VIpChecker();

        _instance.Gold = _instance.Gold + amount;

        if (_instance.Gold >= maxGoldValue)
        {
            _instance.Gold = maxGoldValue;
        }
        CheckAndSet(1);

        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }




    public void Reduce_DiamondByAmount(int amount)
    {
        // Floors at 0, unlike gold's floor of 1.
        _instance.Diamond -= amount;
        if (_instance.Diamond < 0)
        {
            _instance.Diamond = 0;
        }
        CheckAndSet(8);

        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }

    public void increase_DiamonByAmount(int amount)
    {
        _instance.Diamond += amount;
        // Capped at 9999999, well below maxGoldValue.
        if (_instance.Diamond >= 9999999)
        {
            _instance.Diamond = 9999999;
        }
        CheckAndSet(8);

        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }





    public void Get_friendList()
    {
        _Php_DataHandler._instance._function_GetFriendList();
    }

    public void _MainFunction_UserRegistered_OR_LoggedIn()
    {
        RegisterSystem.instance.Submit();
    }


}
