/*
 * Keeps a UI toggle in step with the shared chat setting. The toggle is loaded from Config on
 * start and on every enable, and each change is written to both Config and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveChat : MonoBehaviour
{

    public Toggle _activeChat;


    void Start()
    {
        _activeChat.isOn = Config.config._ChatActive;
    }




    void Update()
    { 
    }


    private void OnEnable()
    {
        _activeChat.isOn = Config.config._ChatActive;
    }


    public void __ValueChnaged(bool isOn)
    {
        if(isOn)
        {
            // PlayerPrefs keeps the setting as the text "true" or "false", not as a bool or int,
            // so any code that reads the ChatActive key must compare strings.
            PlayerPrefs.SetString("ChatActive", "true");
            Config.config._ChatActive = true;
        }
        else
        {
            PlayerPrefs.SetString("ChatActive", "false");
            Config.config._ChatActive = false;
        }
    }
}
