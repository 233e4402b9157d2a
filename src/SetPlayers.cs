/*
 * Keeps a player count and copies it into the shared Config.config._NumberOfPlayers mode, where
 * other code can read it.
 */
using UnityEngine;

public class SetPlayers : MonoBehaviour {
	public int players = 2;


	// Use this for initialization
	void Start () {
		if(players == 2){
			Config.config._NumberOfPlayers = NumberOfPlayers.OneVsOne;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only 1 to 4 map to a mode; any other number changes players but keeps the previous mode.
	/// </summary>
	public void SetPlayers_Number(int number){
		players = number;
		
		if(players == 1){
			Config.config._NumberOfPlayers = NumberOfPlayers.One;
		}
		
		if(players == 2){
			Config.config._NumberOfPlayers = NumberOfPlayers.OneVsOne;
		}
		
		if(players == 3){
			Config.config._NumberOfPlayers = NumberOfPlayers.OneVsOneVsOne;
		}
		
		if(players == 4){
			Config.config._NumberOfPlayers = NumberOfPlayers.OneVsOneVsOneVsOne;
		}
	}

}
