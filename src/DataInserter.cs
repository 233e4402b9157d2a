/*
 * Sends a user record to a server. Each Space press starts CreateUser, which posts the username,
 * password and email fields set in the inspector and prints the reply.
 */
using UnityEngine;
using System.Collections;

public class DataInserter : MonoBehaviour {

    private string link = "https://hosting.example/InsertData.php";
    public string username;
    public string password;
    public string email;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Each press starts its own coroutine, so repeated presses send repeated posts.
            StartCoroutine(CreateUser(username, password, email));
        }
    }

	public IEnumerator CreateUser (string username,  string password, string email) {
       
        WWWForm form = new WWWForm();
        form.AddField("username", username);
        form.AddField("password", password);
        form.AddField("email", email);

        WWW www = new WWW(link ,form);
        yield return www;
        print(www.text);
    }
}
