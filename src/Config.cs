/*
 * Defines the enums for game modes, special rules, markets and player layouts, plus a persistent
 * Config component that holds the session's match settings. Awake publishes the static reference,
 * keeps the object across scene loads, resets match settings to online free-for-all classic, and
 * stops the screen from sleeping. Start fills in missing cosmetic selections in PlayerPrefs,
 * restores the chat toggle and schedules loading scene index 1. Outside the "Game" scene, Update
 * copies the full user name into the Photon player identity fields every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum GameType
{
    FreeToAll,
    oneVsone,
    oneVstwo,
    twoVstwo,
    team1,
    team2,
    special,
    Team
}

public enum SpecialGameType
{
    Classic,
    goal100,
    shortTgbib,
    tgbib180,
    timed60,
    timed120,
    RandomBox
}

public enum MarketType
{
    Graathem,
    Giddam,
    Gathemny
}

public enum NumberOfPlayers
{
    One,
    Two,
    Three,
    Four,
    OneVsOneVsOne,
    OneVsOneVsThree,
    OneVsOneVsOneVsOne,
    OneVsOneVsTwo,
    OneVsThree,
    OneVsTwo,
    TwoVsOne,
    ThreeVsOne,
    TwoVsTwo,
    TwoVsOneVsOne,
    OneVsOne,
}

public enum DefaultPlayerNames
{
    player1,
    player2,
    player3,
    player4
}

public class Config : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can only read it after this component has woken.
    /// </summary>
    public static Config config;
    public GameMode gameMode;
    public GameType gameType;
    public SpecialGameType _SpecialGameType;
    public bool isPlayer1AI;
    public bool isPlayer2AI;
    public bool isPlayer3AI;
    public bool isPlayer4AI;
    public string GameVersion = "320";
    public string SearchVersionValue_default = "1.2.0";
    public string SearchVersionValue = "1.2.0";
    public bool isLeague = false;


    public static string urlDataStorage = "http://data-storage.example/";
    public static string gameKeyDataStorage = "<GAME_KEY_PLACEHOLDER>";
    public static string authenticationDataStorage = "<AUTHENTICATION_PLACEHOLDER>";


    public bool gameWasLoaded = false;

    public NumberOfPlayers _NumberOfPlayers = NumberOfPlayers.OneVsOneVsOneVsOne;

    public string playernameholder_1 = "ai";
    public string playernameholder_2 = "ai";
    public string playernameholder_3 = "ai";
    public string playernameholder_4 = "ai";

    public bool _ChatActive = true;

    public void Awake()
    {
        Application.runInBackground = true;
        // Replaces the field initializer OneVsOneVsOneVsOne, so each session starts with One.
        _NumberOfPlayers = NumberOfPlayers.One;
        DontDestroyOnLoad(gameObject);
        config = this;
        gameMode = GameMode.Online;
        gameType = GameType.FreeToAll;
        isLeague = false;
        _SpecialGameType = SpecialGameType.Classic;
        // Only seeds a display language when none is chosen yet, so a language already set is kept;
        // it is not saved, so the first-launch chooser still asks.
        if (LanguageManager.currentLang == string.Empty)
        {
            LanguageManager.currentLang = "AR";
        }
      
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    // Use this for initialization
    void Start()
    {

        // Each key is written only when it is absent, so a stored selection survives relaunches
        // and only a first launch gets 1.
        if (!PlayerPrefs.HasKey("Selected_Token"))
        {
            PlayerPrefs.SetInt("Selected_Token", 1);


        }
        if (!PlayerPrefs.HasKey("Selected_Logo"))
        {
            PlayerPrefs.SetInt("Selected_Logo", 1);

        }
        if (!PlayerPrefs.HasKey("Selected_Avatar"))
        {
            PlayerPrefs.SetInt("Selected_Avatar", 1);
        }

        // LoadGame runs 0.1 seconds later, so the chat setting below is restored before the scene
        // changes.
        Invoke("LoadGame", 0.1f);
        if (PlayerPrefs.HasKey("ChatActive")) 
        {

            Debug.Log("Chaaaat " + PlayerPrefs.GetString("ChatActive"));
            // ToLower makes "True" or "TRUE" count as on, and any other stored text turns chat
            // off. Without the key, the field keeps its initial true.
            if (PlayerPrefs.GetString("ChatActive").ToLower() == "true")
            {
                _ChatActive = true;
            }
            else
            {
                _ChatActive = false;
            }

        }

    }

    // Update is called once per frame
    void Update()
    {
        // Repeating this every frame picks up name changes without extra calls. It needs
        // PlayerInfo._instance to exist in these scenes.
        if (SceneManagerHelper.ActiveSceneName != "Game")
        {
            PhotonNetwork.player.NickName = PlayerInfo._instance.getFULLUserName();
            PhotonNetwork.player.name = PlayerInfo._instance.getFULLUserName();
            PhotonNetwork.player.userId = PlayerInfo._instance.getFULLUserName();
            PhotonNetwork.playerName = PlayerInfo._instance.getFULLUserName();
            PhotonNetwork.player.UserId = PlayerInfo._instance.getFULLUserName();
        }
    }

    void LoadGame()
    {

        // Build index 1 is the level that OnLevelWasLoaded watches for resetting the name holders.
        Application.LoadLevel(1);

    }

    public void _ChatStatues()
    {
      
        // The flag is flipped first and then saved as the lowercase text that Start parses.
        _ChatActive = !_ChatActive;
        if (_ChatActive)
        {
            PlayerPrefs.SetString("ChatActive", "true");
        }
        else
        {
            PlayerPrefs.SetString("ChatActive", "false");
        }

    }

    void OnLevelWasLoaded(int level)
    {
        // Only a return to scene 1 clears the four holders back to "ai".
        if (level == 1)
        {
            playernameholder_1 = "ai";
            playernameholder_2 = "ai";
            playernameholder_3 = "ai";
            playernameholder_4 = "ai";

        }
    }
}
