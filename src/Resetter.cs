/*
 * Restores the shared Config singleton to default match settings whenever this object wakes:
 * online, free-for-all, classic, four players, no AI seats, no league and no loaded game.
 */
using UnityEngine;

public class Resetter : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Awake runs before any Start in the scene, so the Start methods of other scripts already see
    /// these values.
    /// </summary>
    private void Awake()
    {
        Config.config.gameMode = GameMode.Online;
        Config.config.gameType = GameType.FreeToAll;
        Config.config._SpecialGameType = SpecialGameType.Classic;
        Config.config._NumberOfPlayers = NumberOfPlayers.OneVsOneVsOneVsOne;
        Config.config.isPlayer1AI = false;
        Config.config.isPlayer2AI = false;
        Config.config.isPlayer3AI = false;
        Config.config.isPlayer4AI = false;
        Config.config.isLeague = false;
        Config.config.gameWasLoaded = false;
        Config.config.playernameholder_1 = "ai";
        Config.config.playernameholder_2 = "ai";
        Config.config.playernameholder_3 = "ai";
        Config.config.playernameholder_4 = "ai";
    }
}
