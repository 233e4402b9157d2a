/*
 * Runs the main menu. It switches which page objects are active, writes the player's setup choices
 * into Config.config, and forwards online actions to NetworkGameManager for Photon rooms. Start
 * sets offline defaults, loads saved volumes, and schedules a daily-reward check that keeps
 * retrying until the player is logged in and their data has loaded. Update refreshes the lobby
 * room list every few seconds and keeps players sorted while in a room. Chat messages arrive
 * through two methods, each keeping its own line list and redrawing the whole text.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using ArabicSupport;

[RequireComponent(typeof(Config))]

public class UIManager : MonoBehaviour
{
	/// <summary>
	/// Set in both Awake and Start, so other scripts reach the latest instance through this static
	/// field.
	/// </summary>
	public static UIManager uiManager;
	public GameObject MainMenuPage;
	public GameObject RoomsPage;
	public GameObject RoomsPage_Chat;
	public GameObject InRoomPage;
	public GameObject PopUpPage;
	public GameObject SettingsPage;
	public InputField roomNameInput;
	public InputField passwordInput;
	public Text chatInRoomText;
	public Text chatInRoomText_Chat;
	public Text roomName;
	public Text _TempRoomName;
	public GameObject modeObject;
	public GameObject modeObject2;
	private UIPages uiPages;
	/// <summary>
	/// Countdown in seconds until the next lobby list refresh. Update resets it to 3 after each
	/// refresh.
	/// </summary>
	private float timeUpdateRooms;
	private float _timer;
	private string finaltext;
	/// <summary>
	/// Every chat line received in a normal room since chat was last turned off. The lines are
	/// joined into chatInRoomText on each new message.
	/// </summary>
	List<string> chatLines = new List<string>();
	List<string> chatLines_Chat = new List<string>();
	public Scrollbar sound;
	public Scrollbar music;
	/// <summary>
	/// Filled by names() and read by CreateNewName, so names() must run first, as Start does.
	/// </summary>
	List<string> firstNameSyllables = new List<string>();
	string firstName = "Player 1";
	private int _modeType = 1;
	private int _NumberOfPlayers = 2;
	private int _SpecialGameType = 1;

	public GameObject[] teamsObject;
	public Toggle toggleTeamMode;
	private int teammodecalue  = 0 ; 
	/// <summary>
	/// Waits until Facebook login and player data are both ready, rechecking every 5 seconds. It
	/// then grants the daily gold at most once per whole day since the stored date.
	/// </summary>
	public void dayCheck(){
		if(_FaceBookMain.instance.isLoggedIn() &&
			_Php_DataHandler._instance.check_dataobtainfromdatabase_PlayerData())
		{
			try{
				string storedDate = PlayerPrefs.GetString("PlayDate");
				System.DateTime oldDate 	= System.Convert.ToDateTime(storedDate);
				System.DateTime newDate 	= System.DateTime.Now; 
				// Days counts whole days only. A stored time of 10:00 and a current time of 09:00
				// the next day gives 0, so no reward.
				int difference 		= newDate.Subtract(oldDate).Days; 
				if(difference >= 1)
				{
					PlayerInfo._instance.increaseMoneyByAmount(PlayerInfo.MainGold_DaileyLogin);
					Popup._popup.ShowPop("reward");
					string data 		= System.Convert.ToString(newDate);
					PlayerPrefs.SetString("PlayDate" , data);
				}
			}catch (System.Exception) {
				string data 		= System.Convert.ToString(System.DateTime.Now);
				PlayerPrefs.SetString("PlayDate" , data);
			}
		}else
		{
			Invoke("dayCheck", 5f) ;
		}
	}
	void Awake()
	{
		uiManager = this;
	}

	/// <summary>
	/// Each call appends all syllables again, so calling it twice doubles every entry.
	/// </summary>
	public void names()
	{
		firstNameSyllables.Add("mon");
		firstNameSyllables.Add("fay");
		firstNameSyllables.Add("shi");
		firstNameSyllables.Add("gaz");
		firstNameSyllables.Add("blarg");
		firstNameSyllables.Add("rash");
		firstNameSyllables.Add("izen");
		firstNameSyllables.Add("rem");
		firstNameSyllables.Add("man");
		firstNameSyllables.Add("men");
		firstNameSyllables.Add("nem");
		firstNameSyllables.Add("har");
		firstNameSyllables.Add("hai");
		firstNameSyllables.Add("dez");
		firstNameSyllables.Add("zad");
		firstNameSyllables.Add("ja");
		firstNameSyllables.Add("ju");
		firstNameSyllables.Add("aji");
		firstNameSyllables.Add("au");
		firstNameSyllables.Add("ai");
		firstNameSyllables.Add("lan");
		firstNameSyllables.Add("ea");
		firstNameSyllables.Add("ray");
		firstNameSyllables.Add("tai");
		firstNameSyllables.Add("sha");
		firstNameSyllables.Add("kan");
		firstNameSyllables.Add("nic");
		firstNameSyllables.Add("dem");
		firstNameSyllables.Add("dom");
		firstNameSyllables.Add("ras");
		firstNameSyllables.Add("alg");
		firstNameSyllables.Add("ho");
		firstNameSyllables.Add("le");
		firstNameSyllables.Add("ran");
		firstNameSyllables.Add("nei");
		firstNameSyllables.Add("ma");
		firstNameSyllables.Add("ba");
		firstNameSyllables.Add("ki");
		firstNameSyllables.Add("vi");
		firstNameSyllables.Add("wa");
		firstNameSyllables.Add("zu");
	}
	public void CreateNewName()
	{
		firstName = string.Empty;
		// The upper bound is exclusive for ints, so a name has 2 or 3 syllables.
		int syllableAmount = Random.Range(2, 4);
		for (int i = 0; i < syllableAmount; i++)
		{
			firstName += firstNameSyllables[Random.Range(0, firstNameSyllables.Count)];
		}
		string temp = string.Empty;
		// Capitalises the first letter: the syllables gaz and ju give Gazju.
		temp = firstName.Substring(0, 1);
		firstName = firstName.Remove(0 , 1);
		temp = temp.ToUpper();
		firstName = temp + firstName;
	}

	void Start()
	{
		uiManager = this;
		// Defaults are free-for-all and classic. The value 1 matches no player-count case, so only
		// the local count changes.
		SetGameMode(1);
		SetNumberOfPlayers(1);
		SetSpecialGameTypee_Offline(1);
		names();
		CreateNewName();
		NetworkGameManager.networkManager.RestPlayer();
		// Setting a slider saves both, so the saved music value is read before the sound slider moves.
		float savedMusic = PlayerPrefs.GetFloat("Music");
		sound.value = PlayerPrefs.GetFloat("Sound");
		music.value = savedMusic;
		// Writes the key on the first launch. Later launches leave it as it is.
		if (!PlayerPrefs.HasKey("GAME_LANGUAGE_START"))
		{
			PlayerPrefs.SetString("GAME_LANGUAGE_START", "Yes");
		}
		AudioSource[] allAduio = FindObjectsOfType<AudioSource>();
		for (int i = 0; i < allAduio.Length; i++)
		{
			allAduio[i].volume = PlayerPrefs.GetFloat("Sound");
		}
		// The first daily-reward check runs after 5 seconds, and dayCheck reschedules itself until
		// login is ready.
		Invoke("dayCheck", 5f) ;
		if(PhotonNetwork.connected)
		{
			PhotonNetwork.Disconnect();
		}else
		{
		}
		// Player 1 starts as a human and the other three seats as AI, the same state RestAIPlayer
		// restores.
		Config.config.isPlayer1AI = false;
		Config.config.isPlayer2AI = true;
		Config.config.isPlayer3AI = true;
		Config.config.isPlayer4AI = true;
	}

	public void RestAIPlayer()
	{
		Config.config.isPlayer1AI = false;
		Config.config.isPlayer2AI = true;
		Config.config.isPlayer3AI = true;
		Config.config.isPlayer4AI = true;
	}


	public void FirstGame()
	{
	}

	void Update()
	{
		_timer += Time.deltaTime;
		// Refreshes the room scroll list from the room count only while in the lobby, while the
		// list exists and once the countdown has run out, so at most once every 3 seconds.
		if(PhotonNetwork.insideLobby && DynamicScrollViewRooms._DynamicScrollViewRooms && timeUpdateRooms <= 0)
		{
			if(PhotonNetwork.GetRoomList().Length == 0)
			{
				DynamicScrollViewRooms._DynamicScrollViewRooms.noOfItems = PhotonNetwork.countOfRooms;
				DynamicScrollViewRooms._DynamicScrollViewRooms.InitializeList();
			}else
			{
				DynamicScrollViewRooms._DynamicScrollViewRooms.noOfItems = PhotonNetwork.countOfRooms;
				DynamicScrollViewRooms._DynamicScrollViewRooms.InitializeList();			
			}
			timeUpdateRooms = 3.0f;
		}
		if(PhotonNetwork.inRoom)
		{

			// Called every frame while in a room.
			NetworkGameManager.networkManager.SortPlayers();
		}
		timeUpdateRooms -=Time.deltaTime;
	}

	public void GoRoomsPage()
	{
		// Inside the Game scene this only removes ads and leaves the pages as they are.
		if(Application.loadedLevelName == "Game")
		{
			ADSManager._ADSManager.DestroyADS();
			return;
		}
		RoomsPage.SetActive(true);
		InRoomPage.SetActive(false);
		RoomsPage_Chat.SetActive(false);
		uiPages = UIPages.rooms;
	}

	public void GoMainMenu()
	{
		// Unassigned pages are skipped rather than touched.
		if(MainMenuPage != null)
		{
			MainMenuPage.SetActive(true);
		}
		if(RoomsPage != null)
		{
			RoomsPage.SetActive(false);
		}
		if(PopUpPage != null)
		{
			PopUpPage.SetActive(false);
		}
		uiPages = UIPages.mainmenu;
	}

	public void CheckInRoom()
	{
		if(Application.loadedLevelName == "Game")
		{
			return;
		}
	}

	public void GoInRoom()
	{
		RoomsPage.SetActive(false);
		InRoomPage.SetActive(true);
		PopUpPage.SetActive(true);
		uiPages = UIPages.inroom;
	}
	public void GoInChatRoomRoom()
	{
		RoomsPage.SetActive(false);
		RoomsPage_Chat .SetActive(true);
		PopUpPage.SetActive(true);
		uiPages = UIPages.inroom;

	}
	public void Disconnect()
	{
		PhotonNetwork.Disconnect();
	}

	public void LoadGame()
	{
		// Marks the next Game scene as a loaded offline game before switching scenes.
		Config.config.gameMode = GameMode.offline;
		Config.config.gameWasLoaded = true;
		ADSManager._ADSManager.DestroyADS();
		Application.LoadLevel("Game");
	}

	public void StartGame_Online()
	{
		if(PhotonNetwork.inRoom)
		{
			// Rooms made by CreateChatRoom carry ChatRoom in their name and never start a match.
			if(PhotonNetwork.room.name.Contains("ChatRoom"))
			{
				return;
			}
			ADSManager._ADSManager.DestroyADS();
			NetworkGameManager.networkManager.SendLoadLevel("Game");
			NetworkGameManager.networkManager.SendGameModeFreeOrTeame();
		}else
		{
			// Outside a room, this creates a new room named by the general key with no password
			// instead of starting a match.
			NetworkGameManager.networkManager.CreateRoom(KeysHolder.instance.GetGeneralKey(),string.Empty);
		}
	}

	public void StartGame_Online_First()
	{
		// Joins the first one-versus-one room that has exactly one player waiting.
		for(int i = 0 ; i < PhotonNetwork.GetRoomList().Length ; i ++)
		{
			if(PhotonNetwork.GetRoomList()[i].name.Contains(KeysHolder.roomName_OneVsOne)
				&& PhotonNetwork.GetRoomList()[i].PlayerCount == 1)
			{
				NetworkGameManager.networkManager.JoinRoom(PhotonNetwork.GetRoomList()[i].name) ;
				ADSManager._ADSManager.DestroyADS();
				// The join completes on a later frame; StartGame_Online then sends the load and the mode.
				Invoke("StartGame_Online", 1f);
				return; 
			}
		}
		// When no open room is found, this creates one with the one-versus-one prefix so that
		// other players' searches match it.
		NetworkGameManager.networkManager.CreateRoom(KeysHolder.roomName_OneVsOne+KeysHolder.instance.GetGeneralKey(),string.Empty);
	}

	public void LeaveRoom()
	{
		// Inside a room, only the room is left. Outside one, the menu is restored and the whole
		// Photon connection is closed.
		if(PhotonNetwork.inRoom)
		{
			NetworkGameManager.networkManager.LeaveRoom();
			RoomsPage_Chat.SetActive(false);
		}else{
			MainMenuPage.SetActive(true);
			RoomsPage.SetActive(false);
			InRoomPage.SetActive(false);
			RoomsPage_Chat.SetActive(false);
			PopUpPage.SetActive(true);
			PhotonNetwork.Disconnect();
		}
	}

	public void ConnectGameMutiPlayer()
	{	
		// Any gold balance of zero or more passes. A negative balance shows the no-money popup
		// instead.
		if(PlayerInfo._instance.Gold >= 0)
		{
			Config.config.gameMode = GameMode.Online;
			// Connects only from the MainMenu scene. Elsewhere, only the mode is set.
			if(Application.loadedLevelName == "MainMenu"){
				NetworkGameManager.networkManager.Connect();
			}
		}else{
			Popup._popup.ShowPop("noMoney");
		}
	}

	public void ConnectGameSinglePlayer()
	{
		Config.config.gameMode = GameMode.offline;
		ADSManager._ADSManager.DestroyADS();
		Application.LoadLevel("Game");
	}

	public void CreateRoom()
	{
		// A typed name is reshaped by Arabic.Parse and gets a trailing space. An empty name falls
		// back to Room plus the general key.
		if(roomNameInput.text.Length > 0)
		{
			NetworkGameManager.networkManager.CreateRoom(Arabic.Parse(roomNameInput.text)+" ",passwordInput.text);
		}
		else
		{
			NetworkGameManager.networkManager.CreateRoom("Room"+KeysHolder.instance.GetGeneralKey(),
				passwordInput.text);
		}
		GoInRoom();
	}
	public void CreateChatRoom()
	{
		// Random.Range with ints excludes 9000, so the suffix runs from 1 to 8999. The ChatRoom
		// prefix is what StartGame_Online checks for.
		NetworkGameManager.networkManager.CreateChatRoom("ChatRoom" + Random.Range(1, 9000),
			passwordInput.text);
		GoInChatRoomRoom ();
	}

	string processArabic(string arabicString)
	{
		string[] allOrderedStrings = new string[2];
		double stringCut = 0.5f * (double)arabicString.Length;
		stringCut = System.Math.Ceiling(stringCut);
		int stringSplit = (int)stringCut;
		if(stringCut >= 12)
		{
			allOrderedStrings[1] = arabicString.Substring(0, stringSplit + 1);
			allOrderedStrings[0] = arabicString.Substring(stringSplit + 1, arabicString.Length- (stringSplit + 1));
			finaltext = allOrderedStrings[0];
			finaltext = finaltext+"\n";
			finaltext = finaltext + allOrderedStrings[1]+" ";
			return "found";
		}
		else
		{
			finaltext = arabicString +" ";
			return "notfound"; 

		}
	}

	/// <summary>
	/// Messages are ignored while chat is off. Otherwise the whole list is rejoined into the text
	/// each time.
	/// </summary>
	public void GetChatInRoomMessage(string message)
	{
		if(Config.config._ChatActive)
		{
			chatLines.Add(message);
			chatInRoomText.text = ConvertListToString(chatLines);
		}
	}
	public void GetChatInRoomMessage_Chat(string message)
	{
		if(Config.config._ChatActive)
		{
			chatLines_Chat.Add(message);
			chatInRoomText_Chat.text = ConvertListToString(chatLines_Chat);
		}
	}

	public void SoundMusic()
	{
		// Both sliders are saved, but only the sound value is applied to every AudioSource found.
		PlayerPrefs.SetFloat("Sound",sound.value);
		PlayerPrefs.SetFloat("Music",music.value);
		AudioSource[] allAduio = FindObjectsOfType<AudioSource>();
		for (int i = 0; i < allAduio.Length; i++)
		{
			allAduio[i].volume = PlayerPrefs.GetFloat("Sound");
		}
	}
	public void UpdateName()
	{
	}

	public void ChangeLanguage(bool isArabic)
	{
		if(isArabic)
		{
			PlayerInfo._instance.ChangeLanguage("AR");
		}else
		{
			PlayerInfo._instance.ChangeLanguage("EN");
		}
	}

	/// <summary>
	/// Every line, including the last, ends with a newline. An empty list gives an empty string.
	/// </summary>
	string ConvertListToString(List<string> list)
	{
		string msg = string.Empty;
		for(int i = 0; i< list.Count; i++)
		{
			try{
				msg += list[i]+"\n";
			}catch(System.Exception)
			{
				msg += list[i]+"\n";
			}	

		}
		return msg;
	}

	/// <summary>
	/// 1 selects free-for-all and 2 selects teams. Other numbers are stored locally but leave
	/// Config unchanged.
	/// </summary>
	public void SetGameMode(int number)
	{
		_modeType = number;
		if(_modeType == 1)
		{
			Config.config.gameType = GameType.FreeToAll;
		}
		if(_modeType == 2)
		{
			Config.config.gameType = GameType.Team ;
		}
	}
	public void SetGameLeague( bool _Leage)
	{
		Config.config.isLeague = _Leage; 
	}

	/// <summary>
	/// Maps 2, 3 and 4 to the one-versus-one player-count settings. Other numbers change only the
	/// local field.
	/// </summary>
	public void SetNumberOfPlayers(int number)
	{
		_NumberOfPlayers = number;
		if(_NumberOfPlayers == 2)
		{
			Config.config._NumberOfPlayers = NumberOfPlayers.OneVsOne;
		}
		if(_NumberOfPlayers == 3)
		{
			Config.config._NumberOfPlayers = NumberOfPlayers.OneVsOneVsOne;
		}
		if(_NumberOfPlayers == 4)
		{
			Config.config._NumberOfPlayers = NumberOfPlayers.OneVsOneVsOneVsOne;
		}
	}

	public void SetSpecialGameTypee_Offline(int number)
	{
		_SpecialGameType = number;
		if(_SpecialGameType == 1)
		{
			Config.config._SpecialGameType = SpecialGameType.Classic ;
		}
		if(_SpecialGameType == 2)
		{
			Config.config._SpecialGameType = SpecialGameType.RandomBox;
		}
	}

	public void SetSpecialGameTypee_Online(int number)
	{
		_SpecialGameType = number;
		// Starts as true, so a number other than 1 or 2 sends classic over the network while
		// Config keeps its previous type.
		bool  _isClassic = true ;
		if(_SpecialGameType == 1)
		{
			Config.config._SpecialGameType = SpecialGameType.Classic ;
			_isClassic = true;
		}
		if(_SpecialGameType == 2)
		{
			Config.config._SpecialGameType = SpecialGameType.RandomBox;
			_isClassic = false;
		}
		NetworkGameManager.networkManager.SendSpecialGameType(_isClassic);
	} 

	public void SetTeamModeOnlline()
	{
		// The toggle alone decides the mode here: off means free-for-all and on means teams.
		if(toggleTeamMode.isOn == false)
		{
			_modeType = 1;
		}else{
			
			_modeType = 2;
		}
	
		bool  _freeToAll = true  ;
		if(_modeType == 1)
		{
			Config.config.gameType = GameType.FreeToAll ;
			_freeToAll = true ;
		}
		if (_modeType == 2 ) 
		{
			Config.config.gameType = GameType.Team ;
			_freeToAll = false ;
		}
		// The choice is sent to others only when connected and inside a room. Otherwise it stays
		// local.
		if(PhotonNetwork.connected &&  PhotonNetwork.inRoom)
			NetworkGameManager.networkManager.SetGameModeNetwork(_freeToAll);
	}
	public void SetNumberOfPlayers_Online(int number)
	{
		_NumberOfPlayers = number;
		if(_NumberOfPlayers == 2)
		{
			Config.config._NumberOfPlayers = NumberOfPlayers.OneVsOne;
		}
		if(_NumberOfPlayers == 3)
		{
			Config.config._NumberOfPlayers = NumberOfPlayers.OneVsOneVsOne;
		}
		if(_NumberOfPlayers == 4)
		{
			Config.config._NumberOfPlayers = NumberOfPlayers.OneVsOneVsOneVsOne;
		}
		// The raw number is sent even when it matched none of the cases above.
		NetworkGameManager.networkManager.SetNumberOfPlayersNetwork(_NumberOfPlayers);
	}

	/// <summary>
	/// Flips seat 1 to 4 between human and AI, and sets langEntry to ai or player on the
	/// changeLanguage component of the scene object named PlayerAI plus the seat number. Other
	/// indexes do nothing.
	/// </summary>
	public void SetPlayerOrAI(int index){
		switch(index){
		case 1:
			Config.config.isPlayer1AI = !Config.config.isPlayer1AI;
			if(Config.config.isPlayer1AI)
			{
				GameObject.Find("PlayerAI1").GetComponent<changeLanguage>().langEntry = "ai";
			}else
			{
				GameObject.Find("PlayerAI1").GetComponent<changeLanguage>().langEntry = "player";
			}
			break;
		case 2:
			Config.config.isPlayer2AI = !Config.config.isPlayer2AI;
			if(Config.config.isPlayer2AI)
			{
				GameObject.Find("PlayerAI2").GetComponent<changeLanguage>().langEntry = "ai";
			}else
			{
				GameObject.Find("PlayerAI2").GetComponent<changeLanguage>().langEntry = "player";
			}
			break;
		case 3:
			Config.config.isPlayer3AI = !Config.config.isPlayer3AI;
			if(Config.config.isPlayer3AI)
			{
				GameObject.Find("PlayerAI3").GetComponent<changeLanguage>().langEntry = "ai";
			}else
			{
				GameObject.Find("PlayerAI3").GetComponent<changeLanguage>().langEntry = "player";
			}
			break;
		case 4:
			Config.config.isPlayer4AI = !Config.config.isPlayer4AI;
			if(Config.config.isPlayer4AI)
			{
				GameObject.Find("PlayerAI4").GetComponent<changeLanguage>().langEntry = "ai";
			}else
			{
				GameObject.Find("PlayerAI4").GetComponent<changeLanguage>().langEntry = "player";
			}
			break;
		}
	}

	public void ShowAds()
	{
	}

	public void ShowBanner()
	{
	}

	public void ShowLeaderbord()
	{
		Social.ShowLeaderboardUI();
	}

	public void __ValueChnaged(bool isOn)
	{
		// The choice is saved as the text true or false and mirrored in Config, so the chat
		// methods see it at once.
		if(isOn)
		{
			PlayerPrefs.SetString("ChatActive","true");
			Config.config._ChatActive = true;
		}else
		{
			PlayerPrefs.SetString("ChatActive","false");
			Config.config._ChatActive = false;
		}

		// Turning chat off clears both line lists, so messages collected earlier are not shown
		// again when chat is turned back on.
		if(!Config.config._ChatActive)
		{
			chatInRoomText.text = string.Empty;
			chatLines.Clear();
			chatLines_Chat.Clear();
		}
	}
}
