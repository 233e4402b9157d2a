/*
 * Mirrors one PlayerInfo value into the Text or TextMeshProUGUI on the same object, refreshing
 * once a second after a one-second delay. key selects "username", "score", "money" or "diamond";
 * any other key leaves the text untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using ArabicSupport;
public class GetData : MonoBehaviour
{
    public string key;
    Text text;
    TextMeshProUGUI text_p;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        text_p = GetComponent<TextMeshProUGUI>();
        InvokeRepeating("UpdateData", 1f, 1f);
    }
    void UpdateData()
    {
        switch (key)
        {
            case ("username"):
                // A null name is skipped, so the label keeps its previous text.
                if (PlayerInfo._instance.GetUserName() != null)
                {
                    updatetext(Arabic.Parse(PlayerInfo._instance.GetUserName()));
                }
                break;

            case ("score"):
                updatetext(PlayerInfo._instance.Score.ToString());
                break;

            case ("money"):
                updatetext(PlayerInfo._instance.Gold.ToString());
                break;
            case ("diamond"):
                updatetext(PlayerInfo._instance.Diamond.ToString());
                break;
        }
    }
    void updatetext(string s)
    {
        // The legacy Text wins when both components exist; with neither on the object, the second
        // branch throws.
        if(text != null)
        {
            text.text = s;
        }
        else
        {
            text_p.text = s;
        }
        
    }
}
