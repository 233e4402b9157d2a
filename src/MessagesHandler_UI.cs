using TMPro;
using UnityEngine;

public class MessagesHandler_UI : MonoBehaviour
{
    public TextMeshProUGUI text;

    // Start is called before the first frame update
    void Start()
    {
       
        text.text = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// Rebuilds the text from every stored line each time the panel opens. The unread flag clears
    /// only when at least one line exists.
    /// </summary>
    private void OnEnable()
    {
        text.text = string.Empty;
        for (int i=0; i< MessagesHandler.instance.chatLines.Count;i++)
        {
            text.text += MessagesHandler.instance.chatLines[i];
            MessagesHandler.instance.recievedNewMessage = false;
        }
    }
}
