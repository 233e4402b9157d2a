/*
 * Pays a random gold gift from a timed chest. The time of the last claim is stored as a string in
 * PlayerPrefs under pf_chest. A claim pays once Duration_in_Mins have passed and then resets that
 * time. A device with no stored time pays at once. Update refreshes the countdown and chest count
 * every second, and a second button spends an owned chest for the same gift.
 */
using UnityEngine;
using System;
using TMPro;

public class ChestReward : MonoBehaviour

{
    //Duration_in_Mins sets how often the timed reward can be collected, in minutes

    public TextMeshProUGUI  text;
	public TextMeshProUGUI text_chest;

    float timer;
    int hours;
    int amountofgold = 0;

    string pf_chest = "PlayDate_RewardChest";

    public string _s1_days = string.Empty;
    public string _s1_hours = string.Empty;
    public string _s1_mins = string.Empty;
    public string _s1_seconds = string.Empty;

    /// <summary>
    /// Start sets this to 240 minutes, that is four hours.
    /// </summary>
    int Duration_in_Mins = 1;

    int result = 0;



    public void __Button__CheckIfEligableToRecieveReward()
    {
        GiveRewardBasedOnTime();
    }


    // Use this for initialization
    public void Start()
    {

        Duration_in_Mins = 240;
        // On a first launch this stores the current time and pays a gift straight away.
        firsttime();
        // A stored date that no longer parses, e.g. after the device's date format changed, starts
        // the clock again.
        if (!DateTime.TryParse(PlayerPrefs.GetString(pf_chest), out _))
        {
            PlayerPrefs.SetString(pf_chest, Convert.ToString(System.DateTime.Now));
        }

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        // By this point Start has stored a date that parses, so the conversion below has a value
        // to read.
        if (timer >= 1 && PlayerPrefs.GetString(pf_chest) != null)
        {
            DateTime oldDate = Convert.ToDateTime(PlayerPrefs.GetString(pf_chest));
            DateTime newDate = System.DateTime.Now;
            TimeSpan difference = newDate.Subtract(oldDate);


            // Example with 4 h and 1:20:10 elapsed: 2:39:50 is left, shown as "2 : 39 : 50".
            TimeSpan left = TimeSpan.FromMinutes(Duration_in_Mins) - difference;
            // The cast truncates toward zero, so with 59 minutes left hours is 0. After expiry
            // left goes negative and the checks below replace the parts with "0".
            hours = (int)left.TotalHours;

            _s1_hours = hours.ToString();
            _s1_mins = left.Minutes.ToString();
            _s1_seconds = left.Seconds.ToString();


            // Duration_in_Mins / 60 is integer division: 240 gives 4 hours.
            if (difference.TotalHours >= Duration_in_Mins / 60)
            {
                _s1_hours = "0";
            }

            if (difference.TotalMinutes >= Duration_in_Mins)
            {
                _s1_mins = "0";
            }


            if (difference.Seconds >= Duration_in_Mins * 60)
            {
                _s1_seconds = "0";
            }

            if (difference.TotalMinutes >= Duration_in_Mins)
            {
                _s1_seconds = "0";

            }


            text.text = _s1_hours + " : "
                + _s1_mins + " : "
                + _s1_seconds;


            timer = 0;

			if (PlayerPrefs.HasKey ("NumberOfChests")) 
			{
				// Shows PlayerInfo's count only once the key exists, otherwise it shows 0.
				text_chest.text = PlayerInfo._instance.NumberOfChests.ToString ();
			}
			else
			{
				text_chest.text = "0";
			}
        }
    }



    public void GiveRewardBasedOnTime()

    {

        // If the stored date fails to convert, the exception is swallowed and nothing is paid.
        try
        {
            // A first-ever call pays through firsttime and stops here, so the gift is not paid
            // twice.
            if (firsttime()) { return; }

            DateTime oldDate = Convert.ToDateTime(PlayerPrefs.GetString(pf_chest));

            DateTime newDate = System.DateTime.Now;

            // difference in minutes

            TimeSpan difference = newDate.Subtract(oldDate);

            if (difference.TotalMinutes >= Duration_in_Mins)
            {
                // The time is reset only on a payout, so the next chest is four hours after this
                // claim, not after it became ready.
                PlayerPrefs.SetString(pf_chest, Convert.ToString(newDate));

                giveGift();
            }
        }

        catch (Exception) { }
    }


    public void __Button__GiveRewardBasedOnNumberOfChestsOwned()
    {
        // Does nothing with zero chests; otherwise it removes one chest before paying.
        if (PlayerInfo._instance.NumberOfChests > 0)
        {
            PlayerInfo._instance.ReduceChestsByAmount(1);
            giveGift();

        }
    }



    public bool firsttime()
    {

        if (!PlayerPrefs.HasKey(pf_chest))
        {
            PlayerPrefs.SetString(pf_chest, Convert.ToString(System.DateTime.Now));

            giveGift();
            return true;
        }
        return false;
    }


    public void giveGift()
    {
        // The int overload excludes the upper bound, giving 7500 to 19999.
        amountofgold = UnityEngine.Random.Range(7500, 20000);

        PlayerInfo._instance.increaseMoneyByAmount(amountofgold);

        if (PlayerPrefs.GetString("GAME_LANGUAGE") == "EN")
        {
            Popup._popup.ShowPop_message(LanguageManager.Translate("_dailey_chest_note1") + "\n" + LanguageManager.Translate("_dailey_chest_note2") + amountofgold.ToString() + LanguageManager.Translate("_dailey_chest_note3"),3f);
        }

        else
        {
            // Languages other than EN get the amount's digits reversed by ReverseInt, e.g. 12345
            // becomes "54321".
            Popup._popup.ShowPop_message(LanguageManager.Translate("_dailey_chest_note1") + "\n" + LanguageManager.Translate("_dailey_chest_note2") + ReverseInt(amountofgold) + LanguageManager.Translate("_dailey_chest_note3"),3f);
        }
    }

    /// <summary>
    /// 12345 becomes "54321" and 15000 becomes "00051". Zero or negative input returns "".
    /// </summary>
    public string ReverseInt(int num)
    {
        string reversed = string.Empty;

        while (num > 0)
        {
            reversed = reversed + num % 10;
            num = num / 10;
        }

        return reversed;
    }


}
