using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using ExitGames.Client.Photon;

/// <summary>
/// Keeps this device's friend list in PlayerPrefs as one '|' joined string and handles friend
/// requests between players in the current Photon room.
/// </summary>
public class AddFriendsCustom : MonoBehaviour {

	public static AddFriendsCustom _fRequest;

	public _MessageManager _mm;

	public const string GOOGLE_ANALYTICS_CLIENTID_PREF_KEY = "google_analytics_clientid_pref_key";

	public string FriendSaveKey;
	public string FriendListName;

	public List<string> Friends=new List<string>();
	
	private const char Splitter = '|';

	private Color fade;
	string friendname=" ";
	int _FriendId=-1;
	int _requestID=-1;

	bool _blocked=false;

	bool t_block_1=false;
	bool t_block_2=false;
	bool t_block_3=false;
	bool t_block_4=false;


	// Use this for initialization
	void Awake () 
	{
		// Because the component is disabled here, Start and the MailChecker timer it schedules
		// wait until something enables it.
		enabled=false;
		// Static access point; the last instance to wake replaces any earlier one.
		_fRequest=this;
	}

	void Start () 
	{
		// If the client id pref is unset, the save key is just "FriendList".
		FriendSaveKey=PlayerPrefs.GetString(GOOGLE_ANALYTICS_CLIENTID_PREF_KEY)+"FriendList";
		fade=new Color(1f,1f,1f,0.7f);

		Invoke("MailChecker",3f);
	}

	#region New Code

	void Update() 
	{
	
	}

	void MailChecker()
	{
		// Seats 1 to 4 are Photon player ids, and players is indexed with id-1.
		CheckMail(1);
		CheckMail(2);
		CheckMail(3);
		CheckMail(4);
	}



	// This will fetch the friends from the PlayerPreference with the friend save key
	void GetSavedList()
	{
		Friends.Clear();
		// An absent key or an empty saved string leaves the list empty.
		string lister=PlayerPrefs.GetString(FriendSaveKey,"");
		if (! string.IsNullOrEmpty(lister))
		{
			// A name containing '|' would be split into several entries.
			Friends.AddRange(lister.Split(Splitter));
		}
	}

	// This will send a friend request to the player with the given id and save the list
	public void AddNewFriend(int id)
	{

		// id is 1-based, so players[id-1] must exist. Requests to yourself or the AI seat are
		// ignored.
		if(GameManager._gameManager.players [id-1].name == PhotonNetwork.player.NickName || GameManager._gameManager.players [id-1].name == LanguageManager.Translate("ai"))
		{
			return ;
		}
			
		GetSavedList();

		int playerIndex=-1;

		// playerIndex keeps the last match; -1 means the player is not in the room and nothing is sent.
		for(int i=0;i<PhotonNetwork.playerList.Length;i++)
		{
			if(PhotonNetwork.playerList[i].ID==id)
			{
				playerIndex=i;
			}
		}
		if(playerIndex==-1)
		{
			return ;
		}

		for(int i=0;i<Friends.Count;i++)
		{
		}

		
		NetworkGameManager.networkManager.RequestFriendship(PhotonNetwork.player.NickName,id,PhotonNetwork.player.ID);
		_mm.SendFriendRequest();
		CheckMail(id);

		SaveList();



	}


	// Called whenever someone sends a request - the targeted player gets the friend request popup
	public void Requester(string name,int targetID,int requesterID)
	{

		// Every client receives this call, but only the targeted player reacts.
		if(PhotonNetwork.player.ID==targetID)
		{

			GetSavedList();
			for(int i=0;i<Friends.Count;i++)
			{

				if (name.ToString () == Friends [i])
				{
					return;
				}
			}

			// Blocks are per requester seat number and last only as long as this component does.
			if(requesterID==1 && t_block_1)
			{
				return;
			}
			if(requesterID==2 && t_block_2)
			{
				return;
			}
			if(requesterID==3 && t_block_3)
			{
				return;
			}
			if(requesterID==4 && t_block_4)
			{
				return;
			}



			friendname=name.ToString();
			_FriendId=targetID;
			_requestID=requesterID;

			// While a popup is showing, the new request is stored without being shown and replaces
			// any earlier pending one.
			if(!PopFriendRequest._popup.isShow)
			{
				PopFriendRequest._popup.ShowPop(friendname,requesterID);
			}
		}
	}


	public void AcceptFriendList___Here()
	{
		PopFriendRequest._popup.Disable();


		GetSavedList();
		for(int i=0;i<Friends.Count;i++)
		{
			if (friendname == Friends [i])
			{
				return;
			}
		}

		// -1 and " " mean there is no pending request.
		if(_FriendId==-1 || friendname==" " || _requestID==-1)
		{
			return ;
		}


		NetworkGameManager.networkManager._Accept(PhotonNetwork.player.NickName,_requestID);
		_mm.SendFriendRequest();

		Friends.Add(friendname.ToString());
		CheckMail(_FriendId);
		SaveList();


	}




	public void ExcuteAccept(string name,int targetID)
	{
		if(PhotonNetwork.player.ID==targetID)
		{

			GetSavedList();
			for(int i=0;i<Friends.Count;i++)
			{
				if (name.ToString () == Friends [i])
				{
					return;
				}
			}


			_mm.SendFriendRequest();

			Friends.Add(name.ToString());
			CheckMail(targetID);
			SaveList();

			return ;
		}
	}

	public void _Block()
	{
		// The block uses the popup's requester seat and then resets that seat to -1.
		if(PopFriendRequest._popup.RequesterID==1)
		{
			t_block_1=true;
		}
		if(PopFriendRequest._popup.RequesterID==2)
		{
			t_block_2=true;
		}
		if(PopFriendRequest._popup.RequesterID==3)
		{
			t_block_3=true;
		}
		if(PopFriendRequest._popup.RequesterID==4)
		{
			t_block_4=true;
		}

		PopFriendRequest._popup.RequesterID=-1;
		PopFriendRequest._popup.Disable();
	}




	// This will save a list into the preference
	public void SaveList()
	{
		// This is the inverse of GetSavedList.
		string friendlist = string.Join(Splitter.ToString(CultureInfo.InvariantCulture),Friends.ToArray());
		PlayerPrefs.SetString(FriendSaveKey,friendlist);
	}


	public void CheckMail(int id)
	{
		if (PhotonNetwork.connected) 
		{

			if(GameManager._gameManager.players [id-1].name == PlayerPrefs.GetString("username") || GameManager._gameManager.players [id-1].name == LanguageManager.Translate("ai"))
			{
			}

			int playerIndex=-1;


			for(int i=0;i<PhotonNetwork.playerList.Length;i++)
			{
				if(PhotonNetwork.playerList[i].ID==id)
				{
					playerIndex=i;
				}
			}
			if(playerIndex==-1)
			{
				return ;
			}

			for(int i=0;i<Friends.Count;i++)
			{
			}
		}
		
	}

	/// <summary>
	/// Photon callback that runs the seat checks again 3 s after someone leaves.
	/// </summary>
	public void OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
		Invoke("MailChecker",3f);	
	}

	#endregion
}
