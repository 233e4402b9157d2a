/*
 * Copies the text of one of four input fields into the matching player-name slot on the shared
 * Config, chosen by a number from 1 to 4; any other number changes nothing.
 */
using UnityEngine;
using TMPro;


public class GameNameHandler : MonoBehaviour {

	public TMP_InputField text1;
	public TMP_InputField text2;
	public TMP_InputField text3;
	public TMP_InputField text4;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	public void ChangeName(int number)
	{
		if(number == 1)
		{
			Config.config.playernameholder_1 = text1.text;
		}
		if( number == 2)
		{
			Config.config.playernameholder_2 = text2.text;
		}
		if( number == 3)
		{
			Config.config.playernameholder_3 = text3.text;
		}
		if(number == 4)
		{
			Config.config.playernameholder_4 = text4.text;
		}
	}
}
