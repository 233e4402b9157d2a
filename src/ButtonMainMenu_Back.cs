using UnityEngine;

public class ButtonMainMenu_Back : MonoBehaviour {

	public DialogCall[] dialo;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OpenObject(int i)
	{
		// i must be a valid index into dialo.
		dialo [i].Open_Object ();
	}

	public void Closeobjects_ALL()
	{
		for (int i = 0; i < dialo.Length; i++) 
		{
			dialo [i].Close_Object ();
		}
	}
}
