/*
 * Shows a four-line gold reward table for the current player count and hides it three seconds
 * after it was last toggled. ShowPanel flips the panel's visibility and restarts the timer. When
 * the panel ends up visible, it fills each place from PlayerInfo.MainGold_GameFinalReward and
 * shows places beyond the player count as zero.
 */
using TMPro;
using UnityEngine;

public class RewardPanel : MonoBehaviour
{

    public GameObject Panel;
    public TextMeshProUGUI Reward1;
    public TextMeshProUGUI Reward2;
    public TextMeshProUGUI Reward3;
    public TextMeshProUGUI Reward4;


    /// <summary>
    /// Seconds since the last ShowPanel call; Update keeps adding to it, so the panel hides once it
    /// reaches 3.
    /// </summary>
    private float timer;

    // Use this for initialization
    void Start()
    {
        Panel.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= 3f)
        {
            Panel.gameObject.SetActive(false);
        }
    }

    public void ShowPanel()
    {
        timer = 0f;
        // Calling this while the panel is open closes it instead of refreshing it.
        Panel.gameObject.SetActive(!Panel.gameObject.activeSelf);

        if (Panel.gameObject.activeSelf)
        {
            // NumberOfPlayers.One pays only first place.
            if (Config.config._NumberOfPlayers == NumberOfPlayers.One)
            {
                Reward1.text = (PlayerInfo.MainGold_GameFinalReward * 2).ToString();
                Reward2.text = "0";
                Reward3.text = "0";
                Reward4.text = "0";
            }
            if (Config.config._NumberOfPlayers == NumberOfPlayers.OneVsOne)
            {
                Reward1.text = (PlayerInfo.MainGold_GameFinalReward * 2).ToString();
                // The multipliers by place are 2, 1.75, 1.25 and 1, each cast to int after
                // multiplying; a reward of 500 gives 1000, 875, 625 and 500.
                Reward2.text = ((int)(PlayerInfo.MainGold_GameFinalReward * 1.75f)).ToString();
                Reward3.text = "0";
                Reward4.text = "0";
            }
            if (Config.config._NumberOfPlayers == NumberOfPlayers.OneVsOneVsOne)
            {
                Reward1.text = (PlayerInfo.MainGold_GameFinalReward * 2).ToString();
                Reward2.text = ((int)(PlayerInfo.MainGold_GameFinalReward * 1.75f)).ToString();
                Reward3.text = ((int)(PlayerInfo.MainGold_GameFinalReward * 1.25f)).ToString();
                Reward4.text = "0";
            }
            if (Config.config._NumberOfPlayers == NumberOfPlayers.OneVsOneVsOneVsOne)
            {
                Reward1.text = (PlayerInfo.MainGold_GameFinalReward * 2).ToString();
                Reward2.text = ((int)(PlayerInfo.MainGold_GameFinalReward * 1.75f)).ToString();
                Reward3.text = ((int)(PlayerInfo.MainGold_GameFinalReward * 1.25f)).ToString();
                Reward4.text = ((int)(PlayerInfo.MainGold_GameFinalReward * 1.00f)).ToString();
            }
        }
    }
}
