using UnityEngine;
using TMPro;

public class VIP_State : MonoBehaviour
{
    TextMeshProUGUI text;
    float timer;
    string VIP;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
        LoadText();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Refreshes once a second, so a level or language change shows within about a second.
        if (timer >= 1.0f) { LoadText(); timer = 0; }
    }

    public void LoadText()
    {
        LanguageManager.FixTextDirection(ref text);
        VIP = LanguageManager.Translate("_vipstuff_purchaseinfo_VIPLev");
        text.text = VIP + ": " + PlayerInfo.VIP_Level;
    }
}
