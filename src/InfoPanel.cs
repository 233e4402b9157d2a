/*
 * Shows a panel describing the current game mode, filled with translated text chosen by Config's
 * game type, and hides it again three seconds after the last ShowPanel call.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// This Script Handels the info panel which explain for each mode in the game
/// </summary>
public class InfoPanel : MonoBehaviour
{
    public GameObject Panel;
    public TextMeshProUGUI _gameType;
    public TextMeshProUGUI _teamUp;
    public TextMeshProUGUI Zero_gameType;
    public TextMeshProUGUI Zero_teamUp;
   
    void Start()
    {

        Panel.gameObject.SetActive(false);

    }
  
    // This Method automate the deativation of the info panel 
    float timer;
    /// <summary>
    /// Keeps counting while the panel is hidden, and once three seconds have passed since ShowPanel
    /// reset the timer it hides the panel on every frame.
    /// </summary>
    void Update()
    {
        timer += Time.deltaTime;
        if(timer>=3f)
        Panel.gameObject.SetActive(false);
    }
    // this method called to show the panel
    public void ShowPanel()
    {

        timer = 0;
        // Toggles rather than opens, so a second call while the panel is visible closes it; the
        // timer is reset either way.
        Panel.gameObject.SetActive(!Panel.gameObject.activeSelf);
        LanguageManager.FixTextDirection(ref _gameType);
        LanguageManager.FixTextDirection(ref _teamUp);
        LanguageManager.FixTextDirection(ref Zero_gameType);
        LanguageManager.FixTextDirection(ref Zero_teamUp);
        // Texts are refilled only when this call left the panel visible; FreeToAll picks the
        // free-for-all label and any other game type the team-up label.
        if (Panel.gameObject.activeSelf)
        {
            if (Config.config.gameType ==GameType.FreeToAll)
            {
                _gameType.text = LanguageManager.Translate("_infopanel_freeforall");
                Zero_gameType.text = LanguageManager.Translate("_infopanel_PlayerGameType");
            }
            else { _gameType.text = LanguageManager.Translate("_infopanel_TeamUp");
                Zero_gameType.text = LanguageManager.Translate("_infopanel_PlayerGameType");
            }
            if (Config.config.gameType == GameType.FreeToAll)
            {
                _teamUp.text = LanguageManager.Translate("_infopanel_Classic");
                Zero_teamUp.text = LanguageManager.Translate("_infopanel_GameType");
            }
            else {
                _teamUp.text = LanguageManager.Translate("_infopanel_Classic");
                Zero_teamUp.text = LanguageManager.Translate("_infopanel_GameType");
            }
        }
    }
}
