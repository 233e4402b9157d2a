/*
 * Shows short translated messages over two tinted images. Methods or other code set public flags,
 * and Update handles each flag once: it sets the text, shows the holder, resets the timer, starts
 * the fade-in and clears the flag. A help message appears once for each player index when that
 * player's CanJoinPlayer2 turns true. After 3 seconds the text is cleared and the images fade out,
 * and at 5 seconds they are set fully clear.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MessageManager : MonoBehaviour
{
    public GameObject MessageHolder;
    /// <summary>
    /// Start sets this on every run, so it points at whichever copy started last.
    /// </summary>
    public static _MessageManager _messaage;
    public Text text;

    /// <summary>
    /// Once set, these flags stay true for the life of the component, so each help message is shown
    /// at most once.
    /// </summary>
    public bool hasBeenCalled_A;
    public bool hasBeenCalled_B;
    public bool hasBeenCalled_C;
    public bool hasBeenCalled_D;

    public Image img1;
    public Image img2;

    /// <summary>
    /// Used as the Lerp factor times deltaTime. At 60 fps that is about 3 × 0.0167 ≈ 0.05, so each
    /// frame moves roughly 5% of the remaining way toward the target colour.
    /// </summary>
    private float speed = 3f; //Fade speed

    private bool fadeIn;

    /// <summary>
    /// The fade-in targets are black and white at 30% alpha.
    /// </summary>
    private Color cHalfBlack;
    private Color cHalfWhite;

    /// <summary>
    /// Seconds since the last message started; each message sets it back to 0.
    /// </summary>
    float timer = 0;

    public bool _changeclient;
    public bool _SendFriendRequest;
    public bool _UsedItem_A;
    public bool _UsedItem_B;
    public bool _UsedItem_C;
    public bool _UsedItem_D;

    public bool _YouGotAReward;

     void Start()
    {
        
        _messaage = this;
        img1.color = Color.clear;
        img2.color = Color.clear;

        cHalfWhite = new Color(1, 1, 1, .3f);
        cHalfBlack = new Color(0, 0, 0, .3f);

        text.text = string.Empty;
    }

    void Update()
    {
        timer += Time.deltaTime;



        // The blocks run in a fixed order. If several flags are set in the same frame, the last
        // one handled decides the text, and earlier messages are not shown.
        if (_changeclient)
        {
            text.text = LanguageManager.Translate("ChangeClient");
            MessageHolder.gameObject.SetActive(true);
            timer = 0;
            fadeIn = true;
            _changeclient = false;
        }




        if(_YouGotAReward)
        {
            text.text = LanguageManager.Translate("_youGotAReward_");
            MessageHolder.gameObject.SetActive(true);
            timer = 0;
            fadeIn = true;
            _YouGotAReward = false;
        }

        if(_UsedItem_A)
        {
            text.text = LanguageManager.Translate("_specialgame_UsedItemA");
            MessageHolder.gameObject.SetActive(true);
            timer = 0;
            fadeIn = true;
            _UsedItem_A = false;
        }
        if (_UsedItem_B)
        {
            text.text = LanguageManager.Translate("_specialgame_UsedItemB");
            MessageHolder.gameObject.SetActive(true);
            timer = 0;
            fadeIn = true;
            _UsedItem_B = false;
        }
        if (_UsedItem_C)
        {
            text.text = LanguageManager.Translate("_specialgame_UsedItemC");
            MessageHolder.gameObject.SetActive(true);
            timer = 0;
            fadeIn = true;
            _UsedItem_C = false;
        }
        if (_UsedItem_D)
        {
            text.text = LanguageManager.Translate("_specialgame_UsedItemD");
            MessageHolder.gameObject.SetActive(true);
            timer = 0;
            fadeIn = true;
            _UsedItem_D = false;
        }






        if (_SendFriendRequest)
        {
            text.text = LanguageManager.Translate("__SendFriendRequest");
            MessageHolder.gameObject.SetActive(true);
            timer = 0;
            fadeIn = true;
            _SendFriendRequest = false;
        }






        // Reads players 0 to 3, so the GameManager must have at least four players.
        if (!hasBeenCalled_A && GameManager._gameManager.players[0].CanJoinPlayer2)
        {
            text.text = LanguageManager.Translate("HelpFriendA");
            MessageHolder.gameObject.SetActive(true);
            timer = 0;
            fadeIn = true;
            hasBeenCalled_A = true;
        }
            if (!hasBeenCalled_B && GameManager._gameManager.players[1].CanJoinPlayer2)
        {
            text.text = LanguageManager.Translate("HelpFriendB");
            MessageHolder.gameObject.SetActive(true);
            hasBeenCalled_B = true;
            timer = 0;
            fadeIn = true;
        }
        if (!hasBeenCalled_C && GameManager._gameManager.players[2].CanJoinPlayer2)
        {
            text.text = LanguageManager.Translate("HelpFriendC");
            MessageHolder.gameObject.SetActive(true);
            hasBeenCalled_C = true;
            timer = 0;
            fadeIn = true;
        }
        if (!hasBeenCalled_D && GameManager._gameManager.players[3].CanJoinPlayer2)
        {
            text.text = LanguageManager.Translate("HelpFriendD");
            MessageHolder.gameObject.SetActive(true);
            hasBeenCalled_D = true;
            timer = 0;
            fadeIn = true;
        }


        // For example, a message shown at timer 0 keeps its text until 3 seconds, then fades until
        // 5, and then the images are set fully clear.
        if (timer >= 3) { text.text = string.Empty; fadeIn = false; }
        // Time.time equals 0 only on the first frame, so everything starts hidden.
        if (Time.time == 0) { MessageHolder.gameObject.SetActive(false); text.text = string.Empty; fadeIn = false; }
        if (GameManager._gameManager.gamefinished) { MessageHolder.gameObject.SetActive(false); text.text = string.Empty; fadeIn = false; }

        if (fadeIn)
        {
            img1.color = Color.Lerp(img1.color, cHalfBlack, speed * Time.deltaTime);
            img2.color = Color.Lerp(img2.color, cHalfWhite, speed * Time.deltaTime);
        }
        else
        {
            // Lerp keeps moving toward clear but may never reach exactly zero alpha, so from 5
            // seconds on the colour is set straight to clear.
            if (timer < 5)
            {
                if (img1.color.a != Color.clear.a)
                {
                    img1.color = Color.Lerp(img1.color, Color.clear, speed * Time.deltaTime);
                }
                if (img2.color.a != Color.clear.a)
                {
                    img2.color = Color.Lerp(img2.color, Color.clear, speed * Time.deltaTime);
                }
            }
            else if (timer >= 5)
            {
                if (img1.color.a != Color.clear.a)
                {
                    img1.color = Color.clear;
                }
                if (img2.color.a != Color.clear.a)
                {
                    img2.color = Color.clear;
                }
            }
        }



    }


    /// <summary>
    /// Changing client and the used-item methods also send a network message. SendFriendRequest and
    /// YouGotAReward only show the message locally.
    /// </summary>
    public void _ChangeingClient()
    {
        _changeclient = true;
        NetworkGameManager.networkManager.SendChangingClientMessage(true);
    }

    public void SendFriendRequest()
    {
        _SendFriendRequest = true;
    }


    public void _UsedItem_A_Method()
    {
        _UsedItem_A = true;
        NetworkGameManager.networkManager.SendUsedItem_A();
    }
    public void _UsedItem_B_Method()
    {
        _UsedItem_B = true;

        NetworkGameManager.networkManager.SendUsedItem_B();
    }
    public void _UsedItem_C_Method()
    {
        _UsedItem_C = true;

        NetworkGameManager.networkManager.SendUsedItem_C();
    }
    public void _UsedItem_D_Method()
    {
        _UsedItem_D = true;
        NetworkGameManager.networkManager.SendUsedItem_D();
    }



    public void YouGotAReward()
    {
        _YouGotAReward = true;
    }
}
