/*
 * Shows the player's chosen avatar, logo or token sprite, read from PlayerPrefs each time the
 * object starts or is enabled. In the main menu it sets a UI Image, in an offline game it sets a
 * SpriteRenderer, and in other modes it does nothing. Saved selections are 1-based indexes into
 * images, and -300 marks a hidden logo or token.
 */
using UnityEngine ;
using UnityEngine.UI;

public class UseItem : MonoBehaviour
{
	public ItemPlace _itemPlace;
	public ItemType  _itemType;
	public Sprite[]  images;

	void Start()  
	{
		Init();
	}
	void OnEnable()
	{
		Init();
	}

	public void Init()
	{
		if(_itemPlace == ItemPlace.MainMenu)
		{
			switch(_itemType)
			{
			case ItemType.Avatar:
				// Avatar 9 is not taken from images. Its picture comes from the Facebook helper
				// instead.
				if(PlayerPrefs.GetInt("Selected_Avatar")!=9)
				{
					// A saved avatar of 3 shows images[2].
					GetComponent<Image>().sprite = images[PlayerPrefs.GetInt("Selected_Avatar")-1];
				}else
				{
					_FaceBookMain.instance.UpdateThePic();
				}
					break;
			case ItemType.Logo:
				if(PlayerPrefs.GetInt("Selected_Logo") != -300)
				{
					GetComponent<Image>().color = Color.white ;
					GetComponent<Image>().sprite = images[PlayerPrefs.GetInt("Selected_Logo")-1];
				}else
				{
					// When hidden, the image is made fully transparent and its sprite is left
					// unchanged.
					GetComponent<Image>().color = Color.clear ;
				} 
				// The selection is also copied under a second key each time the menu shows it.
				PlayerPrefs.SetInt("faceBookLogo" , PlayerPrefs.GetInt("Selected_Logo"));
				break;
			case ItemType.Token:
				if(PlayerPrefs.GetInt("Selected_Token") != -300)
				{
					GetComponent<Image>().color = Color.white ;
					GetComponent<Image>().sprite = images[PlayerPrefs.GetInt("Selected_Token")-1];
				}else
				{
					GetComponent<Image>().color = Color.clear ;
				}
				PlayerPrefs.SetInt("faceBookToken" , PlayerPrefs.GetInt("Selected_Token"));
				break;
			}
		}else if(Config.config.gameMode == GameMode.offline)
		{
			switch(_itemType)
			{
			case ItemType.Avatar:
				GetComponent<SpriteRenderer>().sprite = images[PlayerPrefs.GetInt("Selected_Avatar")-1];
					break;
			case ItemType.Logo:
				// -300 (hidden) has no sprite here, so the renderer keeps its own.
				if(PlayerPrefs.GetInt("Selected_Logo") != -300)
				{
					GetComponent<SpriteRenderer>().sprite = images[PlayerPrefs.GetInt("Selected_Logo")-1];
				}
				break;
			case ItemType.Token:
				if(PlayerPrefs.GetInt("Selected_Token") != -300)
				{
					GetComponent<SpriteRenderer>().sprite = images[PlayerPrefs.GetInt("Selected_Token")-1];
				}
				break;
			}
		}
	}
}
