/*
 * Runs the first-launch flow. If no language has been saved in PlayerPrefs the language panel
 * shows; once one is saved, the Facebook panel shows instead. Choosing a language moves the user
 * on to the Facebook panel, and the guest path hides both panels and starts the network
 * connection.
 */
using UnityEngine;

public class UserConfigsManager : MonoBehaviour
{
    public GameObject ui_fdacebook, ui_lang, ui_img;
    bool loggedinfacebook;

    void Awake()
    {
    }
    void Start()
    {
        FinalStartUp();
    }
    public void FinalStartUp()
    {
        ui_fdacebook.gameObject.SetActive(false);
        ui_lang.gameObject.SetActive(false);
        // The saved language key decides which of the two panels opens first.
        if (!PlayerPrefs.HasKey("GAME_LANGUAGE"))
        {
            ui_fdacebook.gameObject.SetActive(false);
            ui_lang.gameObject.SetActive(true);
        }
        else
        {
            ui_fdacebook.gameObject.SetActive(true);
            ui_lang.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Only 1 (EN) and 2 (AR) are handled; any other value changes nothing and leaves the panels as
    /// they are.
    /// </summary>
    public void ChangeLanguage(int lan)
    {
        switch (lan)
        {
            case 1:
                PlayerInfo._instance.ChangeLanguage("EN");
                ui_fdacebook.gameObject.SetActive(true);
                ui_lang.gameObject.SetActive(false);
                break;
            case 2:
                PlayerInfo._instance.ChangeLanguage("AR");
                ui_fdacebook.gameObject.SetActive(true);
                ui_lang.gameObject.SetActive(false);
                break;
            default:
                break;
        }

    }
    public void LoginAsAGuest()
    {
        PlayerInfo._instance.SetUserName_Guest();
        // A new name is written only when a stored name exists but lacks "Guest"; when no name is
        // stored at all, nothing is written here.
        if (PlayerPrefs.HasKey("Guestusername_MAIN") && !PlayerPrefs.GetString("Guestusername_MAIN").Contains("Guest"))
        {
            // The integer overload excludes its upper bound, so the suffix runs from 0 to 9999998.
            string guestName = "Guest" + Random.RandomRange(0, 9999999).ToString();
            PlayerPrefs.SetString("Guestusername_MAIN", guestName);
        }

        ui_fdacebook.gameObject.SetActive(false);
        ui_lang.gameObject.SetActive(false);
        NetworkGameManager.networkManager.Connect();
    }

}
