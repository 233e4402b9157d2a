using UnityEngine;

public class CloseAds : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Removes ads as soon as this object starts.
		ADSManager._ADSManager.DestroyADS();
	}
		

}
