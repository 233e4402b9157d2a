/*
 * Downloads a semicolon-separated list when the component starts, then stores and prints the
 * pieces. getDataValue reads one "key:value|" field out of a string.
 */
using UnityEngine;
using System.Collections;

public class DataLoader : MonoBehaviour {

    public string[] items;
    // Use this for initialization
    IEnumerator Start()
    {

        WWW itemData = new WWW("http://items.example/itemsdata.php");
        yield return itemData;
        // A reply "a;b;" splits into "a", "b" and a trailing "".
        items = itemData.text.Split(';');
        for (int i = 0; i < items.Length; i++)
        {
            print(items[i]);
        }

    }

    private string getDataValue(string data , string index)
    {
        string value = data.Substring(data.IndexOf(index) + index.Length);
        if(value.Contains("|"))
        {
            value = value.Remove(value.IndexOf('|'));
        
        }
        return value;
    }
}
