using UnityEngine;
using ArabicSupport;

//Attach this script to a gameObject with a GUIText component to fix the text written in Arabic into a correct display.
public class FixGUITextCS : MonoBehaviour
{
	public string text;
	public bool tashkeel = true ;
	public bool hinduNumbers = true;

	void Start () 
	{
		// This runs once at Start and needs a GUIText on the same object.
		GetComponent<GUIText>().text = ArabicFixer.Fix(text, tashkeel , hinduNumbers);
	}

	void Update ()
	{
	}

}
