/*
 * Fills the player info panel for the seat in PlayersHandlerManager.mainID. On enable it decides
 * whether the add-friend button shows, asks for the seat's data by ID for players who are not AI,
 * and copies that seat's portrait. After that, the flag from PlayerInfoTarget and the portrait
 * refresh once a second. Player names are parsed as '|'-separated "key:value" fields.
 */
using System;
using UnityEngine;
using Facebook;
using UnityEngine.UI;

public class PlayersInfoHandler : MonoBehaviour {

	public int ID;
	public Image mainimg,img1,img2,img3,img4;
	public GameObject ButtonAddFriend;
	private float timer;
	public Image img_flag;
	private void Start() {

	}
	
	private void Update() {
		timer += Time.deltaTime;
		if(timer >=1.0f) {
			timer =0;
			updatetheotherguyflag();
			UpdateTheProfilerpic();
			
		}
	}

	/// <summary>
	/// Returns the text after index up to the next '|', or the whole string when index is absent.
	/// With "usernamegame:abc|ID:7", "ID:" gives "7" and "usernamegame:" gives "abc".
	/// </summary>
	private string _func_GetValue(string data, string index) {
		if(!data.Contains(index)) {
			return data;
		}
		string val = data.Substring(data.IndexOf(index)+ index.Length);

		if(val.Contains("|")) {
			val = val.Remove(val.IndexOf('|'));
		}
		return val;
	}
	public string GetfacebookIDorName(string name) {
		return _func_GetValue(name,"usernamegame:");
		
	}
	public string GetID(string name) {
		return _func_GetValue(name,"ID:");
		
	}
	public bool CheckIfOtherGuyIsRegisterUser(string name) { /// Register users only contain '|' sign
		if(name.Contains("|")) {
			return true;
		}
		return false;
		
	}
	private void OnEnable() {
		ID = PlayersHandlerManager.instance.mainID;
		if(Config.config.gameMode == GameMode.Online) {
			// The button hides when the seat number equals the local Photon player ID or when the
			// seat's name has no '|'.
			if(ID== PhotonNetwork.player.ID) {
				ButtonAddFriend.gameObject.SetActive(false);
			} else if(!CheckIfOtherGuyIsRegisterUser(GameManager._gameManager.players[ID-1].name)) {
				ButtonAddFriend.gameObject.SetActive(false);
			} else {
				ButtonAddFriend.gameObject.SetActive(true);
			}
		}

		if(GameManager._gameManager.players[ID-1]._playerType_Initial != PlayerType.AI) {
			GetInfoOfOtherplayerFromDastabase(GetID(GameManager._gameManager.players[ID-1].name));
		}
		UpdateTheProfilerpic();
	}
	public void SendInvite() {
		_Php_DataHandler._instance._MainFuction_AddFriend_useInGame(GameManager._gameManager.players[ID-1].name);
	}
	public void GetInfoOfOtherplayerFromDastabase(string ID) {
		_Php_DataHandler._instance._MaionFunction_Fetch_UserData_TARGETOTHERPLAYER(ID);
	}
	public void updatetheotherguyflag() {
		// The country code is cast straight to the CountriesNames enum.
		img_flag.sprite = CountriesFlags.LoadFlag((CountriesFlags.CountriesNames)(PlayerInfoTarget.instance.CountryCode));
	}
	public void UpdateTheProfilerpic() {
		// Keyed on the manager's current mainID rather than the ID captured on enable. The sprite
		// is only reassigned when the names differ.
		switch(PlayersHandlerManager.instance.mainID) {
		case 1:
			if(mainimg.sprite.name != img1.sprite.name) {
				mainimg.sprite = img1.sprite;
			}
			break;
		case 2:
			if(mainimg.sprite.name != img2.sprite.name) {
				mainimg.sprite = img2.sprite;
			}
			break;
		case 3:
			if(mainimg.sprite.name != img3.sprite.name) {
				mainimg.sprite = img3.sprite;
			}
			break;
		case 4:
			if(mainimg.sprite.name != img4.sprite.name) {
				mainimg.sprite = img4.sprite;
			}
			break;
			
		}
	}
}
