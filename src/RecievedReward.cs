/*
 * Keeps a toggle in step with a saved PlayerPrefs flag, at start and again every frame. A missing
 * key turns the toggle off, the value "Obtained" turns it on, and any other value leaves it as it
 * is.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecievedReward : MonoBehaviour {

    private Toggle toggle;

	// Use this for initialization
	void Start () {
        toggle = GetComponent<Toggle>();

        if (!PlayerPrefs.HasKey("ShareReward_Twitter"))
        {
            toggle.isOn = false;
        }
        else if (PlayerPrefs.GetString("ShareReward_Twitter") == "Obtained")
        {
            toggle.isOn = true;
        }
    }
	
	// Update is called once per frame
	void Update () {

        // Fetches the Toggle again if the reference has been lost.
        if (toggle == null)
        {
            toggle = GetComponent<Toggle>();
        }

        //check if the obtained PlayerPref Exists
        if (!PlayerPrefs.HasKey("ShareReward_Twitter"))
        {
            toggle.isOn = false;
        }
        else if(PlayerPrefs.GetString("ShareReward_Twitter") == "Obtained")
        {
            toggle.isOn = true;
        }
    }
}
