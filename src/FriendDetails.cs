/*
 * Drives one friend plate in the friend list. FriendListGUI creates the plate and passes a
 * FriendInfo to GetFriendDetails, which fills in the name, online status and colours. It shows the
 * join button only while the friend is in a room, and it keeps that room's name. JoinFriend looks
 * the room up in the lobby room list, then either refuses with a popup, asks for a password or
 * joins through the network manager. RemoveFriend takes the entry out of the owning list.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Facebook;
using ArabicSupport;


public class FriendDetails : MonoBehaviour {

	public Text NameTxt;
	public Text StatTxt;
	public GameObject ButJoin;
	private string _roomName = string.Empty;

	public PUNFriendList.FriendListGUI _list;
	private FriendInfo _friendinfo;
	public Image img;
	void Start()
	{
		// The list is found by the name the singleton reports, because FriendListGUI renames its
		// own GameObject to FriendListName.
		_list = GameObject.Find(PUNFriendList.FriendListGUI.Instance.FriendListName).GetComponent<PUNFriendList.FriendListGUI>();
		img.color = Color.white;
	}	
	
	public void GetFriendDetails(FriendInfo details)
	{
		_friendinfo = details;
		// Only the first non-empty piece before the separator is shown, so "abc@@@@@x" shows
		// "abc". A name made only of separators falls back to the full string.
		string[] TrimedName = details.Name.Split(new string[]{"@@@@@"}, StringSplitOptions.RemoveEmptyEntries);
		if(TrimedName.Length >0){
			NameTxt.text = Arabic.Parse(TrimedName[0]);
		}else{
			NameTxt.text = Arabic.Parse(details.Name);
		}
		if(StatTxt!=null && details.IsOnline)
		{
			StatTxt.text = "(Online)";
			GetComponent<Image>().color = Color.grey;
			StatTxt.color = Color.green;
		}
		else if(StatTxt!=null && !details.IsOnline)
		{
			StatTxt.text = "(Offline)";
			GetComponent<Image>().color = Color.black;
			StatTxt.color = Color.grey;
		}
		
		ButJoin.SetActive(details.IsInRoom);
        // JoinFriend returns early when this stored room name is null or empty.
        _roomName = details.Room;
		
	}

	public void JoinFriend()
	{
        if (string.IsNullOrEmpty(_roomName)) return;

        // Poll Room List
        if (PhotonNetwork.insideLobby)
        {
            // Keeps the last matching index. A value of -1 means no room in the current lobby list
            // has that name.
            int i = -1;
            for (int j = 0; j < PhotonNetwork.GetRoomList().Length; j++)
                if (PhotonNetwork.GetRoomList()[j].name == _roomName)
                    i = j;
            if (i == -1)
            {
                Popup._popup.ShowPop("CantFindRoom");
                return;
            }
            RoomInfo roomInfo = PhotonNetwork.GetRoomList()[i];
            // A room holding four or more players is treated as full.
            if (roomInfo.playerCount >= 4)
            {
                Popup._popup.ShowPop("roomfull");
                return;
            }
            if (roomInfo.customProperties[RoomKeys.State.ToString()].ToString() != "Waiting")
            {
                Popup._popup.ShowPop("roomPlaying");
                return;
            }
            // A non-empty Password property sends the player to the password popup, which receives
            // the room name and the stored password.
            if (roomInfo.customProperties[RoomKeys.Password.ToString()].ToString().Length > 0)
            {
                PopUpPassword._popupPassword.ShowPopup(_roomName, roomInfo.customProperties[RoomKeys.Password.ToString()].ToString());

            }
            else
            {
                NetworkGameManager.networkManager.JoinRoom__friendlist(_roomName, _list);
            }
        }
	}


	public void RemoveFriend() {
		_list.RemoveFriend(NameTxt.text);
		if(_friendinfo!=null)
			_list.RemoveFriend(_friendinfo);

		// When the last name is gone, the plate is blanked rather than destroyed.
		if(_list.Friends.Count == 0) {
			NameTxt.text = " ";
			StatTxt.text = " ";
			GetComponent<Image>().color = Color.clear;
			ButJoin.SetActive(false);
			_roomName = string.Empty;
			img.color = Color.clear;
		}
		else {
			img.color = Color.white;
		}
	}
}
