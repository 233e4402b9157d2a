/*
 * Opens the kick or info panel for a seat chosen by its 1-based ID and remembers that seat in
 * mainID, which KickPlayer and PlayersInfoHandler read. An AI seat still named with the translated
 * "ai" label opens the kick panel. Other seats open the info panel only outside offline mode.
 */
using UnityEngine;
using Facebook;
using UnityEngine.UI;


public class PlayersHandlerManager : MonoBehaviour {

	public GameObject Panel_KickPlayer;
	public GameObject Panel_InfoPlayer;
	public static PlayersHandlerManager instance;
	/// <summary>
	/// Seat IDs run from 1 to 4 and index players at ID-1, so 4 reads players[3].
	/// </summary>
	public int mainID = 4;
	public void Awake() {
		if (instance == null) {
			instance = this;
		}
	}


	public void HandlerPlayer(int ID) {
		mainID = ID;
		if(GameManager._gameManager.players[ID-1]._playerType_Initial ==PlayerType.AI){
			if(GameManager._gameManager.players[ID-1].name ==LanguageManager.Translate("ai")){
				Panel_KickPlayer.gameObject.SetActive(true);
				return;
			}
			if(Config.config.gameMode == GameMode.offline) {
				return;
			}
			Panel_InfoPlayer.gameObject.SetActive(true);
		}
		else {
			if(Config.config.gameMode == GameMode.offline) {
				return;
			}
			Panel_InfoPlayer.gameObject.SetActive(true);
			
		}
	}
	
	public void ClosePanels() {
		Panel_KickPlayer.gameObject.SetActive(false);
		Panel_InfoPlayer.gameObject.SetActive(false);
	}

	public void KickPlayer(int ID) {
		// The argument is replaced by the seat stored by HandlerPlayer, so the kick targets the
		// seat whose panel was opened.
		ID = mainID;
		if(GameManager._gameManager.players[ID-1].name == LanguageManager.Translate("ai")) {
			if(GameManager._gameManager.players[ID-1]._playerType_Initial==PlayerType.AI) {
				if(GameManager._gameManager.players[ID-1]._playerType_Initial == PlayerType.AI) {
					if(GameManager._gameManager.players[ID-1]._playerType_Initial != PlayerType.NONE) {
						GameManager._gameManager.UI_KickPlayer(ID);
					}
				}
			}
		}
	}
	
}
