/*
 * Runs the private-table screen. GenerateTeamCode creates a room through KeysHolder and shows its
 * code. JoinRoom joins by the typed code and, on success, closes the dialog, activates the table
 * and starts play with 4. Update marks seats 2 to 4 as found as the Photon room fills.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook;
using TMPro;
public class PrivateTable : MonoBehaviour {

	public TMP_InputField _inputField;
	public int randomlyGeneratedRoomNumber;
	public TextMeshProUGUI TeamCodeText ;
	public Sprite sAdd,sFoundPlayer;
	public Image img2,img3,img4;
	public SacrificeMoney _sm;
	public FriendTables FT;
	public DialogCall DC;

	public void GenerateTeamCode () {
		KeysHolder.instance.CreasteRoom_Table();
		TeamCodeText.text = KeysHolder.instance.GetGeneralKey();
	}
	public void JoinRoom() {
		// The room name is the table prefix followed by the typed code; nothing happens if
		// KeysHolder reports failure.
		if(KeysHolder.instance.JoinRoom_Table(KeysHolder.roomName_Tables+ _inputField.text)){
			DC.Close_Object();
			FT._activate_table(_inputField.text);
			_sm.__Button__Play(4);
		}
	}
	public void SendCode() {
		_FaceBookMain.instance._AppRequest_InviteFriends_Code();
		
	}
	public void __Button_StartGame(){
		if(Config.config.gameMode == GameMode.Online) {
			_sm.__Button__Play(4);
		}
	}

	// Update is called once per frame

	void Update () {
		if(Config.config.gameMode == GameMode.Online && PhotonNetwork.connected) {
			// Seat n shows the found sprite once the room holds at least n players, so 3 players
			// mark seats 2 and 3.
			if(PhotonNetwork.inRoom && PhotonNetwork.room.playerCount >= 2) {
				img2.sprite = sFoundPlayer;
			} else {
				img2.sprite = sAdd;
			}
			if(PhotonNetwork.inRoom && PhotonNetwork.room.playerCount >= 3) {
				img3.sprite = sFoundPlayer;
			} else {
				img3.sprite = sAdd;
			}
			if(PhotonNetwork.inRoom && PhotonNetwork.room.playerCount >= 4) {
				img4.sprite = sFoundPlayer;
			} else {
				img4.sprite = sAdd;
			}
		}
	}
}
