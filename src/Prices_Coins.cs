/*
 * Fills the shop's labels at start from PlayerInfo values and passes shop button presses to
 * PaymentManager by product ID. Coins, crustals and Chests each get four amount labels. The twelve
 * DOLLARS labels repeat the four price tiers three times, so label n shows tier (n mod 4) + 1; for
 * example, label 5 shows T2.
 */
using UnityEngine;
using TMPro;
public class Prices_Coins : MonoBehaviour 
{



	/// <summary>
	/// Each array needs at least four elements, and DOLLARS needs twelve.
	/// </summary>
	public TextMeshProUGUI[] coins;
	public TextMeshProUGUI[] crustals;
	public TextMeshProUGUI[] Chests;

	public TextMeshProUGUI[] DOLLARS;

	void Start()
    {
		// The shop opens the store: products registered, StoreKit events subscribed once.
		PaymentManager.init();
		coins[0].text = PlayerInfo.MainGold_Shop_1.ToString();
		coins[1].text = PlayerInfo.MainGold_Shop_2.ToString();
		coins[2].text = PlayerInfo.MainGold_Shop_3.ToString();
		coins[3].text = PlayerInfo.MainGold_Shop_4.ToString(); 
		
		crustals[0].text = PlayerInfo.MainDiamond_Shop_1.ToString();
		crustals[1].text = PlayerInfo.MainDiamond_Shop_2.ToString();
		crustals[2].text = PlayerInfo.MainDiamond_Shop_3.ToString();
		crustals[3].text = PlayerInfo.MainDiamond_Shop_4.ToString();
		
		Chests[0].text = PlayerInfo.MainChest_Shop_1.ToString();
		Chests[1].text = PlayerInfo.MainChest_Shop_2.ToString();
		Chests[2].text = PlayerInfo.MainChest_Shop_3.ToString();
		Chests[3].text = PlayerInfo.MainChest_Shop_4.ToString();


		// Each price is its value's ToString with '$' appended.
		DOLLARS[0].text = PlayerInfo.Main_Dollar_prices_T1.ToString()+"$";
		DOLLARS[1].text = PlayerInfo.Main_Dollar_prices_T2.ToString()+"$";
		DOLLARS[2].text = PlayerInfo.Main_Dollar_prices_T3.ToString()+"$";
		DOLLARS[3].text = PlayerInfo.Main_Dollar_prices_T4.ToString()+"$";
		DOLLARS[4].text = PlayerInfo.Main_Dollar_prices_T1.ToString()+"$";
		DOLLARS[5].text = PlayerInfo.Main_Dollar_prices_T2.ToString()+"$";
		DOLLARS[6].text = PlayerInfo.Main_Dollar_prices_T3.ToString()+"$";
		DOLLARS[7].text = PlayerInfo.Main_Dollar_prices_T4.ToString()+"$";
		DOLLARS[8].text = PlayerInfo.Main_Dollar_prices_T1.ToString()+"$";
		DOLLARS[9].text = PlayerInfo.Main_Dollar_prices_T2.ToString()+"$";
		DOLLARS[10].text = PlayerInfo.Main_Dollar_prices_T3.ToString()+"$";
		DOLLARS[11].text = PlayerInfo.Main_Dollar_prices_T4.ToString()+"$";
	}


	// A shop button buys its product through the store.
	public void BuyProduct(string productId)
	{
		PaymentManager.buyItem(productId);
	}

}
