/*
 * Finds or creates Photon rooms for each online mode and starts the match once a room has enough
 * players. Room names are a mode prefix plus a random numeric key. Searches scan the cached room
 * list by prefix or by exact name, and join through lookRoom_Single (rooms with exactly one
 * player) or lookRoom (rooms with fewer than four); both skip rooms whose State property is
 * "Playing". Starting a match sends the game mode, removes ads and asks NetworkGameManager to load
 * the "Game" level, and each join schedules another start check one second later.
 */
using UnityEngine;
using System;

public class KeysHolder : MonoBehaviour
{

    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static KeysHolder instance;
    /// <summary>
    /// Random numeric suffix for new room names, drawn in Start and redrawn by GetGeneralKey when a
    /// listed room already contains it.
    /// </summary>
    public string GeneralKey;
    bool ismasterclient;
    #region ------ Room Names

   public static string roomName_OneVsOne = "OneVsOne";
   public static string roomName_League = "League";
   public static string roomName_Tables = "TableRoom";
   public static string roomName_FriendTeamUp = "FriendTeamUp";
   public static string roomName_FourPlayers = "FourPlayers";
    #endregion
    #region------- Steps
    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }


    }
    // Start is called before the first frame update
    void Start()
    {
        GenerateRoomName_Type();

    }

    // Update is called once per frame
   public void Update()
    {
        if (PhotonNetwork.inRoom) {

            // Runs every frame for as long as the player is in a room.
            NetworkGameManager.networkManager.SortPlayers();
        }
    }
    #endregion

    #region-------Realted to RoomNames
    void GenerateRoomName_Type()
    {
        // The int overload of Random.Range excludes the upper bound, so keys run from 0 to 999998
        // with no zero padding.
        GeneralKey = UnityEngine.Random.Range(0, 999999).ToString();
    }
    public string GetGeneralKey()
    {
        // The check is a substring match: key "12" counts as taken if a room "League4123" is
        // listed. On a match a new key is drawn and the check reruns recursively. When not
        // connected, the key is returned unchecked.
        if (PhotonNetwork.connected)
        {
            for (int i = 0; i < PhotonNetwork.GetRoomList().Length ; i++)
            {
                if (PhotonNetwork.GetRoomList()[i].Name.Contains(GeneralKey) )
                {
                    GenerateRoomName_Type();
                    GetGeneralKey();

                }
            }
        }

        return GeneralKey;
    }

    #endregion
    /// <summary>
    /// Offline start removes ads and loads the game through UIManager without touching Photon.
    /// </summary>
    public void StartButtonGame_OfflineMode() {

        ADSManager._ADSManager.DestroyADS();
     UIManager.uiManager.LoadGame();
     
    }
    public bool StartButtonTheGame_OneVsOne()
    {
        if (!PhotonNetwork.inRoom )
        {
            for (int i = 0; i < PhotonNetwork.GetRoomList().Length; i++)
            {
                // First pass prefers rooms whose name carries the same reward value, e.g.
                // "OneVsOne" + reward + "_", so players with equal stakes meet.
                if (PhotonNetwork.GetRoomList()[i].Name.Contains(roomName_OneVsOne +PlayerInfo.MainGold_GameFinalReward + "_") && lookRoom_Single(i))
                {
                    return true;
                }
            }
        }
        // The second pass takes a one-player OneVsOne room at any reward.
        if (!PhotonNetwork.inRoom)
        {
            for (int i = 0; i < PhotonNetwork.GetRoomList().Length; i++)
            {
                if (PhotonNetwork.GetRoomList()[i].Name.Contains(roomName_OneVsOne) && lookRoom_Single(i))
                {
                    return true;
                }
            }
        }
        if (!PhotonNetwork.inRoom)
        {

            // Room name is prefix + reward + "_" + key, matching the first-pass search above; returns
            // false even though a room is being created.
            NetworkGameManager.networkManager.CreateRoom(roomName_OneVsOne + PlayerInfo.MainGold_GameFinalReward + "_" + instance.GetGeneralKey(),string.Empty);
            
        }

        return false;
    }
    /// <summary>
    /// Invoke finds the method by its name, so renaming StartTheGameUponFull silently drops this
    /// delayed check.
    /// </summary>
    public void OnJoinedRoom() {

        Invoke("StartTheGameUponFull", 1f);
    }
    #region ----------Table Features
    public void CreasteRoom_Table() {

        // The league flag is cleared before creating, so the table match is not marked as league.
        Config.config.isLeague = false;

        if (!PhotonNetwork.inRoom) {

            NetworkGameManager.networkManager.CreateRoom(roomName_Tables + instance.GetGeneralKey(), string.Empty);

        }

    }
  

    /// <summary>
    /// Needs an exact name match. If the player is already in a room or no matching room is
    /// joinable, the not-found popup is shown and false is returned.
    /// </summary>
    public bool JoinRoom_Table(string roomName)
    {
        Config.config.isLeague = false;

        if (!PhotonNetwork.inRoom)
        {
            for (int i = 0; i < PhotonNetwork.GetRoomList().Length; i++)
            {
                if (PhotonNetwork.GetRoomList()[i].name == roomName && lookRoom(i, 4))
                {
                    return true;
                }
            }
        }
        Popup._popup.ShowPop_message(LanguageManager.Translate("_game_ui_failedtofindroom"), 2f);
        return false;
    }

    #endregion
    #region ------ 2v2

    public void CreasteRoom_2friends() {

        Config.config.isLeague = false;

        if (!PhotonNetwork.inRoom)
        {

            NetworkGameManager.networkManager.CreateRoom(roomName_FriendTeamUp + instance.GetGeneralKey(), string.Empty);

        }

    }
    /// <summary>
    /// Starts only with exactly two players in the room.
    /// </summary>
    public void Play_2Friends()
    {
        if (PhotonNetwork.room.playerCount == 2)
        {
            NetworkGameManager.networkManager.SendGameModeFreeOrTeame();

            ADSManager._ADSManager.DestroyADS();

            NetworkGameManager.networkManager.SendLoadLevel("Game");
        }
    }

    /// <summary>
    /// Same exact-name search as the table join, but only rooms with a single player qualify.
    /// </summary>
    public bool JoinRoom_2Friends(string roomName)
    {
        Config.config.isLeague = false;

        if (!PhotonNetwork.inRoom)
        {
          
                for (int i = 0; i < PhotonNetwork.GetRoomList().Length; i++)
                {
                    if (PhotonNetwork.GetRoomList()[i].Name == roomName && lookRoom_Single(i))
                    {
                        return true;

                    }
                }
            
        }

       FailedToJoinRoom();
        return false;
    }
    #endregion
    #region------ Online 4 Players

   /// <summary>
   /// Joins the first listed FourPlayers room that lookRoom accepts; returns false when already in
   /// a room or when none fits.
   /// </summary>
   public bool SearchForMatchFourPlayers() {

        if (!PhotonNetwork.inRoom)
        {
            for (int i = 0; i < PhotonNetwork.GetRoomList().Length; i++)
            {
                if (PhotonNetwork.GetRoomList()[i].name.Contains(roomName_FourPlayers) && lookRoom(i, 4))
                {
                    return true;
                }

            }
        }

        return false; 

   }
    /// <summary>
    /// Only rooms with exactly one player that are not "Playing" are joined; returns true once the
    /// join is requested.
    /// </summary>
    public bool lookRoom_Single(int i) {

        if (PhotonNetwork.GetRoomList()[i].PlayerCount == 1) { 
        if ((string)PhotonNetwork.GetRoomList()[i].CustomProperties[RoomKeys.State.ToString()] != "Playing")
        {
            NetworkGameManager.networkManager.JoinRoom(PhotonNetwork.GetRoomList()[i].Name);
            return true;
        }
      }
        return false;
    }
   /// <summary>
   /// Joins rooms with fewer than four players that are not "Playing". If the listed count then
   /// equals maxthenPlay, the match start is tried at once.
   /// </summary>
   bool lookRoom(int i , int maxthenPlay) {

        if (PhotonNetwork.GetRoomList()[i].PlayerCount < 4 )
        {
            if ((string)PhotonNetwork.GetRoomList()[i].CustomProperties[RoomKeys.State.ToString()] != "Playing")
            {
                NetworkGameManager.networkManager.JoinRoom(PhotonNetwork.GetRoomList()[i].name);
                if (PhotonNetwork.GetRoomList()[i].PlayerCount == maxthenPlay )
                {
                    StartOnlineGame_PlayersLessOrEqualFour();

                }
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Creates a new FourPlayers room only when no listed one was joinable and the player is not in
    /// a room.
    /// </summary>
    public  void StartOnlineGameThird_LookForFourPlayers() {
        /////Create room if not Exist
        if (!SearchForMatchFourPlayers())
        {
            if (!PhotonNetwork.inRoom)
            {
               
                    NetworkGameManager.networkManager.CreateRoom(roomName_FourPlayers + instance.GetGeneralKey(), string.Empty);
                
            }
        }


    }

    // The start check after joining: the match starts once the room is full. Every room allows four
    // players, but a league match is one against one, so a league room is full with two.
    public void StartTheGameUponFull() {
        if (PhotonNetwork.inRoom && PhotonNetwork.room.playerCount == (PhotonNetwork.room.name.Contains(roomName_League) ? 2 : PhotonNetwork.room.maxPlayers))
        {
            StartOnlineGame_PlayersLessOrEqualFour();
        }
    }

    /// <summary>
    /// Requires two to four players; with a single player nothing is sent.
    /// </summary>
    public void StartOnlineGame_PlayersLessOrEqualFour() {

        if (PhotonNetwork.room.playerCount >1 && PhotonNetwork.room.playerCount <= 4)
        {
            NetworkGameManager.networkManager.SendGameModeFreeOrTeame();

            ADSManager._ADSManager.DestroyADS();

            NetworkGameManager.networkManager.SendLoadLevel("Game");
        }

     }
    public void FailedToJoinRoom() {
        Popup._popup.ShowPop_message(LanguageManager.Translate("_game_ui_failedtofindroom"), 2f);
    }

    #endregion

    #region------------ League

    /// <summary>
    /// Joins the first joinable one-player League room, otherwise creates one. Returns true
    /// whenever the player was not in a room, and false only when already in one.
    /// </summary>
    public bool StartGame_Online_5() {

        if (!PhotonNetwork.inRoom)
        {
            for (int i = 0; i < PhotonNetwork.GetRoomList().Length; i++)
            {
                if (PhotonNetwork.GetRoomList()[i].Name.Contains(roomName_League)  && lookRoom_Single(i) )
                {
                   return true;
                }
            }
            NetworkGameManager.networkManager.CreateRoom(roomName_League + instance.GetGeneralKey(), string.Empty);
            return true;


        }
        return false;
    }
    #endregion
}
