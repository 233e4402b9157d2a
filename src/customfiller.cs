/*
 * While seat PlayerTurn has the turn and started as Human or Net, img is a translucent green fill
 * that shrinks as the auto-play counter rises. Otherwise img is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class customfiller : MonoBehaviour 
{
	public int PlayerTurn;
	public Image img;

	Color _color_fade;


	float timer;

	// Use this for initialization
	void Start () 
	{
		_color_fade=new Color (0,1,0,0.44f);
		img.color=Color.clear;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(GameManager._gameManager.playerTurn-1==PlayerTurn)
		{
			if( (GameManager._gameManager.players[GameManager._gameManager.playerTurn-1]._playerType_Initial==PlayerType.Human) || (GameManager._gameManager.players[GameManager._gameManager.playerTurn-1]._playerType_Initial==PlayerType.Net) )
			{
				img.color=_color_fade;
				// When t_AutoPlay is 3 the fill is 1 - 0.3 = 0.7, and it is empty at 10.
				img.fillAmount=(float)(1-(GameManager._gameManager.t_AutoPlay*0.1));

			}
			else
			{
				img.color=Color.clear;
				img.fillAmount=0;
			}
		}
		
		else
		{
			img.color=Color.clear;
			img.fillAmount=0;
		}
		
	}
}
