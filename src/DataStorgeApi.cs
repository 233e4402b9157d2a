/*
 * Keeps one persistent instance that logs the player in to a remote storage API and sends score
 * and money values to it. Start launches SignUp and restores Gold from PlayerPrefs. A successful
 * SignUp stores the first field of the reply under "id" and then starts SetScore. Every request
 * posts the APP key and game key from Config, and the known failure replies are recorded in the
 * private error field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DataStorgeApi : MonoBehaviour
{
	public static DataStorgeApi _DataStorgeApi;
	public string textTest;
	private string error;
	
	public bool yielding = true;
	/// <summary>
	/// The object survives scene loads. A copy from a scene loaded again is destroyed, so the first
	/// instance stays _DataStorgeApi.
	/// </summary>
	public void Awake()
	{
		if (_DataStorgeApi != null)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		_DataStorgeApi = this;

	}
	void Start () {
		StartCoroutine(SignUp());
		// StartCoroutine runs SignUp up to its first yield, so the login request is already sent
		// before Gold is restored.
		if (PlayerPrefs.HasKey("Gold"))
		{
			PlayerInfo._instance.Gold = PlayerPrefs.GetInt("Gold");
		}
		else
		{
			// Only an exact Gold of 201 adds PlayerInfo.MainGold_GoldGeneral. Otherwise, with no
			// "Gold" key, GetInt returns 0 and Gold becomes 0.
			if (PlayerInfo._instance.Gold == 201)
			{
				PlayerInfo._instance.increaseMoneyByAmount(PlayerInfo.MainGold_GoldGeneral);
			}
			else
			{
				PlayerInfo._instance.Gold = PlayerPrefs.GetInt("Gold");
			}
		}
	
	}
	public IEnumerator SignUp() {
		WWWForm data = new WWWForm();
		data.AddField("APP_key",Config.authenticationDataStorage);
		data.AddField("gameKEY",Config.gameKeyDataStorage);
		
		 data.AddField("shadow_username",PlayerPrefs.GetString("google_analytics_clientid_pref_key"));
		Debug.Log("(*************************");   
		 Debug.Log(PlayerPrefs.GetString("google_analytics_clientid_pref_key"));
		Debug.Log("(*************************");

		WWW _www = new WWW(Config.urlDataStorage+"api/shadow_login", data);
		yield return _www;
			
		// The transport error is checked before the reply text; the four known error replies are
		// recorded and end the coroutine without a retry.
		if (!string.IsNullOrEmpty(_www.error))
		{
			error = _www.error;
		}else if (_www.text == "wrong")
		{
			error = "APP KEY IS MISSING OR WRONG";
		}else if (_www.text == "error")
		{
			error = "ANY OF THE NEEDED IS MISSING  ";
		}else if (_www.text == "bye")
		{
			error = "gameKEY IS invalid ";
		}else if (_www.text == "false")
		{
			error = "gameKEY IS invalid ";
		}else if (_www.text.Contains("<title>Database Error</title>"))
		{
			// A fresh SignUp starts 3 s later; the Gold restore is not repeated.
			yield return new WaitForSeconds(3f);
			StartCoroutine(SignUp());
		}
		else
		{
		
			// Every other reply of a request that did not fail lands here, even an empty one. Split
			// always returns at least one element, so fields[0] exists.
			string[] fields = _www.text.Split(',');
			
			Debug.Log(_www.text);
			for (int i = 0; i < fields.Length; i++)
			{
				Debug.Log("String : " + fields[i]);
			}
			PlayerPrefs.SetString("id",fields[0]);
			StartCoroutine(SetScore());
		}
	}

	public void UpdateMoney()
	{
	}
	/// <summary>
	/// Posts the current Gold to api/setmoney; any reply other than the listed strings is ignored.
	/// </summary>
	public IEnumerator LoadMoneyFromServer() {
		WWWForm data = new WWWForm();
		data.AddField("APP_key",Config.authenticationDataStorage);
		data.AddField("gameKEY",Config.gameKeyDataStorage);
		data.AddField("newmoney",PlayerInfo._instance.Gold);
		WWW _www = new WWW(Config.urlDataStorage+"api/setmoney", data);
		yield return _www;
		
		if (_www.text == "wrong")
		{
			error = "APP KEY IS MISSING OR WRONG";
		}else if (_www.text == "error")
		{
			error = "ANY OF THE NEEDED IS MISSING  ";
		}else if (_www.text == "bye")
		{
			error = "gameKEY IS invalid ";
		}else if (_www.text == "false")
		{
			error = "gameKEY IS invalid ";
		}else if (_www.text.Contains("<title>Database Error</title>"))
		{
			UpdateMoney();
		}
	}
	/// <summary>
	/// Posts PlayerInfo._instance.Score to api/setscore after SignUp has stored the id; the reply
	/// is logged and only the four known error strings are recorded.
	/// </summary>
	public IEnumerator SetScore() {
		WWWForm data = new WWWForm();
		data.AddField("APP_key",Config.authenticationDataStorage);
		data.AddField("gameKEY",Config.gameKeyDataStorage);
		data.AddField("newscore",PlayerInfo._instance.Score);
		WWW _www = new WWW(Config.urlDataStorage+"api/setscore", data);
		yield return _www;
		Debug.Log(_www.text);

		if (_www.text == "wrong")
		{
			error = "APP KEY IS MISSING OR WRONG";
		}else if (_www.text == "error")
		{
			error = "ANY OF THE NEEDED IS MISSING  ";
		}else if (_www.text == "bye")
		{
			error = "gameKEY IS invalid ";
		}else if (_www.text == "false")
		{
			error = "gameKEY IS invalid ";
		}
		
	}
	
}
