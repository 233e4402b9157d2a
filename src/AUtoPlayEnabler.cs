/*
 * Shows Object while the player in seat value is not Human, hides it once they are, and Setter
 * hands the seat back to a human.
 */
using UnityEngine;

public class AUtoPlayEnabler : MonoBehaviour {

	/// <summary>
	/// Zero-based seat index. It is compared with playerTurn - 1 and with the Photon player ID
	/// minus one, so ID 1 is seat 0.
	/// </summary>
	public int value;
	public GameObject Object;

	// Use this for initialization
	void Start () 
	{
		Object.SetActive(false);
	}

	// Update is called once per frame
	void Update () 
	{
		//If its offline
		if(Config.config.gameMode==GameMode.offline)
		{
			// Seats that started as AI are never touched, so Object stays hidden from Start.
			if(GameManager._gameManager.players[value]._playerType_Initial==PlayerType.AI)
			{
				return ;
			}
				
			if(GameManager._gameManager.players[value]._playerType!=PlayerType.Human)
			{
				if(!Object.activeSelf)
				{
					Object.SetActive(true);
				}
			}
			else
			{
				if(Object.activeSelf)
				{
					Object.SetActive(false);
				}
			}
		}
		else
		{
			if(GameManager._gameManager.playerTurn-1==value)
			{
				// Online, only the local client whose seat has the turn can see Object.
				if((PhotonNetwork.player.ID-1)==value)
				{
					if(GameManager._gameManager.players[value]._playerType!=PlayerType.Human)
					{
						if(!Object.activeSelf)
						{
							Object.SetActive(true);
						}
					}
					else
					{
						if(Object.activeSelf)
						{
							Object.SetActive(false);
						}
					}
				}
				else
				{
					Object.SetActive(false);
				}
			}
			else
			{
				Object.SetActive(false);
			}
	
		}
	}

	public void Setter()
	{
		// Seats that started as AI stay AI; others become Human and the seat index is sent to the
		// network.
		if(GameManager._gameManager.players[value]._playerType_Initial!=PlayerType.AI)
		{
			GameManager._gameManager.players[value]._playerType=PlayerType.Human;
			NetworkGameManager.networkManager.SendChangePlayerTypeToNet(value);
		}

	}
}
