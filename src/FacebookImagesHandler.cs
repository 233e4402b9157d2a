/*
 * Shows four player portraits, each with a loading indicator that Update spins. Start hides the
 * portraits and shows the indicators, and s, run after 3 seconds, swaps them back. For each seat,
 * UpdatePicN reads the seat's avatar number from the Photon player's custom properties. Number 9
 * builds the portrait from the matching friend texture held by _FaceBookMain. Any other number
 * picks a sprite from the GameManager avatar list, which is also copied into that manager's
 * profile image. ResetPlayerNSprite clears both the portrait and the held texture.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using ExitGames.Client.Photon;
public class FacebookImagesHandler : MonoBehaviour {
	public Image tp1,tp2,tp3,tp4;
    public Image tp1_Loading, tp2_Loading, tp3_Loading, tp4_Loading;
	/// <summary>
	/// Set by the first Awake only; later copies leave it pointing at the first one.
	/// </summary>
	public static FacebookImagesHandler instance;
	public GameObject _obj1;
	Vector3 rotationEuler;
	void Awake ()
	{
		if (instance == null)
			instance = this;
	}
	/// <summary>
	/// Returns the text after the first match of index, cut at the next '|'; e.g.
	/// "username:abc|id:7" with "username:" gives "abc". If index is absent, the whole data comes
	/// back unchanged.
	/// </summary>
	string _func_GetValue(string data, string index)
	{
		if (!data.Contains (index))
			return data;
		var value = data.Substring (data.IndexOf (index) + index.Length);
		if (value.Contains ("|")) {
			value = value.Remove (value.IndexOf ('|'));
		}
		return value;
	}
	public string GetfacebookIDorName(string name)
	{
		// A '|' means several fields, so the "usernamegame:" field is read; otherwise the
		// "username:" field is read.
		if (name.Contains ("|")) {
			return _func_GetValue(name,"usernamegame:");
		}
		return _func_GetValue(name,"username:");
	}
	void Start()
	{
		tp1.color=Color.clear;
		tp2.color=Color.clear;
		tp3.color=Color.clear;
		tp4.color=Color.clear;
		tp1_Loading.color = Color.white;
		tp2_Loading.color = Color.white;
		tp3_Loading.color = Color.white;
		tp4_Loading.color = Color.white;
		// Invoke finds the method by name, so renaming s stops this 3-second reveal.
		Invoke ("s", 3);
	}
	public void s()
	{
		// Dropping any pending call means a direct early call is not followed by a second one at 3
		// seconds.
		CancelInvoke ("s");
		tp1.color = Color.white;
		tp2.color = Color.white;
		tp3.color = Color.white;
		tp4.color = Color.white;
		tp1_Loading.color = Color.clear;
		tp2_Loading.color = Color.clear;
		tp3_Loading.color = Color.clear;
		tp4_Loading.color = Color.clear;
	}
	public void ProfilesMaker()
	{
		// Only pending ProfilesMaker calls are cancelled; the seat setters run at 2, 4, 6 and 8
		// seconds, seat 0 first.
		CancelInvoke ("ProfilesMaker");
		Invoke ("SetFacebookAvatar_1", 2.0f);
		Invoke ("SetFacebookAvatar_2", 4.0f);
		Invoke("SetFacebookAvatar_3",6.0f);
		Invoke ("SetFacebookAvatar_4",8.0f);
    }
	// Invoke cannot pass the seat, so each seat has its own setter (seats are 0-based).
	public void SetFacebookAvatar_1() { SetFacebookAvatar(0); }
	public void SetFacebookAvatar_2() { SetFacebookAvatar(1); }
	public void SetFacebookAvatar_3() { SetFacebookAvatar(2); }
	public void SetFacebookAvatar_4() { SetFacebookAvatar(3); }
	public void SetFacebookAvatar(int playernumber)
	{
		// The avatar check is reached only for seats not initially AI in online mode; the cast
		// unboxes the property and throws if it is missing or not an int.
		if (GameManager._gameManager.players [playernumber]._playerType_Initial != PlayerType.AI) {
			if (Config.config.gameMode == GameMode.Online) {
				if ((int)(NetworkGameManager.networkManager.players [playernumber].CustomProperties [PlayerKeys.PlayerAvatar.ToString ()]) == 9) {
				}
			}
		}
	}
	public void ResetPlayer1Sprite()
	{
		_FaceBookMain.instance.Friendtexture_1 = null;
		tp1.sprite = null;
	}
	public void ResetPlayer2Sprite()
	{
		_FaceBookMain.instance.Friendtexture_2 = null;
		tp2.sprite = null;
	}
	public void ResetPlayer3Sprite()
	{
		_FaceBookMain.instance.Friendtexture_3 = null;
		tp3.sprite = null;
	}
	public void ResetPlayer4Sprite()
	{
		_FaceBookMain.instance.Friendtexture_4 = null;
		tp4.sprite = null;
	}
	private void Update()
	{
		// Adds -90 degrees of z rotation per second to the shared angle, e.g. -45 after half a
		// second; all four indicators get the same rotation.
		rotationEuler += (Vector3.forward * (-90f) * Time.deltaTime);
        tp1_Loading.transform.rotation = Quaternion.Euler(rotationEuler);
        tp2_Loading.transform.rotation = Quaternion.Euler(rotationEuler);
        tp3_Loading.transform.rotation = Quaternion.Euler(rotationEuler);
        tp4_Loading.transform.rotation = Quaternion.Euler(rotationEuler);

    }
    public void UpdatePic1()
    {
        // Avatar 9 means a friend texture; the sprite covers the whole texture with its pivot at
        // the bottom-left corner.
        if ((int)(NetworkGameManager.networkManager.players[0].CustomProperties[PlayerKeys.PlayerAvatar.ToString()]) == 9)
        {
            tp1.sprite = Sprite.Create(_FaceBookMain.instance.Friendtexture_1, new Rect(0, 0, _FaceBookMain.instance.Friendtexture_1.width, _FaceBookMain.instance.Friendtexture_1.height), new Vector2(0, 0));
        }
        else
        {
            // Other numbers are 1-based into Avatars: 3 selects Avatars[2].
            GameManager._gameManager.playersProfileImage[0].sprite = GameManager._gameManager.Avatars[(int)(NetworkGameManager.networkManager.players[0].CustomProperties[PlayerKeys.PlayerAvatar.ToString()]) - 1];
            tp1.sprite = GameManager._gameManager.playersProfileImage[0].sprite;
        }
    }
    public void UpdatePic2()
    {
        
            // Same choice as UpdatePic1, for seat 1 and friend texture 2.
            if ((int)(NetworkGameManager.networkManager.players[1].CustomProperties[PlayerKeys.PlayerAvatar.ToString()]) == 9)
            {
                tp2.sprite = Sprite.Create(_FaceBookMain.instance.Friendtexture_2, new Rect(0, 0, _FaceBookMain.instance.Friendtexture_2.width, _FaceBookMain.instance.Friendtexture_2.height), new Vector2(0, 0));
            }
            else
            {
                GameManager._gameManager.playersProfileImage[1].sprite = GameManager._gameManager.Avatars[(int)(NetworkGameManager.networkManager.players[1].CustomProperties[PlayerKeys.PlayerAvatar.ToString()]) - 1];
                tp2.sprite = GameManager._gameManager.playersProfileImage[1].sprite;
            }
        
    }
    public void UpdatePic3()
    {
       

            // Same choice as UpdatePic1, for seat 2 and friend texture 3.
            if ((int)(NetworkGameManager.networkManager.players[2].CustomProperties[PlayerKeys.PlayerAvatar.ToString()]) == 9)
            {
                tp3.sprite = Sprite.Create(_FaceBookMain.instance.Friendtexture_3, new Rect(0, 0, _FaceBookMain.instance.Friendtexture_3.width, _FaceBookMain.instance.Friendtexture_3.height), new Vector2(0, 0));
            }
            else
            {
                GameManager._gameManager.playersProfileImage[2].sprite = GameManager._gameManager.Avatars[(int)(NetworkGameManager.networkManager.players[2].CustomProperties[PlayerKeys.PlayerAvatar.ToString()]) - 1];
                tp3.sprite = GameManager._gameManager.playersProfileImage[2].sprite;
            }
        
    }
    public void UpdatePic4()
    {
      

            // Same choice as UpdatePic1, for seat 3 and friend texture 4.
            if ((int)(NetworkGameManager.networkManager.players[3].CustomProperties[PlayerKeys.PlayerAvatar.ToString()]) == 9)
            {
                tp4.sprite = Sprite.Create(_FaceBookMain.instance.Friendtexture_4, new Rect(0, 0, _FaceBookMain.instance.Friendtexture_4.width, _FaceBookMain.instance.Friendtexture_4.height), new Vector2(0, 0));
            }
            else
            {
                GameManager._gameManager.playersProfileImage[3].sprite = GameManager._gameManager.Avatars[(int)(NetworkGameManager.networkManager.players[3].CustomProperties[PlayerKeys.PlayerAvatar.ToString()]) - 1];
                tp4.sprite = GameManager._gameManager.playersProfileImage[3].sprite;
            }

      
    }
}
