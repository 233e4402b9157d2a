/*
 * Runs Photon networking for a multiplayer dice-and-token board game as one object that persists
 * across scenes. It connects, creates and joins rooms, and answers Photon callbacks by switching
 * UI pages. It relays game events between clients through RPCs on a single scene PhotonView. Each
 * Send method checks the connection or online mode, then calls RPC with a method name that must
 * match a [PunRPC] method here; the receiver writes into GameManager, Config, PlayerInfo or UI
 * singletons. Many receivers ignore calls from their own actor, and several compare the sender's
 * Time.time stamp against oldDiceRoll. Awake must run before any Send, because it sets the static
 * instance and ScenePhotonView.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using ExitGames.Client.Photon;
using UnityEngine.UI;

public class NetworkGameManager : MonoBehaviour
{
	/// <summary>
	/// Static instance assigned in Awake; other scripts and some receivers here reach the manager
	/// through it.
	/// </summary>
	public static NetworkGameManager networkManager;
	public Text debug;
	/// <summary>
	/// Set by OnFailedToConnectToPhoton and consumed once by Update, which clears it and returns to
	/// the main menu.
	/// </summary>
	private bool connectFailed = false;

	private string errorDialog;
	/// <summary>
	/// The private setter stamps timeToClearDialog four seconds ahead for any non-empty message,
	/// e.g. set at Time.time 10 gives 14; assigning null or empty leaves the previous stamp
	/// unchanged.
	/// </summary>
	public string ErrorDialog
	{
		get
		{
			return this.errorDialog;
		}
		private set
		{
			this.errorDialog = value;
			if (!string.IsNullOrEmpty(value))
			{ 
				this.timeToClearDialog = Time.time + 4.0f;
			}
		}
	}
	private double timeToClearDialog;
	/// <summary>
	/// Every RPC in this class goes through this one view. Because the object survives scene loads,
	/// the same view serves both the menu and the game scene.
	/// </summary>
	public static PhotonView ScenePhotonView;
	/// <summary>
	/// Seats ordered by ascending actor ID, built by SortPlayers. It is empty until a room is
	/// joined and is emptied again by RestPlayer on leaving.
	/// </summary>
	public PhotonPlayer[] players;
	private _InRoomManager roomManager;
	/// <summary>
	/// Timestamp that GetInitiateTurn compares against the incoming UDID.
	/// </summary>
	float oldToken;
	/// <summary>
	/// Last sender timestamp (the sender's Time.time at send) that GetDiceRoll or GetDiceRollValues
	/// accepted; a repeat of the same value is skipped. Several other receivers compare against it
	/// without updating it.
	/// </summary>
	float oldDiceRoll;
	TeamIdentfier _temIdentifier;
	public void Awake(){
		// Keeps this object, its PhotonView and its Photon callbacks alive when
		// Application.LoadLevel switches scenes.
		DontDestroyOnLoad (gameObject);
		// Clients follow the master client's scene loads.
		PhotonNetwork.automaticallySyncScene=true;
		// After connecting, the client enters the lobby so the room list and lobby properties are
		// available.
		PhotonNetwork.autoJoinLobby=true;
		networkManager = this;
		ScenePhotonView = GetComponent<PhotonView>();
		players = new PhotonPlayer[0];
		// Can be null when no _InRoomManager exists in the current scene; GetTeamImagesStatue
		// looks it up again when needed.
		roomManager = FindObjectOfType<_InRoomManager> ();
	}

	public void RestPlayer()
	{
		players = new PhotonPlayer[0];
	}

	public void Update(){

		// Navigation happens only once the client is disconnected and a connect failure has been
		// flagged, so an ordinary disconnect is left to OnDisconnectedFromPhoton.
		if (!PhotonNetwork.connected)
		{
			if (this.connectFailed)
			{
				this.connectFailed = false;
				UIManager.uiManager.GoMainMenu();
			}
		}
	}
	/// <summary>
	/// Photon callback when the master client leaves; the UI re-checks the room state for the new
	/// master.
	/// </summary>
	public void OnMasterClientSwitched (PhotonPlayer player){
		UIManager.uiManager.CheckInRoom ();
	}

	public void Connect()
	{
		// Connects only from the fresh PeerCreated state, so calling Connect again while
		// connecting or connected does not start a second connection. UserId is set to the same
		// full user name as the player name. The version value from Config keeps clients with
		// different values apart.
		if (PhotonNetwork.connectionStateDetailed == ClientState.PeerCreated) {
			PhotonNetwork.playerName = PlayerInfo._instance.getFULLUserName ();
			PhotonNetwork.AuthValues = new AuthenticationValues { UserId =PhotonNetwork.playerName};
			PhotonNetwork.ConnectUsingSettings(Config.config.SearchVersionValue);	
		}
		// Still fills the player name when a connection already exists and the branch above was
		// skipped.
		if (string.IsNullOrEmpty(PhotonNetwork.playerName))
			PhotonNetwork.playerName = PlayerInfo._instance.getFULLUserName ();
	}

	public void disconnectphoton()
	{
		PhotonNetwork.Disconnect ();
	}

	/// <summary>
	/// What a room lists for its password: a salted hash (the room's name is the salt), so a client in the
	/// lobby can check a typed password without the password being published.
	/// </summary>
	public static string PasswordHash(string room, string password)
	{
		return System.Convert.ToBase64String(System.Security.Cryptography.Rfc2898DeriveBytes.Pbkdf2(password, System.Text.Encoding.UTF8.GetBytes(room), 10000, System.Security.Cryptography.HashAlgorithmName.SHA256, 32));
	}

	public void CreateRoom(string name, string password)
	{
		ExitGames.Client.Photon.Hashtable roomProperties = new ExitGames.Client.Photon.Hashtable();
		// An empty entry or the literal "Password" both store an empty string, which lobby clients
		// read as a room without a password. Any other text is stored only as its salted hash.
		if (password.Length > 0 && password != "Password")
			roomProperties.Add(RoomKeys.Password.ToString(), PasswordHash(name, password));
		else
			roomProperties.Add(RoomKeys.Password.ToString(), string.Empty);

		// GameMode starts as true; SetGameModeNetwork later overwrites it with the free-for-all
		// choice.
		roomProperties.Add (RoomKeys.GameMode.ToString (), true);
		roomProperties.Add (RoomKeys.State.ToString (), "Waiting");

		// This key is not in the lobby list below, so it is visible only to players inside the
		// room.
		roomProperties.Add ("AllowedToLookForThisRoom", "False");

		roomProperties.Add ("BoardSize", "True");
		// SpecialGameType is stored as the text "True" for Classic and "False" for any other type,
		// not as a bool. SendSpecialGameType writes the same encoding.
		if (Config.config._SpecialGameType == SpecialGameType.Classic) {
			roomProperties.Add ("SpecialGameType", "True");
		} else {
			roomProperties.Add ("SpecialGameType", "False");
		}

		// Only the keys in customRoomPropertiesForLobby appear in the lobby room list. Game rooms
		// hold at most 4 players and are created visible and open.
		PhotonNetwork.CreateRoom(name, new RoomOptions() { maxPlayers = 4, isVisible = true, isOpen = true,
			customRoomProperties = roomProperties,
			customRoomPropertiesForLobby = new string[]{ RoomKeys.Password.ToString (),RoomKeys.State.ToString(),RoomKeys.GameMode.ToString() ,"BoardSize","SpecialGameType"}

		}, null);
	}

	/// <summary>
	/// Builds the same properties as CreateRoom, except that AllowedToLookForThisRoom is left out,
	/// and allows up to 20 players.
	/// </summary>
	public void CreateChatRoom(string name, string password)
	{
		ExitGames.Client.Photon.Hashtable roomProperties = new ExitGames.Client.Photon.Hashtable();
		if (password.Length > 0 && password != "Password")
			roomProperties.Add(RoomKeys.Password.ToString(), PasswordHash(name, password));
		else
			roomProperties.Add(RoomKeys.Password.ToString(), string.Empty);

		roomProperties.Add (RoomKeys.GameMode.ToString (), true);
		roomProperties.Add (RoomKeys.State.ToString (), "Waiting");

		roomProperties.Add ("BoardSize", "True");
		if (Config.config._SpecialGameType == SpecialGameType.Classic) {
			roomProperties.Add ("SpecialGameType", "True");
		} else {
			roomProperties.Add ("SpecialGameType", "False");
		}

		PhotonNetwork.CreateRoom(name, new RoomOptions() { maxPlayers = 20, isVisible = true, isOpen = true,
			customRoomProperties = roomProperties,
			customRoomPropertiesForLobby = new string[]{ RoomKeys.Password.ToString (),RoomKeys.State.ToString(),RoomKeys.GameMode.ToString(),"BoardSize","SpecialGameType"}

		}, null);
	}

	/// <summary>
	/// PhotonNetwork.JoinRoom only requests the join. The player properties are set now and set
	/// again in OnJoinedRoom once the join succeeds.
	/// </summary>
	public void JoinRoom(string name)
	{
		PhotonNetwork.JoinRoom (name);
		SetPlayerPropertier ();
	}
	/// <summary>
	/// Moves the UI to the chat room page before the join is confirmed; if the join fails,
	/// OnPhotonJoinRoomFailed sends it back to the rooms page.
	/// </summary>
	public void JoinChatRoom(string name)
	{
		PhotonNetwork.JoinRoom (name);
		UIManager.uiManager.GoInChatRoomRoom();
		SetPlayerPropertier ();
	}

	/// <summary>
	/// Moves the UI to the room page and hides the friend list right after requesting the join. A
	/// failed join is handled by OnPhotonJoinRoomFailed.
	/// </summary>
	public void JoinRoom__friendlist(string name,PUNFriendList.FriendListGUI list)
	{
		PhotonNetwork.JoinRoom (name);
		UIManager.uiManager.GoInRoom();
		SetPlayerPropertier ();
		list.________HideList();
	}

	public void LeaveRoom()
	{
		PhotonNetwork.LeaveRoom (true);
	}

	/// <summary>
	/// Empties the seat array so that SortPlayers rebuilds it in the next room; SortPlayers
	/// rebuilds only when the counts differ.
	/// </summary>
	public void OnLeftRoom()
	{
		UIManager.uiManager.GoRoomsPage ();
		RestPlayer ();
	}

	/// <summary>
	/// Publishes this player's avatar, token, logo and ID first, then computes seats and publishes
	/// this client's seat number.
	/// </summary>
	public void OnJoinedRoom()
	{
		UIManager.uiManager.CheckInRoom ();
        SetPlayerPropertier();
		networkManager.SortPlayers ();
	}

	public void OnPhotonCreateRoomFailed()
	{
		ErrorDialog = "Error: Can't create room (room name maybe already used).";
		Debug.Log("OnPhotonCreateRoomFailed got called. This can happen if the room exists (even if not visible). Try another room name.");
		UIManager.uiManager.GoRoomsPage();
	}

	/// <summary>
	/// The second element of cause is appended to the message shown to the user.
	/// </summary>
	public void OnPhotonJoinRoomFailed(object[] cause)
	{
		ErrorDialog = "Error: Can't join room (full or unknown room name). " + cause[1];
		Debug.Log("OnPhotonJoinRoomFailed got called. This can happen if the room is not existing or full or closed.");
		UIManager.uiManager.GoRoomsPage();
	}

	public void OnPhotonRandomJoinFailed()
	{
		ErrorDialog = "Error: Can't join random room (none found).";
		Debug.Log("OnPhotonRandomJoinFailed got called. Happens if no room is available (or all full or invisible or closed). JoinrRandom filter-options can limit available rooms.");
		UIManager.uiManager.GoRoomsPage();
	}

	public void OnCreatedRoom()
	{
		Popup._popup.Disable();
	}

	/// <summary>
	/// Inside the "Game" scene the whole MainMenu scene is reloaded; in any other scene only the UI
	/// page switches.
	/// </summary>
	public void OnDisconnectedFromPhoton()
	{
		if (Application.loadedLevelName == "Game")
			Application.LoadLevel ("MainMenu");
		else
			UIManager.uiManager.GoMainMenu();
	}

	/// <summary>
	/// Only raises the flag here; Update performs the navigation on a later frame while the client
	/// is disconnected.
	/// </summary>
	public void OnFailedToConnectToPhoton(object parameters)
	{
		this.connectFailed = true;
		Debug.Log("OnFailedToConnectToPhoton. StatusCode: " + parameters + " ServerAddress: " + PhotonNetwork.ServerAddress);
	}

	/// <summary>
	/// PhotonTargets.All includes the sender, so the sender's own message reaches its chat through
	/// the same receiver.
	/// </summary>
	public void SendChatMessageInRoom(string message,bool arabic,bool title)
	{
		if(PhotonNetwork.connected)
			ScenePhotonView.RPC("ReceiveChatMessageInRoom",PhotonTargets.All,message,arabic,title);
	}
	[PunRPC]
	public void ReceiveChatMessageInRoom(string message,bool arabic,bool title)
	{
		// The message is routed by the loaded scene. Only the game-scene handler receives the
		// arabic and title flags.
		if (Application.loadedLevelName == "Game")
			GameManager._gameManager.GetChatInRoomMessage (message,arabic,title);
		else
			UIManager.uiManager.GetChatInRoomMessage(message);
	}

	/// <summary>
	/// OthersBuffered lets players who join later replay the change. The receiver uses i directly
	/// as an index into GameManager.players.
	/// </summary>
	public void SendChangePlayerTypeToNet(int i)
	{
		if(PhotonNetwork.connected)
			ScenePhotonView.RPC("ChangePlayerTypeToNet",PhotonTargets.OthersBuffered,i);
	}

	[PunRPC]
	public void ChangePlayerTypeToNet(int i)
	{
		GameManager._gameManager.players[i]._playerType=PlayerType.Net;
	}

	/// <summary>
	/// PhotonNetwork.playerList holds only the players in the current room, so the message goes to
	/// every member whose NickName equals friendname, and to no one if none match.
	/// </summary>
	public void SendMailToFriend(string friendname,string message)
	{
		if (PhotonNetwork.connected) {
			for (int i = 0; i < PhotonNetwork.playerList.Length; i++) {
				if (PhotonNetwork.playerList [i].NickName == friendname) {
					ScenePhotonView.RPC ("RecieveMessageToOnlinePlayers", PhotonNetwork.playerList [i],message);
				}
			}
		}
	}
	[PunRPC]
	public void RecieveMessageToOnlinePlayers(string message)
	{
		MessagesHandler.instance.GetChatInRoomMessage_Chat (message);
	}

	public void SendChatMessageInRoom_Chat(string message)
	{
		if(PhotonNetwork.connected)
			ScenePhotonView.RPC("ReceiveChatMessageInRoomChat",PhotonTargets.All,message);
	}

	[PunRPC]
	public void ReceiveChatMessageInRoomChat(string message)
	{
		UIManager.uiManager.GetChatInRoomMessage_Chat(message);
	}

	/// <summary>
	/// Refreshes the local names, tells every client including this one to load the level, then
	/// marks the room "Playing". Because State is a lobby property, the room list shows the room as
	/// in play.
	/// </summary>
	public void SendLoadLevel(string level)
	{
	    PhotonNetwork.player.NickName= PlayerInfo._instance.getFULLUserName();
        PhotonNetwork.playerName = PlayerInfo._instance.getFULLUserName();
        ScenePhotonView.RPC ("ReceiveLoadLevel", PhotonTargets.All, level);


		ExitGames.Client.Photon.Hashtable state = new ExitGames.Client.Photon.Hashtable ();
		state.Add (RoomKeys.State.ToString (), "Playing");
		PhotonNetwork.room.SetCustomProperties (state);
	}

	/// <summary>
	/// Overwrites the GameMode room property set at creation.
	/// </summary>
	public void SetGameModeNetwork(bool freeForAll)
	{
		ExitGames.Client.Photon.Hashtable gameMode = new ExitGames.Client.Photon.Hashtable ();
		gameMode.Add (RoomKeys.GameMode.ToString (), freeForAll);
		PhotonNetwork.room.SetCustomProperties (gameMode);

	}

	/// <summary>
	/// SortPlayers runs before the load, so each client publishes its seat number before the new
	/// scene starts.
	/// </summary>
	[PunRPC]
	public void ReceiveLoadLevel(string level)
	{
        PhotonNetwork.player.name = PlayerInfo._instance.getFULLUserName();
        PhotonNetwork.playerName = PlayerInfo._instance.getFULLUserName();
        ADSManager._ADSManager.DestroyADS ();
		networkManager.SortPlayers ();
		if (level == "Game")
			ADSManager._ADSManager.DestroyADS ();
		Application.LoadLevel(level);
	}

	public void SetNumberOfPlayersNetwork(int numberOfPlayers)
	{
		if(PhotonNetwork.connected)
			ScenePhotonView.RPC("GetNumberOfPlayersNetwork",PhotonTargets.All,numberOfPlayers);
	}

	[PunRPC]
	public void GetNumberOfPlayersNetwork(int numberOfPlayers)
	{
		UIManager.uiManager.SetNumberOfPlayers (numberOfPlayers);
	}
	/// <summary>
	/// Broadcast to all other clients; each receiver acts only if its own actor ID equals targetID.
	/// </summary>
	public void RequestFriendship (string name ,int targetID,int requesterID ){
		if(Config.config.gameMode==GameMode.Online){
			ScenePhotonView.RPC ("PopRequest", PhotonTargets.Others,name,targetID,requesterID);
		}
	}
	[PunRPC]
	public void PopRequest (string name ,int targetID,int requesterID ){
		if (PhotonNetwork.player.ID == targetID) {
			AddFriendsCustom._fRequest.Requester(name ,targetID,requesterID);

		}
	}

	/// <summary>
	/// targetID is a 1-based seat: a value of 2 marks players[1] on each receiver.
	/// </summary>
	public void _SendSpecialBoxForcedDice (int targetID){
		if(Config.config.gameMode==GameMode.Online){
			ScenePhotonView.RPC ("_GetSpecialBoxForcedDice", PhotonTargets.Others,targetID);
		}
	}
	[PunRPC]
	public void _GetSpecialBoxForcedDice (int targetID){
		GameManager._gameManager.players [targetID -1].markedbyspecialbox=true;
	}
	/// <summary>
	/// Same pattern as RequestFriendship: broadcast to others, acted on only by the client whose
	/// actor ID is targetID.
	/// </summary>
	public void _Accept (string name ,int targetID ){
		if(Config.config.gameMode==GameMode.Online){
			ScenePhotonView.RPC ("ExcuteAccept", PhotonTargets.Others,name,targetID);
		}
	}
	[PunRPC]
	public void ExcuteAccept (string name ,int targetID ){
		if (PhotonNetwork.player.ID == targetID) {
			AddFriendsCustom._fRequest.ExcuteAccept(name ,targetID );
		}
	}
	/// <summary>
	/// AllBuffered, so clients that join later also replay the reset.
	/// </summary>
	public void netResetTokPos(string name )
	{
				if(PhotonNetwork.connected)
			ScenePhotonView.RPC("ResetTokPos",PhotonTargets.AllBuffered,name);
	}
	[PunRPC]
		public void ResetTokPos(string name )
		{
				// Tokens are located by GameObject name, so each token name must be unique and
				// identical on every client.
				Token token = GameObject.Find (name).GetComponent<Token> ();
				token.RestToken ();
		}

	/// <summary>
	/// Sends a full snapshot of a token: position, flags and the three point counters as shorts. It
	/// is buffered, so late joiners replay the snapshots in send order.
	/// </summary>
	public void SendTokenDetails(string name,Vector3 pos,bool isFree,bool isFinish,bool isAttack,short endPoint,short currntPoint,short crrentMovement)
	{
		if(PhotonNetwork.connected)
			ScenePhotonView.RPC("GetTokenDetails",PhotonTargets.AllBuffered,name,pos,isFree,isFinish,isAttack,endPoint,currntPoint,crrentMovement);
	}

	[PunRPC]
	public void GetTokenDetails(string name,Vector3 pos,bool isFree,bool isFinish,bool isAttack,short endPoint,short currntPoint,short crrentMovement)
	{
		Token token = GameObject.Find(name).GetComponent<Token>();
		token.transform.position=pos;

		token.isFree = isFree;
		token.isFinish = isFinish;
		token.isAttack = isAttack;
		token.totalEndPoint = endPoint;
		token.currentPoint = currntPoint;
		token.CurrentPosition =crrentMovement;
	}

	/// <summary>
	/// In online mode the RPC reaches every client including this one. When connected but not in
	/// online mode, the same -1 is written locally. A diceTurn of 1 to 3 picks the die; -1 marks
	/// that die's value as used.
	/// </summary>
	public void SendDiceWasPlayeD(int diceTurn)
	{
		if (PhotonNetwork.connected) {
			if (Config.config.gameMode == GameMode.Online) {
				ScenePhotonView.RPC ("GetDiceWasPlayeD", PhotonTargets.AllBuffered, diceTurn);
			} else {
				if (diceTurn == 1)
					GameManager._gameManager.dice.DiceValue_1 = -1;
				if (diceTurn == 2)
					GameManager._gameManager.dice.DiceValue_2 = -1;
				if (diceTurn == 3)
					GameManager._gameManager.dice.DiceValue_3 = -1;
			}
		}
	}
	[PunRPC]
	public void GetDiceWasPlayeD(int diceTurn)
	{
		if (diceTurn == 1)
			GameManager._gameManager.dice.DiceValue_1 = -1;
		if (diceTurn == 2)
			GameManager._gameManager.dice.DiceValue_2 = -1;
		if (diceTurn == 3)
			GameManager._gameManager.dice.DiceValue_3 = -1;
	}

	/// <summary>
	/// Sends nothing while profilePic is null.
	/// </summary>
	public void SendTexture_ProfilePic(int photonID)
	{
		if (PhotonNetwork.connected) {
			if(_FaceBookMain.instance.profilePic!=null)
				ScenePhotonView.RPC ("GetTexture_ProfilePic", PhotonTargets.AllBuffered, _FaceBookMain.instance.ReturnThepic (),photonID);
		}
	}
	[PunRPC]
	public void GetTexture_ProfilePic(Texture2D texture,int photonID)
	{
		// photonID 1 to 4 chooses which player texture slot to fill; any other value is ignored.
		if (photonID == 1)
			PlayerInfo._instance.tP1 = texture;
		else if (photonID == 2)
			PlayerInfo._instance.tP2 = texture;
		else if (photonID == 3)
			PlayerInfo._instance.tP3 = texture;
		else if (photonID == 4)
			PlayerInfo._instance.tP4 = texture;
	}

	/// <summary>
	/// AllBuffered: every client, including the sender, passes hasPlayed to
	/// GameManager.Reset___Auto.
	/// </summary>
	public void SendResetAutoPlayValues(bool hasPlayed)
	{
		if (PhotonNetwork.connected) {
			ScenePhotonView.RPC ("GetResetAutoPlayValues", PhotonTargets.AllBuffered, hasPlayed);
		}
	}
	[PunRPC]
	public void GetResetAutoPlayValues(bool hasPlayed)
	{
		GameManager._gameManager.Reset___Auto (hasPlayed);
	}

	/// <summary>
	/// Requests a step-by-step move on every client, passing true to MoveTheToken; the _ToEnd
	/// variant below passes false.
	/// </summary>
	public void SendTokenMovmentStepbyStep(string name, int dicenumber)
	{
		if(PhotonNetwork.connected)
			ScenePhotonView.RPC("MoveTokenStepByStep", PhotonTargets.AllBuffered,name,dicenumber);
	}

	[PunRPC]
	public void MoveTokenStepByStep(string name,int dicenumber)
	{
		Token token = GameObject.Find(name).GetComponent<Token>();
		TokensMovmentOrgnizer.instance.MoveTheToken (token,true,dicenumber);
	}

	public void SendTokenMovmentStepbyStep_ToEnd(string name, int dicenumber)
	{
		if(PhotonNetwork.connected)
			ScenePhotonView.RPC("MoveTokenStepBySte_ToEnd", PhotonTargets.AllBuffered,name,dicenumber);
	}

	[PunRPC]
	public void MoveTokenStepBySte_ToEnd(string name,int dicenumber)
	{
		Token token = GameObject.Find(name).GetComponent<Token>();
		TokensMovmentOrgnizer.instance.MoveTheToken (token,false,dicenumber);
	}

	/// <summary>
	/// UDID is the sender's Time.time. Together with the sender's actor ID it lets receivers skip
	/// their own call and repeated deliveries. TripleSix, AllowedToPlay, wastossed and
	/// hasPlayedThisTurn are read from the sender's GameManager at send time.
	/// </summary>
	public void SendDiceRoll(int playerTurn,int dice1,bool double6,int diceValue_1,int diceValue_2,int diceValue_3,int counter)
	{
		float UDID = Time.time;
		if (PhotonNetwork.connected) {
			ScenePhotonView.RPC ("GetDiceRoll", PhotonTargets.Others, PhotonNetwork.player.ID, playerTurn, dice1, double6,GameManager._gameManager.TripleSix, diceValue_1, diceValue_2, diceValue_3, counter,GameManager._gameManager.dice.AllowedToPlay,GameManager._gameManager.dice.wastossed,GameManager._gameManager.hasPlayedThisTurn,UDID);
		}
	}
	[PunRPC]
	public void GetDiceRoll(int actorID,int playerTurn,int dice1,bool double6,bool Triple6,int diceValue_1,int diceValue_2,int diceValue_3,int counter,bool AllowedToPlay,bool wastossed,bool hasPlayedThisTurn,float UDID)
	{
		if (PhotonNetwork.player.ID != actorID) {
			// Float equality on the sender's timestamp: a second RPC stamped in the same frame,
			// whether from this method or GetDiceRollValues, is treated as a duplicate.
			if (oldDiceRoll != UDID) {
				oldDiceRoll = UDID;
				GameManager._gameManager.dice.AllowedToPlay = AllowedToPlay;
				GameManager._gameManager.dice.wastossed = wastossed;
				GameManager._gameManager.hasPlayedThisTurn = hasPlayedThisTurn;

				GameManager._gameManager.dice1Number = dice1;
				GameManager._gameManager.doubleSex = double6;
				GameManager._gameManager.TripleSix = Triple6;
				GameManager._gameManager.playerTurn = playerTurn;
				GameManager._gameManager.dice.DiceValue_1 = diceValue_1;
				GameManager._gameManager.dice.DiceValue_2 = diceValue_2;
				GameManager._gameManager.dice.DiceValue_3 = diceValue_3;
				GameManager._gameManager.dice.counter_ = counter;


				// All turn and dice state is written before ThrowDiceNetworkDice, so that call
				// sees the received values.
				GameManager._gameManager.dice.ThrowDiceNetworkDice(dice1, diceValue_1, diceValue_2, diceValue_3);
			}
		}
	}


	public void SendDiceRoll_values(int _dice,int itsvalue)
	{
		float UDID = Time.time;
		if(PhotonNetwork.connected)
			ScenePhotonView.RPC("GetDiceRollValues",PhotonTargets.Others,PhotonNetwork.player.ID,_dice,itsvalue,UDID);
	}
	[PunRPC]
	public void GetDiceRollValues(int actorID,int _dice,int itsvalue,float UDID)
	{
		if (PhotonNetwork.player.ID != actorID) {
			if (oldDiceRoll != UDID) {
				oldDiceRoll = UDID;
				// _dice of 1 to 3 selects the die. itsvalue is used as a sprite index minus one,
				// e.g. 4 shows DiceNumber[3], so it must lie between 1 and the DiceNumber length.
				if (_dice == 1) {
					GameManager._gameManager.dice.DiceValue_1 = itsvalue;
					GameManager._gameManager.dice.imgDice_Value_1_P1.sprite = GameManager._gameManager.dice.DiceNumber [itsvalue-1];
				}
				if (_dice == 2){
					GameManager._gameManager.dice.DiceValue_2 = itsvalue;
					GameManager._gameManager.dice.imgDice_Value_2_P2.sprite = GameManager._gameManager.dice.DiceNumber [itsvalue -1];
				}
				if (_dice == 3){
					GameManager._gameManager.dice.DiceValue_3 = itsvalue;
					GameManager._gameManager.dice.imgDice_Value_3_P3.sprite = GameManager._gameManager.dice.DiceNumber [itsvalue -1];
				}
					
			}
		}
	}
	public void SendDiceColor(bool visible)
	{
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
			ScenePhotonView.RPC ("GetDiceColor", PhotonTargets.Others, PhotonNetwork.player.ID, visible, UDID);
		}
	}
	[PunRPC]
	public void GetDiceColor(int actorID, bool visible, float UDID)
	{
	}
	public void SendFaceBookId(int PlayerNumber, string ID)
	{
		if (Config.config.gameMode == GameMode.Online) {
			ScenePhotonView.RPC ("GetFaceBookId", PhotonTargets.OthersBuffered, PlayerNumber, ID);
		}
	}

	/// <summary>
	/// PlayerNumber is 1-based. When GameManager or its players array does not exist yet, for
	/// example before the game scene has loaded, the call retries itself every 2 seconds until it
	/// succeeds.
	/// </summary>
	[PunRPC]
	public void GetFaceBookId(int PlayerNumber,string ID)
	{
		if (GameManager._gameManager != null) {
			if (GameManager._gameManager.players != null) {
				GameManager._gameManager.players [PlayerNumber - 1].facebookID=ID;
				_FaceBookMain.instance.GetFriendPicture (ID, PlayerNumber);
			} else {
				StartCoroutine (Enumer_SendFaceBookId (PlayerNumber, ID));
			}
		} else {
			StartCoroutine (Enumer_SendFaceBookId (PlayerNumber, ID));
		}
	}
	/// <summary>
	/// Waits 2 seconds, then calls GetFaceBookId again, which may schedule another wait.
	/// </summary>
	IEnumerator Enumer_SendFaceBookId(int PlayerNumber, string ID)
	{
		yield return new WaitForSeconds (2);
		GetFaceBookId (PlayerNumber,ID);
	}

	public void SendTeamImagesStatue(bool visible)
	{
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
			if(PhotonNetwork.connected)
				ScenePhotonView.RPC ("GetTeamImagesStatue", PhotonTargets.OthersBuffered, PhotonNetwork.player.ID, visible, UDID);
		}
	}
	/// <summary>
	/// Accepts only another actor's call whose stamp differs from oldDiceRoll. The in-room manager
	/// is looked up on first use, and the call is dropped if none exists in the scene.
	/// </summary>
	[PunRPC]
	public void GetTeamImagesStatue(int actorID, bool visible, float UDID)
	{
		if (PhotonNetwork.player.ID != actorID) {
			if (oldDiceRoll != UDID) {
				if(roomManager==null)
					roomManager = FindObjectOfType<_InRoomManager> ();
				if (roomManager == null)
					return;
				roomManager.SetImagesColorVisible (visible);
			}
		}
	}





	/// <summary>
	/// Only the master client broadcasts. It also writes the same "True"/"False" text into the room
	/// property so that the lobby list matches.
	/// </summary>
	public void SendSpecialGameType(bool isClassic)
	{
		if (!PhotonNetwork.isMasterClient)
			return;
		
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
			// AllBuffered also reaches the sender, but the receiver skips its own actor ID, so the
			// master's Config is left as it is.
			ScenePhotonView.RPC ("GetSpecialGameType", PhotonTargets.AllBuffered, PhotonNetwork.player.ID, isClassic, UDID);
			ExitGames.Client.Photon.Hashtable gameType = new ExitGames.Client.Photon.Hashtable ();
			if (isClassic) {
				gameType.Add ("SpecialGameType", "True");
			} else {
				gameType.Add ("SpecialGameType", "False");
			}
			PhotonNetwork.room.SetCustomProperties (gameType);
		}
	}
	[PunRPC]
	public void GetSpecialGameType(int actorID, bool isClassic, float UDID)
	{

		if (PhotonNetwork.player.ID != actorID) {
			if (oldDiceRoll != UDID) {
				if (isClassic)
					Config.config._SpecialGameType = SpecialGameType.Classic;
				else
					Config.config._SpecialGameType = SpecialGameType.RandomBox;

			}
		}
	}

	/// <summary>
	/// Each other client deducts MainGold_GameFinalReward from its own PlayerInfo. The amount
	/// therefore matches only if GetRewardMoneyValue has already been received.
	/// </summary>
	public void SendReduceMoney()
	{
		if (Config.config.gameMode == GameMode.Online) {
			if(PhotonNetwork.connected)
				ScenePhotonView.RPC ("GetReduceMoney", PhotonTargets.OthersBuffered);
		}
	}
	[PunRPC]
	public void GetReduceMoney()
	{
		PlayerInfo._instance.ReduceMoneyByAmount (PlayerInfo.MainGold_GameFinalReward);
	}
	public void SendPlayerHasSentAnEmoji(int value)
	{
		if (Config.config.gameMode == GameMode.Online) {
			if(PhotonNetwork.connected)
				ScenePhotonView.RPC ("GetPlayerHasSentAnEmoji", PhotonTargets.Others, PhotonNetwork.player.ID,value);
		}
	}
	[PunRPC]
	public void GetPlayerHasSentAnEmoji(int playerId, int value)
	{
		EmojisManager.instance.Bubble_Online (playerId, value);
	}
	public void SendPlayerHasSentBubbleText (int value)
	{
		if (Config.config.gameMode == GameMode.Online) {
			if(PhotonNetwork.connected)
				ScenePhotonView.RPC ("GetPlayerHasSentBubbleText", PhotonTargets.Others, PhotonNetwork.player.ID,value);
		}
	}

	[PunRPC]
	public void GetPlayerHasSentBubbleText (int playerId, int value)
	{
		EmojisManager.instance.Text_Online (playerId, value);
	}

	/// <summary>
	/// Buffered, so clients that join later also receive the reward value before any GetReduceMoney
	/// deduction.
	/// </summary>
	public void SendSetRewardMoneyMoney(int rewardmoney)
	{
		if (Config.config.gameMode == GameMode.Online) {
			if(PhotonNetwork.connected)
				ScenePhotonView.RPC ("GetRewardMoneyValue", PhotonTargets.OthersBuffered, rewardmoney);
		}
	}

	[PunRPC]
	public void GetRewardMoneyValue(int rewardmoney)
	{
		PlayerInfo.MainGold_GameFinalReward = rewardmoney;
	}



	/// <summary>
	/// Sends the sender's Config gameType and isLeague together with its actor ID and timestamp.
	/// </summary>
	public void SendGameModeFreeOrTeame()
	{
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
			if(PhotonNetwork.connected)
				ScenePhotonView.RPC ("GetGameModeFreeOrTeame", PhotonTargets.OthersBuffered, PhotonNetwork.player.ID,Config.config.gameType,Config.config.isLeague, UDID);
		}
	}
	[PunRPC]
	public void GetGameModeFreeOrTeame(int actorID,GameType _type,bool _isLeague, float UDID)
	{
		if (PhotonNetwork.player.ID != actorID) {
			if (oldDiceRoll != UDID) {
				// Any type other than FreeToAll becomes Team on the receiver.
				if(_type==GameType.FreeToAll)
				Config.config.gameType=GameType.FreeToAll;
				else
					Config.config.gameType=GameType.Team;

				Config.config.isLeague =_isLeague;
			}
		}
	}

	public void SendTeamImagesStatue_InGame(bool visible)
	{
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
			// Only the master client sends the in-game team colour state.
			if (PhotonNetwork.player.isMasterClient) {
				ScenePhotonView.RPC ("GetTeamImagesStatue_InGame", PhotonTargets.OthersBuffered, PhotonNetwork.player.ID, visible, UDID);
			}
		}
	}
		
	[PunRPC]
	public void GetTeamImagesStatue_InGame(int actorID, bool visible, float UDID)
	{
		if (PhotonNetwork.player.ID != actorID) {
			if (oldDiceRoll != UDID) {
				// TeamIdentfier is looked up on first use; the call is dropped if the scene has
				// none.
				if(_temIdentifier==null)
					_temIdentifier = FindObjectOfType<TeamIdentfier> ();
				if (_temIdentifier == null)
					return;
				_temIdentifier.setColors (visible);
			}
		}
	}

	/// <summary>
	/// PhotonTargets.All: every client, the sender included, calls NextTurn once.
	/// </summary>
	public void Send_TokenTurn_NextTurn()
	{
		if (PhotonNetwork.connected) {
			ScenePhotonView.RPC ("GetTokenTurn", PhotonTargets.All);
		}
	}

	[PunRPC]
	public void GetTokenTurn()
	{
		GameManager._gameManager.NextTurn ();
	}

	public void SendInitiateTurn(int trun)
	{
		float UDID = Time.time;
		if(PhotonNetwork.connected)
			ScenePhotonView.RPC("GetInitiateTurn",PhotonTargets.Others,trun,UDID);
	}

	[PunRPC]
	public void GetInitiateTurn(int trun,float UDID)
	{
		// The turn is started only when UDID differs from oldToken.
		if (UDID != oldToken) {
			GameManager._gameManager.InitateTurnNetWork (trun);
		}
	}

	/// <summary>
	/// AllBuffered: every client, late joiners included, turns off the token's dice colour and puts
	/// the token back on its start.
	/// </summary>
	public void ResetTokenPlace(string name,int diceturn)
	{
		if (PhotonNetwork.connected) 
			ScenePhotonView.RPC ("GetResetTokenPlace",PhotonTargets.AllBuffered,name,diceturn);
	}

	[PunRPC]
	public void GetResetTokenPlace(string name,int diceturn)
	{
		Token token = GameObject.Find(name).GetComponent<Token>();
		token.setdicecoloroff();
		token.FreeTheTokenAndPutItOnStartToken ();
	}


	/// <summary>
	/// Here numberOfPlayer is a 0-based index into GameManager.players, unlike the 1-based seats in
	/// _GetSpecialBoxForcedDice and GetFaceBookId.
	/// </summary>
	public void Send_PlayerCanJoinPlayer(int numberOfPlayer)
	{
		if (PhotonNetwork.connected)
			ScenePhotonView.RPC ("Get_PlayerCanJoinPlayer",PhotonTargets.AllBuffered,numberOfPlayer);
	}

	[PunRPC]
	public void Get_PlayerCanJoinPlayer(int numberOfPlayer)
	{
		GameManager._gameManager.players [numberOfPlayer].CanJoinPlayer2 = true;
	}
	public void SendResetMasterTimer()
	{
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
			ScenePhotonView.RPC ("GetResetMasterTimer" , PhotonTargets.AllBuffered, PhotonNetwork.player.ID, UDID);
		}
	}
	/// <summary>
	/// Every client, the sender included, sets the master auto-play timer back to 0; actorID and
	/// UDID are not checked.
	/// </summary>
	[PunRPC]
	public void GetResetMasterTimer(int actorID, float UDID)
	{	
			GameManager._gameManager.t_MasterAutoPlay=0;
	}

	public void SendGameFinished()
	{
		if (Config.config.gameMode == GameMode.Online) {
			ScenePhotonView.RPC ("GameFinishedNow" , PhotonTargets.OthersBuffered);
		}
	}
	/// <summary>
	/// Runs only on the other clients; the sender does not receive its own call.
	/// </summary>
	[PunRPC]
	public void GameFinishedNow()
	{	
		GameManager._gameManager.GetPlace();
	}

	public void SendChangingClientMessage(bool visible)
	{
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
				ScenePhotonView.RPC ("GetChangingClientMessage", PhotonTargets.Others, PhotonNetwork.player.ID, visible, UDID);
		}
	}
	/// <summary>
	/// Shows the changing-client message on other clients by raising _changeclient.
	/// </summary>
	[PunRPC]
	public void GetChangingClientMessage(int actorID, bool visible, float UDID)
	{
		if (PhotonNetwork.player.ID != actorID) {
			if (oldDiceRoll != UDID) {
				_MessageManager._messaage._changeclient=  true;

			}
		}
	}

	/// <summary>
	/// The four SendUsedItem methods differ only in which _MessageManager flag the receiver raises
	/// on the other clients.
	/// </summary>
	public void SendUsedItem_A()
	{
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
			ScenePhotonView.RPC ("GetUsedItem_A", PhotonTargets.Others, PhotonNetwork.player.ID, UDID);
		}
	}
	[PunRPC]
	public void GetUsedItem_A(int actorID, float UDID)
	{
		if (PhotonNetwork.player.ID != actorID) {
			if (oldDiceRoll != UDID) {
				_MessageManager._messaage._UsedItem_A = true;
			}
		}
	}

	public void SendUsedItem_B()
	{
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
			ScenePhotonView.RPC ("GetUsedItem_B", PhotonTargets.Others, PhotonNetwork.player.ID, UDID);
		}
	}
	[PunRPC]
	public void GetUsedItem_B(int actorID, float UDID)
	{
		if (PhotonNetwork.player.ID != actorID) {
			if (oldDiceRoll != UDID) {
				_MessageManager._messaage._UsedItem_B = true;
			}
		}
	}

	public void SendUsedItem_C()
	{
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
			ScenePhotonView.RPC ("GetUsedItem_C", PhotonTargets.Others, PhotonNetwork.player.ID, UDID);
		}
	}
	[PunRPC]
	public void GetUsedItem_C(int actorID, float UDID)
	{
		if (PhotonNetwork.player.ID != actorID) {
			if (oldDiceRoll != UDID) {
				_MessageManager._messaage._UsedItem_C = true;
			}
		}
	}

	public void SendUsedItem_D()
	{
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
			ScenePhotonView.RPC ("GetUsedItem_D", PhotonTargets.Others, PhotonNetwork.player.ID, UDID);
		}
	}
	[PunRPC]
	public void GetUsedItem_D(int actorID, float UDID)
	{
		if (PhotonNetwork.player.ID != actorID) {
			if (oldDiceRoll != UDID) {
				_MessageManager._messaage._UsedItem_D = true;
			}
		}
	}

	public void SendPlayerStatues_Paused(int PlayerNumber, bool Paused)
	{
		if (Config.config.gameMode == GameMode.Online) {
			float UDID = Time.time;
			ScenePhotonView.RPC ("GetPlayerStatues_Paused", PhotonTargets.Others, PhotonNetwork.player.ID, PlayerNumber, Paused, UDID);
		}
	}
	[PunRPC]
	public void GetPlayerStatues_Paused(int actorID, int PlayerNumber, bool Paused, float UDID)
	{
	}

	/// <summary>
	/// Insertion sort of the room's players by ascending actor ID; a seat is its index. Example:
	/// playerList IDs [3,5,1] with local ID 3: start [3], local seat 0; 5 is appended, giving
	/// [3,5]; 1 goes in at index 0, giving [1,3,5], so the local seat is republished as 1. It
	/// rebuilds only when the player count differs from the cached array.
	/// </summary>
	public void SortPlayers()
	{
		// When the count matches the cached array, nothing is re-sorted or republished.
		if (players.Length != PhotonNetwork.playerList.Length) {
		List <PhotonPlayer> sortedPlayers = new List<PhotonPlayer> ();
		// Seeds the list with the first player; if that is the local client, seat 0 is published
		// now and may be raised later.
		sortedPlayers.Add (PhotonNetwork.playerList [0]);
		if (PhotonNetwork.playerList [0].ID == PhotonNetwork.player.ID) {
			SetPlayerNumberPropertier (0);


		}
		for (int i = 1; i < PhotonNetwork.playerList.Length; i++) {
			for (int j = 0; j < sortedPlayers.Count; j++) {
				// Inserting before the first larger ID keeps the list ascending.
				if (PhotonNetwork.playerList [i].ID < sortedPlayers [j].ID) {
					sortedPlayers.Insert (j, PhotonNetwork.playerList [i]);
					if (PhotonNetwork.playerList [i].ID == PhotonNetwork.player.ID) {
						SetPlayerNumberPropertier (j);
					} else if (sortedPlayers.FindIndex (p => p.ID == PhotonNetwork.player.ID) > j) {
						// The local player, placed earlier, moved one seat on.
						SetPlayerNumberPropertier (sortedPlayers.FindIndex (p => p.ID == PhotonNetwork.player.ID));
					}
					break;
				}else if (j == sortedPlayers.Count - 1) {
					sortedPlayers.Add (PhotonNetwork.playerList [i]);
					if (PhotonNetwork.playerList [i].ID == PhotonNetwork.player.ID) {
						SetPlayerNumberPropertier (sortedPlayers.Count-1);
					}
					break;
				}
			}
		}
		// The cached seats are replaced only after the whole pass.
		players = sortedPlayers.ToArray ();
		}
	}
		

	/// <summary>
	/// Publishes the local player's seat as a 0-based "PlayerNumber" custom property visible to the
	/// whole room.
	/// </summary>
	public void SetPlayerNumberPropertier(int playerNumber)
	{
		ExitGames.Client.Photon.Hashtable playerNumberPropertie = new ExitGames.Client.Photon.Hashtable();
		playerNumberPropertie.Add("PlayerNumber", playerNumber);
		PhotonNetwork.player.SetCustomProperties(playerNumberPropertie);
	}


	/// <summary>
	/// Publishes the avatar, token and logo choices saved in PlayerPrefs, which read 0 if never
	/// saved, plus the full user name as "ExclusiveID".
	/// </summary>
	public void SetPlayerPropertier()
	{
		ExitGames.Client.Photon.Hashtable playerPropertie = new ExitGames.Client.Photon.Hashtable();
		playerPropertie.Add(PlayerKeys.PlayerAvatar.ToString(), PlayerPrefs.GetInt ("Selected_Avatar"));
		playerPropertie.Add(PlayerKeys.PlayerToken.ToString(), PlayerPrefs.GetInt ("Selected_Token"));
		playerPropertie.Add(PlayerKeys.PlayerLogo.ToString(), PlayerPrefs.GetInt ("Selected_Logo"));
		playerPropertie.Add("ExclusiveID", PlayerInfo._instance.getFULLUserName());
		PhotonNetwork.player.SetCustomProperties(playerPropertie);
	}
}
