using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This component has no state or logic; Start and Update are empty.
/// </summary>
public class AllPlayerStates : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
