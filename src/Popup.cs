/*
 * Shared toast message, reached through the static _popup set in Awake, which then hides the
 * object. The ShowPop variants show translated text or ready text and schedule Disable after one
 * second or a given time. Each cancels any earlier schedule, so the newest message gets its full
 * time. In the Connect state with no message showing, Update displays "Connecting", hides the
 * popup once in the Photon lobby and returns to the main menu on disconnect.
 */
using UnityEngine;
using TMPro;
public class Popup : MonoBehaviour
{
    public TextMeshProUGUI message;
    public PopupState _popupState;

    public static Popup _popup;

    private bool isShow;
    void Awake()
    {
        _popup = this;
        Disable();
    }

    void Update()
    {
        // isShow stays true until Disable, so an explicit message is not overwritten by the
        // connecting text.
        if(isShow)
        {
            return;
        }

        if (gameObject.activeSelf && _popupState == PopupState.Connect)
        {

            LanguageManager.FixTextDirection(ref message);
            message.text = LanguageManager.Translate("Connecting");

            if (PhotonNetwork.insideLobby)
            {
                // This repeats every frame while in the lobby until Disable deactivates the
                // object, which stops Update.
                Invoke("Disable", 1f);
            }
            if (PhotonNetwork.connectionState == ConnectionState.Disconnected)
            {
                UIManager.uiManager.GoMainMenu();
            }
        }


    }
    public void ShowPop(string key)
    {
        isShow = true;
        gameObject.SetActive(true);

        LanguageManager.FixTextDirection(ref message);
        message.text = LanguageManager.Translate(key);
        CancelInvoke("Disable");
        Invoke("Disable", 1f);
    }

    public void ShowPop(string key, float seconds)
    {
        isShow = true;
        gameObject.SetActive(true);

        LanguageManager.FixTextDirection(ref message);
        message.text = LanguageManager.Translate(key);
        CancelInvoke("Disable");
        Invoke("Disable", seconds);
    }
    public void ShowPop_message(string _message, float seconds)
    {
        isShow = true;
        gameObject.SetActive(true);

        LanguageManager.FixTextDirection(ref message);
        // The text is shown as given, without translation.
        message.text =_message;
        CancelInvoke("Disable");
        Invoke("Disable", seconds);
    }
    public void Disable()
    {
        // Clearing isShow hands the popup back to the Connect handling the next time it is active.
        isShow = false;
        this.gameObject.SetActive(false);
    }

}
