using UnityEngine;

public class SheeshLogin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// This is an empty handler, so a button wired here does nothing.
	/// </summary>
	public void __SheeshLogin(){
	}
}
