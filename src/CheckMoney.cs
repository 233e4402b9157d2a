using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a wait sprite and an ok sprite for mainimg; no logic runs here.
/// </summary>
public class CheckMoney : MonoBehaviour {

	public Image mainimg;
	public Sprite sWait,sOk;
		
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
