using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class ChangeLanguage_Arabic : MonoBehaviour {

	
	
	private Text text;
	public string textline;

	
	
	// Use this for initialization
	void Start () 
	{
		text = GetComponent<Text>();
		
		// An empty textline leaves the Text as authored.
		if(textline.Length>0)
		{
				Translate(textline);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Translate(string _phrase)
	{
		// Looks up the Arabic string and reshapes it for display. text is only set in Start, so
		// Start must run first.
		text.text=Arabic.Parse (stringTable_AR.getTranslated(_phrase) );
	}
}
