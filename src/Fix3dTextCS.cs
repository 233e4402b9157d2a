/*
 * Once at start, sets the attached TextMesh to text passed through ArabicFixer.Fix with the
 * tashkeel and hinduNumbers flags.
 */
using UnityEngine;
using ArabicSupport;

public class Fix3dTextCS : MonoBehaviour
{
	public string text;
	public bool tashkeel = true ;
	public bool hinduNumbers = true;

	void Start ()
	{
		GetComponent<TextMesh>().text = ArabicFixer.Fix(text, tashkeel , hinduNumbers);
	}

	void Update ()
	{
	}
}
