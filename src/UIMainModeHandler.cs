/*
 * Shows a translated title in an info panel for a chosen mode and hides the panel again on
 * request.
 */
using UnityEngine;
using TMPro;

public class UIMainModeHandler : MonoBehaviour
{
    public GameObject tHolder, BGPic, button_back;
    public TextMeshProUGUI tInfoText;
    public GameObject Menu_1, Menu_2, Menu_3, Menu_4, Menu_5, Menu_6,
    Sub_Menu_A, Sub_Menu_B, Sub_Menu_C, Sub_Menu_D;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetText(int value)
    {
        // The text component is passed by ref, so the helper may fix its direction or swap the
        // reference before the new text is set.
        LanguageManager.FixTextDirection(ref tInfoText);
        tHolder.gameObject.SetActive(true);
        // Values 1 to 6 each pick a translation key. Any other value still shows the panel, but
        // its text stays whatever was set before.
        switch (value)
        {
            case 1: tInfoText.text = LanguageManager.Translate("_maingame_Titles_QP");
                break;
            case 2: tInfoText.text = LanguageManager.Translate("_maingame_Titles_2P");
                break;
            case 3: tInfoText.text = LanguageManager.Translate("_maingame_Titles_4P");
                break;
            case 4: tInfoText.text = LanguageManager.Translate("_maingame_Titles_PT");
                break;
            case 5: tInfoText.text = LanguageManager.Translate("_maingame_Titles_OG");
                break;
            case 6: tInfoText.text = LanguageManager.Translate("_special_LeagMode");
                break;
        }
    }
    public void TurnOff()
    {
        tHolder.gameObject.SetActive(false);
    }
}
