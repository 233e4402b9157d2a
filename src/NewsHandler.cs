using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;
using TMPro;
using System.Text;
using ArabicSupport;


/// <summary>
/// Shows three news items in the current language, taken from a server reply of "key:value" pairs
/// separated by '|'.
/// </summary>
public class NewsHandler : MonoBehaviour
{
    public string url_getvalues = string.Empty;
    public TextMeshProUGUI news1;
    public TextMeshProUGUI news2;
    public TextMeshProUGUI news3;
    string newsReply;

    private void OnEnable()
    {
        resettext();
        StopAllCoroutines();
        StartCoroutine(ObtainNews());
    }
    string _func_GetValue(string data, string index)
    {
        // Takes everything after the first match of index up to the next '|'. For "a:x|b:y" with
        // "b:" the result is "y". A missing key gives an empty string.
        if (!data.Contains(index))
        {
            return string.Empty;
        }
        string tempData = data.Substring(data.IndexOf(index) + index.Length);
        if (tempData.Contains("|"))
        {
            tempData = tempData.Remove(tempData.IndexOf('|'));
        }
        return tempData;
    }

    void resettext()
    {
        news1.text = string.Empty;
        news2.text = string.Empty;
        news3.text = string.Empty;
    }

    void updatetexts()
    {
        if (PlayerPrefs.GetString("GAME_LANGUAGE") == "EN")
        {
            news1.text = _func_GetValue(newsReply, "news_english1:");  
            news2.text = _func_GetValue(newsReply, "news_english2:");
            news3.text = _func_GetValue(newsReply, "news_english3:");

        }
        else
        {
            // Any language other than "EN" uses the Arabic keys, passed through Arabic.Parse
            // before display.
            news1.text = (Arabic.Parse(_func_GetValue(newsReply, "news_arabic1:")));
            news2.text = Arabic.Parse(_func_GetValue(newsReply, "news_arabic2:"));
            news3.text = Arabic.Parse(_func_GetValue(newsReply, "news_arabic3:"));
        }
    }

    IEnumerator ObtainNews()
    {
        WWWForm form = new WWWForm();
        // Posts the field "messagePost" with the value "news".
        DataProvider_PlusSufix__Post(ref form, "message", "news");
        WWW itemData = new WWW(url_getvalues, form);
        // newsReply stays unset until the reply arrives, so updatetexts runs only after the
        // wait.
        yield return itemData;
        newsReply = itemData.text;
        updatetexts();
    }

    void DataProvider_PlusSufix__Post(ref WWWForm form, string textPost, string text)
    {

        form.AddField((textPost + "Post"), text);
    }

    // Start is called before the first frame update
    void Start()
    {
        ObtainNews();

    }
}
