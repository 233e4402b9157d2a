/*
 * Signs a player in to a game server after a Facebook login. Submit either sets a guest name or
 * runs StartGetEn. StartGetEn fetches key strings, Base64-decodes them into PlayerInfo and then
 * starts Register, which posts the encrypted Facebook ID and reads a GlobalID from the reply. A
 * new account runs the two PlayerInfo initializers, a returning one triggers a data fetch through
 * _Php_DataHandler, and an unexpected reply quits the application.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class RegisterSystem : MonoBehaviour
{

    public static RegisterSystem instance;
    public string _userName;
    public string _password;
    public string _confirmPassword;
    private string form;
    private bool emailValid;

    public string uri = string.Empty;
    public string guri = string.Empty;
    public string GetEn = string.Empty;
   public string gameKey = "YOUR_GAME_KEY";

    List<string> randomSpecialKeys = new List<string>();

    /// <summary>
    /// Only the first instance becomes the shared one; later copies stay alive but are not
    /// referenced by instance.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            return;
        }
    }


    public void Submit()
    {
        if (_FaceBookMain.instance.isLoggedIn())
        {
            StartCoroutine(StartGetEn());
        }
        else
        {
            PlayerInfo._instance.SetUserName_Guest();
        }
    }

    void Update()
    {

    }

    private IEnumerator StartGetEn()
    {
        WWWForm form = new WWWForm();
        form.AddField("gameKeyPost", gameKey);
        form.AddField("EncryptionKeyPost", PlayerInfo._instance.EncryptionKey);
        form.AddField("EncryptionKey2Post", PlayerInfo._instance.EncryptionKey2);

        WWW www = new WWW(GetEn, form);
        yield return www;

        // A reply without this marker quits the app, so the server text must contain it on
        // success.
        if (www.text.Contains("found the t"))
        {

            // Each value is cut out with _func_GetValue, Base64-decoded and read as UTF-8. These
            // must be set before Register runs, because Register encrypts with EncryptionKey.
            PlayerInfo._instance.EncryptionKey = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(_func_GetValue(www.text.ToString(), "EncryptionKey:")));
            PlayerInfo._instance.EncryptionKey2 = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(_func_GetValue(www.text.ToString(), "FKey:")));
            PlayerInfo._instance.pmprase = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(_func_GetValue(www.text.ToString(), "pmprase:")));

            StartCoroutine(Register());
        }
        else
        {
            Application.Quit();
        }

    }
    private IEnumerator Register()
    {
      
        WWWForm form = new WWWForm();
        form.AddField("usernamePost", EncryptionHelper.instance.EncryptString(PlayerInfo._instance.facebookID, PlayerInfo._instance.EncryptionKey));

        form.AddField("gameKeyPost", gameKey);
        form.AddField("passwordPost", PlayerInfo.authenticationDataStorage);

        WWW www = new WWW(uri, form);

        yield return www;

        if (www.text.Contains("Created"))
        {

            // A non-numeric value makes int.Parse throw, which ends the coroutine before the
            // initializers run.
            PlayerInfo._instance.GlobalID = int.Parse(_func_GetValue(www.text.ToString(), "GlobalID:"));
            PlayerInfo._instance._RegisterFunctions__Initialize_A();
            PlayerInfo._instance._RegisterFunctions__Initialize_B();


        }
        else if (www.text.Contains("Logged In"))
        {
            PlayerInfo._instance.GlobalID = int.Parse(_func_GetValue(www.text.ToString(), "GlobalID:"));
            // GlobalID is assigned first because the fetch posts it.
            _Php_DataHandler._instance._MaionFunction_Fetch_UserData();





        }
        else
        {
            // A duplicate email or username ends quietly without quitting; every other reply
            // quits.
            if (www.text.Contains("Duplicate")&& www.text.Contains("email")  )
            {
                yield break;
            }
            if (www.text.Contains("Duplicate") && www.text.Contains("username"))
            {
                yield break;
            }
            Application.Quit();
        }




    }
    /// <summary>
    /// Returns the text after the first occurrence of index, up to the next '|': data
    /// "GlobalID:42|x" with index "GlobalID:" gives "42".
    /// </summary>
    private string _func_GetValue(string data, string index)
    {
        string value = data.Substring((data.IndexOf(index) + index.Length));
        if (value.Contains("|"))
        {
            value = value.Remove(value.IndexOf('|'));
        }
        return value;
    }
}
