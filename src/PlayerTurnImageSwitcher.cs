/*
 * On every frame, shows which of four seats holds the turn. The image whose number equals
 * GameManager's playerTurn gets full alpha, and the other three drop to 0.3 alpha. The overload
 * that takes an OutlineBlink also switches blinking on or off, but Update calls only the
 * image-only overload.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook;


public class PlayerTurnImageSwitcher : MonoBehaviour {
	Color cWhite;
	Color cHalf_shade;
	public OutlineBlink obimgPlayer1;
	public OutlineBlink obimgPlayer2;
	public OutlineBlink obimgPlayer3;
	public OutlineBlink obimgPlayer4;
	public Image imgTurn_1,imgTurn_2,imgTurn_3,imgTurn_4;

	// Use this for initialization
	void Start () {
		// The colours are set in Start, so Update's tint depends on Start having run.
		cWhite = new Color(1,1,1,1);
		cHalf_shade = new Color(1,1,1,0.3f);
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager._gameManager.playerTurn == 1) {
			setPlayerColorVisible(true, ref  imgTurn_1);
		} else {
			setPlayerColorVisible(false,ref  imgTurn_1);
		}
		
		if(GameManager._gameManager.playerTurn == 2) {
			setPlayerColorVisible(true, ref  imgTurn_2);
		} else {
			setPlayerColorVisible(false,ref  imgTurn_2);
		}
		
		if(GameManager._gameManager.playerTurn == 3) {
			setPlayerColorVisible(true, ref  imgTurn_3);
		} else {
			setPlayerColorVisible(false,ref  imgTurn_3);
		}
		
		if(GameManager._gameManager.playerTurn == 4) {
			setPlayerColorVisible(true, ref  imgTurn_4);
		} else {
			setPlayerColorVisible(false,ref  imgTurn_4);
		}
	}

	public  void setPlayerColorVisible (bool visible, ref Image img, ref OutlineBlink blinker) {
		if(visible) {
			if(img.color != Color.white || img.color != blinker.cFaded) {
				img.color = cWhite;
			}
			blinker.AllowedtoBlink(true);
		} else {
			// A hidden seat is set to the faded colour on every call, even when it is already
			// faded.
			img.color = cHalf_shade;
			blinker.AllowedtoBlink(false);
		}
		
	}

	public  void setPlayerColorVisible (bool visible, ref Image img) {
		if(visible) {
			// A visible image is only written when its colour differs from white.
			if(img.color != Color.white) {
				img.color = cWhite;
			}
		} else {
			img.color = cHalf_shade;
		}
		
	}
}
