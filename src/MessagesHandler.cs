/*
 * Keeps a rolling chat history and shows or hides unread-message icons. Incoming text goes through
 * GetChatInRoomMessage_Chat, which appends a line and raises recievedNewMessage. Update checks
 * that flag every three seconds and shows or hides both icons to match. The static instance gives
 * other scripts access to the list and the flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MessagesHandler : MonoBehaviour
{
    public static MessagesHandler instance;
    public List<string> chatLines = new List<string>();
    public bool recievedNewMessage;
    public Image objNewMessageIcon_1;
    public Image objNewMessageIcon_2;
    public Sprite sActive;
    float timer;


    private void Awake()
    {
        // Only the first instance to wake becomes the shared one; later copies leave it unchanged.
        if (instance == null)
        {
            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        objNewMessageIcon_1.sprite = sActive;
        // The icon starts with the active sprite but a clear colour, so it stays invisible until
        // Update shows it.
        objNewMessageIcon_1.color = Color.clear;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Icons are refreshed only once per three-second tick, so a new message can take up to
        // three seconds to show. Inactive icons are skipped.
        if (timer >= 3f)
        {
            timer = 0f;
            if (recievedNewMessage)
            {
                if (objNewMessageIcon_1.gameObject.activeSelf)
                {
                    objNewMessageIcon_1.color = Color.white;
                }
                if (objNewMessageIcon_2.gameObject.activeSelf)
                {
                    objNewMessageIcon_2.color = Color.white;
                }


            }
            else
            {
                if (objNewMessageIcon_1.gameObject.activeSelf)
                {
                    objNewMessageIcon_1.color = Color.clear;
                }
                if (objNewMessageIcon_2.gameObject.activeSelf)
                {
                    objNewMessageIcon_2.color = Color.clear;
                }
            }
        }
    }
    public void GetChatInRoomMessage_Chat(string message)
    {
        if (Config.config._ChatActive)
        {
            recievedNewMessage = true;
            chatLines.Add(message + "\n");
            // At most 40 lines are kept: adding the 41st drops the oldest. Nothing is stored while
            // chat is turned off in Config.
            if (chatLines.Count > 40)
            {
                chatLines.RemoveAt(0);
            }
        }
    }
}
