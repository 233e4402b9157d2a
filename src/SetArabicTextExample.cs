using UnityEngine;
using ArabicSupport;

//Attach this script to a GUIText Object to convert your text into correct display

public class SetArabicTextExample : MonoBehaviour {

	public string text;
	
	void Start () {
		// Shows the raw text above the reshaped one, with tashkeel and Hindu numbers both off.
		GetComponent<GUIText>().text = "This sentence (wrong display):\n"+text+"\n\nWill appear correctly as:\n"+ArabicFixer.Fix(text,false,false);
	}

	void Update () {
	}
	
}
