/*
 * Enables a solo-start button only while an internet check succeeds. Start disables the button,
 * fetches the first 80 characters of a web page through GetHtmlFromUri, and enables the button
 * only if they contain an expected marker. Update repeats this check every three seconds by
 * calling Start again.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;
using UnityEngine.UI;

public class NetworkCheck : MonoBehaviour
{
    public Button buttonStartSolo;
    public string levelName;

    float timer;

    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                // Only status codes 200 to 298 count as success; any other code leaves html empty.
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document
                        char[] cs = new char[80];
                        // ReadBlock may fill fewer than 80 characters on a short reply. The
                        // unfilled slots stay '\0' and are still appended.
                        reader.ReadBlock(cs, 0, cs.Length);
                        foreach (char ch in cs)
                        {
                            html += ch;
                        }
                    }
                }
            }
        }
        catch
        {
            // Any exception returns an empty string, including a failed connection or an error
            // status that GetResponse throws as a WebException.
            return string.Empty;
        }
        return html;
    }

    void Start()
    {

        buttonStartSolo.interactable = false;
        // GetResponse is a blocking call, so each check waits on the main thread until the reply
        // arrives.
        string HtmlText = GetHtmlFromUri("http://google.com");
        if (HtmlText == string.Empty)
        {
            Debug.Log("Connection Not Found");
            buttonStartSolo.interactable = false;

        }
        else if (!HtmlText.Contains("schema.org/WebPage"))
        {
            buttonStartSolo.interactable = false;
        }
        else
        {
            buttonStartSolo.interactable = true;
            Debug.Log("Connection Found");
        }
    }


    private void Update()
    {
        timer += Time.deltaTime;
        if (timer > 3)
        {
            Start();
            timer = 0;

        }
    }
}
