using UnityEngine;

public class PlayerTurnText : MonoBehaviour {

	private UnityEngine.UI.Text text;

	// Use this for initialization
	void Start () {
		text = GetComponent<UnityEngine.UI.Text>();
	}
	
	// Update is called once per frame
	void Update () {
		// Rebuilt every frame so it follows both playerTurn and the current language.
		text.text = (GameManager._gameManager.playerTurn  + "     :  " + LanguageManager.Translate("_player_turn"));
	}
}
