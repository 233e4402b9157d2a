using UnityEngine;
using UnityEngine.UI;

public class SampleMessage : MonoBehaviour {

    public Text text;

    /// <summary>
    /// The Text on this object replaces any reference assigned in the Inspector.
    /// </summary>
    void Start () {
        text = GetComponent<Text>();	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
