/*
 * Opens a social page or share dialog in the browser, chosen by _socialMediaType, and pays a
 * one-time gold reward for sharing. OpenPage picks the target. Instagram just opens a profile
 * page. Twitter opens a tweet intent with text and a store link. Facebook builds a feed-dialog URL
 * through FacebookShare. Each reward is guarded by its own PlayerPrefs key, so a network pays only
 * while that key is absent.
 */
using UnityEngine;

public class ShareSocial : MonoBehaviour
{
	public enum SocialMediaType{
		Twitter,
		Instagram,
		facebook
	}
		public SocialMediaType _socialMediaType;
	string linktogame;
	string ID;

	//TWITTER
string Name = "Check this amazing Game!";
string discription = string.Empty;
string link_Google = "https://play.google.com/store/apps/details?id=com.mirenex.sheesh&hl=en";
string link_ioS = "https://itunes.apple.com/am/app/shysh/id1104775938?mt=8";
	private string twitter_address    = "http://twitter.com/intent/tweet/";
	private string twitter_language   = "EN";
	
	
	//FACEBOOK

	string facebook            = "www.facebook.com/dialog/feed";
	private string fbID               = "?app_id=YOUR_FACEBOOK_APP_ID";
	string link               = string.Empty;
	string caption            = "You";
	string pic                = string.Empty;
	string redirect           = "www.facebook.com";

	public string Link_GP       = "https://play.google.com/store/apps/details?id=com.obrimex.ca";
	public string Link_APP      = "itms-apps://itunes.apple.com/app/idYOUR_APP_ID";
	public string Picture       = "http://s19.postimg.org/e17xqpje9/poster2.png";
	
	
	public  string AppID_GP       = "com.obrimex.ca";
	public  string AppID_APP      = "99999999";
	
	// Use this for initialization
	void Start ()
	{
	}
	private void Update()
	{
	}
	public void OpenPage(){
		switch (_socialMediaType) {
		case SocialMediaType.Instagram:
			Application.OpenURL("https://www.instagram.com/sheesh.game/");
			break;
		case SocialMediaType.Twitter:
	// Only Name is URL-escaped; discription and the store link are appended as they are, joined by
	// newline characters.
	Application.OpenURL(twitter_address + "?text=" + WWW.EscapeURL(Name) + "\n" + discription + "\n" + link_Google);
			if(Config.config.gameMode == GameMode.Online){
			// The Twitter reward is paid 10 seconds later, and only in Online mode. Invoke
			// looks the method up by name, so renaming share stops the payout.
			Invoke ("share", 10f);
			}
			

			break;
	case SocialMediaType.facebook:
			FacebookShare ();
			// The key is written before the money is added, so a later tap finds it and pays
			// nothing; unlike Twitter, this pays at once and in any game mode.
			if (!PlayerPrefs.HasKey ("ShareReward_Facebook")) {
				PlayerPrefs.SetString ("ShareReward_Facebook", "Obtained");
				PlayerInfo._instance.increaseMoneyByAmount (PlayerInfo.MainGold_GoldGeneral);
			}
			break;
		}
	}
	/// <summary>
	/// Called by Invoke from OpenPage; the PlayerPrefs key stops repeated tweets from paying twice.
	/// </summary>
	void share(){
		if (!PlayerPrefs.HasKey ("ShareReward_Twitter")) {
			PlayerPrefs.SetString ("ShareReward_Twitter", "Obtained");
			PlayerInfo._instance.increaseMoneyByAmount (PlayerInfo.MainGold_GoldGeneral);
		}
	}
	public void FacebookShare()
	{
		caption="!!!";
		linktogame = link_Google;
		ID = AppID_GP;
		string url = "https://www.facebook.com/dialog/feed"
			+ "?app_id=" + ID
				+ "&link=" + linktogame
				+ "&picture=" + pic
				+ "&name=" + SpaceHere(Name)
					+ "&caption=" + SpaceHere(caption)
					+ "&description=" + SpaceHere(discription)
					+ "&redirect_uri=" + "https://" + "facebook.com/";

Application.OpenURL(url);

		
		
	}
	
	/// <summary>
	/// Encodes only spaces, so "Check this" becomes "Check%20this"; all other characters pass
	/// through unchanged.
	/// </summary>
	private string SpaceHere(string val)

	{
		
		return val.Replace(" ", "%20");
	}
}
