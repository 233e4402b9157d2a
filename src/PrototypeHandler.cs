using UnityEngine;

public class PrototypeHandler : MonoBehaviour {


	public GameObject obj;
	void Awake() {
		// Spawns a fresh copy of obj each time this component awakes.
		Instantiate(obj);
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
