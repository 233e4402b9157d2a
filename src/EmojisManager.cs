using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The match's emoji and quick-text bubbles, one of each per seat (index = player number - 1).
/// A bubble shows for showTime seconds. SendEmoji and SendText show the local player's bubble
/// and send it to the other players, whose NetworkGameManager calls Bubble_Online or Text_Online.
/// Values start at 1: emoji n is emojis[n - 1], text n is the phrase "_emoji_chat_n".
/// </summary>
public class EmojisManager : MonoBehaviour
{
    public static EmojisManager instance;
    public Image[] emojiBubbles;
    public TextMeshProUGUI[] textBubbles;
    public Sprite[] emojis;
    public float showTime = 3f;

    private float[] emojiHideTime = new float[4];
    private float[] textHideTime = new float[4];

    void Awake()
    {
        instance = this;
    }

    public void SendEmoji(int value)
    {
        Bubble_Online(LocalPlayerId(), value);
        NetworkGameManager.networkManager.SendPlayerHasSentAnEmoji(value);
    }

    public void SendText(int value)
    {
        Text_Online(LocalPlayerId(), value);
        NetworkGameManager.networkManager.SendPlayerHasSentBubbleText(value);
    }

    public void Bubble_Online(int playerId, int value)
    {
        emojiBubbles[playerId - 1].sprite = emojis[value - 1];
        emojiBubbles[playerId - 1].gameObject.SetActive(true);
        emojiHideTime[playerId - 1] = Time.time + showTime;
    }

    public void Text_Online(int playerId, int value)
    {
        TextMeshProUGUI bubble = textBubbles[playerId - 1];
        LanguageManager.FixTextDirection(ref bubble);
        bubble.text = LanguageManager.Translate("_emoji_chat_" + value);
        bubble.gameObject.SetActive(true);
        textHideTime[playerId - 1] = Time.time + showTime;
    }

    void Update()
    {
        for (int i = 0; i < emojiBubbles.Length; i++)
        {
            if (emojiBubbles[i].gameObject.activeSelf && Time.time >= emojiHideTime[i])
            {
                emojiBubbles[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < textBubbles.Length; i++)
        {
            if (textBubbles[i].gameObject.activeSelf && Time.time >= textHideTime[i])
            {
                textBubbles[i].gameObject.SetActive(false);
            }
        }
    }

    // Online the local seat is the Photon player number; offline the local player sits first.
    private int LocalPlayerId()
    {
        if (Config.config.gameMode == GameMode.Online)
        {
            return PhotonNetwork.player.ID;
        }
        return 1;
    }
}
