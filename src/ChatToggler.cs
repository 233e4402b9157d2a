using UnityEngine;

public class ChatToggler : MonoBehaviour {

	public GameObject chat;


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void ToggleChat()
	{
		// This flips only the panel's own active flag; inactive parents still keep it hidden.
		chat.SetActive(!chat.activeSelf);
	}
}
