/*
 * Posts a login when F7 is pressed. SubmitLogin sends username and pass to uri and logs the reply,
 * then calls Login_Success or Login_Failed depending on whether the reply contains "Loged In".
 */
using UnityEngine;
using System.Collections;

public class LoginScript : MonoBehaviour
{
    public string username;
    public string pass;
    public string uri = string.Empty;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F7))
        {
            this.LoginAc();
        }
    }

    public void LoginAc()
    {
        StartCoroutine(this.SubmitLogin(this.username, this.pass));
    }

	private IEnumerator SubmitLogin(string us, string pw)
    {
        WWWForm form = new WWWForm();
        form.AddField("usernamePost", us);
        form.AddField("passwordPost", pw);
        WWW www = new WWW(this.uri, form);
        yield return www;
        Debug.Log(www.text);
        // Plain substring match on the exact spelling "Loged In"; any other reply text counts as
        // failure.
        if(www.text.Contains("Loged In"))
        {
            this.Login_Success();
        }
        else
        {
            this.Login_Failed();
        }

    }

    private void Login_Success()
    {
        Debug.Log("Unity : Logged in SUCCESS");
    }

    private void Login_Failed()
    {
        Debug.Log("Unity : Logged in FAILED");
    }


}
