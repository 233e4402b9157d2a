/*
 * Shows a level-up panel with a fill bar and text for the player's experience, and the level
 * captured at Start next to the current level, all refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class LevelUpUI : MonoBehaviour
{
    public GameObject _obj;
    public Image img_fillbar;
    public TextMeshProUGUI text;
    public TextMeshProUGUI text_currentEXP;
    public int previouslevel;
    public int currentlevel;

    public static LevelUpUI instance;
    private void Awake()
    {
        if (instance == null)
            instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
      previouslevel =  PlayerInfo._instance.Level;
    }

    // Update is called once per frame
    void Update()
    {
        img_fillbar.fillAmount = PlayerInfo._instance.Return_currentexp() / PlayerInfo._instance.Return_MaxExp();
        // Produces text such as "3 >>>>> 4", with the new level in yellow rich text.
        text.text = previouslevel +  " >>>>> <color=yellow>" +  PlayerInfo._instance.Level.ToString() + "</color>";
        text_currentEXP.text = PlayerInfo._instance.Return_currentexp().ToString() + "  /  " + PlayerInfo._instance.Return_MaxExp().ToString() ;
    }
    private void OnEnable()
    {
        // Sets the bar on enable so it is already correct before the first Update.
        img_fillbar.fillAmount = PlayerInfo._instance.Return_currentexp() / PlayerInfo._instance.Return_MaxExp();

    }

    public void ActivateMenu()
    {
        _obj.SetActive(true);
    }

}
