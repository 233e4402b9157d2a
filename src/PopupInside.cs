/*
 * Smaller counterpart of Popup with its own static _popup. ShowPop shows a translated key and
 * hides it after one second; in the Connect state the popup hides once inside the Photon lobby.
 */
using UnityEngine;
using TMPro;
public class PopupInside : MonoBehaviour
{
    public TextMeshProUGUI message;
    public PopupState _popupState;

    public static PopupInside _popup;

    private bool isShow;
    void Awake()
    {
        _popup = this;
        Disable();
    }

    void Update()
    {
        // While a message is showing, the lobby check is skipped until Disable clears isShow.
        if (isShow)
        {
            return;
        }

        if (gameObject.activeSelf && _popupState == PopupState.Connect)
        {
            if (PhotonNetwork.insideLobby)
            {
                Invoke("Disable", 1f);
            }
        }
    }
    public void ShowPop(string key)
    {
        isShow = true;
        gameObject.SetActive(true);

        LanguageManager.FixTextDirection(ref message);
        message.text = LanguageManager.Translate(key);
        Invoke("Disable", 1f);
    }
    public void Disable()
    {
        isShow = false;
        this.gameObject.SetActive(false);
    }

}
