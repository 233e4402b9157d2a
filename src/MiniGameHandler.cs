/*
 * Runs a timed daily dice mini-game. ___PlayTheGame first calls GiveRewardBasedOnTime, which
 * compares the last play time stored in PlayerPrefs with now and unlocks bAllowedToPlay once 180
 * minutes have passed. AllowedtoPlay then rolls three animated dice, and Calcute pays gold based
 * on their total. Meanwhile, Update shows the time left until the next roll once a second, reading
 * the same stored date. The very first call only records the current time, so play becomes
 * possible after one full interval.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameHandler : MonoBehaviour
{
    public Image Img_Dice_1;
    public Image Img_Dice_2;
    public Image Img_Dice_3;
    public Sprite[] sprites;
    int numb_A;
    int numb_B;
    int numb_C;

    public GameObject  obj_tutorial;
    public TextMeshProUGUI text;
    string How2PlayText = string.Empty;

    float timer;
    public TextMeshProUGUI text_chest;
    public string _s1_days = string.Empty;
    public string _s1_hours = string.Empty;
    public string _s1_mins = string.Empty;
    public string _s1_seconds = string.Empty;
    string pf_dice = "PlayDate_RewardDaileyDice";
    int Duration_in_Mins = 1;
    private int hours;

    // Start is called before the first frame update
    void Start()
    {
        // The 180 set here replaces the field's initial 1 before firsttime stores a start date, so
        // the interval is three hours.
        Duration_in_Mins = 180;
        firsttime();
    }

    bool bAllowedToPlay;

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
      
            if (timer >= 1f)
            {
            if (PlayerPrefs.GetString(pf_dice)!=null)
            {
                // Convert.ToDateTime throws if the stored string does not parse. When no date is
                // stored or it does not parse, firsttime in Start replaces it with the current
                // time.
                DateTime oldDate = Convert.ToDateTime(PlayerPrefs.GetString(pf_dice));
                DateTime newDate = DateTime.Now;
                TimeSpan difference = newDate.Subtract(oldDate);
                // Countdown is shown as hours : mins : secs of the time left. With 30 min 20 s
                // elapsed: 2:29:40 is left, shown as "2 : 29 : 40".
                TimeSpan left = TimeSpan.FromMinutes(Duration_in_Mins) - difference;
                // TotalHours is truncated to whole hours, so 2.99 hours left shows as 2.
                hours = (int)left.TotalHours;
                _s1_hours = hours.ToString();
                _s1_mins = left.Minutes.ToString();
                _s1_seconds = left.Seconds.ToString();
                // Duration_in_Mins / 60 is integer division (180 / 60 = 3), so the hours show 0
                // once three hours have passed rather than a negative count.
                if (difference.TotalHours >= (Duration_in_Mins / 60))
                {
                    _s1_hours = "0";
                }
                // After the full interval, minutes and seconds are also pinned to 0, so the
                // countdown rests at "0 : 0 : 0".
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
                text_chest.text = _s1_hours + " : " + _s1_mins + " : " + _s1_seconds;
                timer = 0;
            }
               
            }

        }


    public void ___PlayTheGame()
    {
        GiveRewardBasedOnTime();
        // Only a play unlocked by GiveRewardBasedOnTime starts the dice; otherwise the press does
        // nothing.
        if (bAllowedToPlay)
        {
            AllowedtoPlay();
        }
    }


    //______________________________________ Dice

    public void AllowedtoPlay()
    {
        // Clearing the flag first means each unlock grants exactly one roll.
        bAllowedToPlay = false;
        // Each die swaps to a random face every 0.1 s. The dice stop after 2, 3 and 4 s, so they
        // settle from left to right.
        InvokeRepeating("AnimateDice1", 0.1f, 0.1f);
        InvokeRepeating("AnimateDice2", 0.1f, 0.1f);
        InvokeRepeating("AnimateDice3", 0.1f, 0.1f);
        Invoke("StopAnimating1", 2);
        Invoke("StopAnimating2", 3);
        Invoke("StopAnimating3", 4);
    }

    public void AnimateDice1()
    {
        // Range(0, 6) with ints gives 0 to 5, which indexes sprites and stands for faces 1 to 6,
        // so sprites needs at least six entries.
        numb_A = UnityEngine.Random.Range(0, 6);
        Img_Dice_1.sprite = sprites[numb_A];
    }
    public void AnimateDice2()
    {
        numb_B = UnityEngine.Random.Range(0, 6);
        Img_Dice_2.sprite = sprites[numb_B];
    }
    public void AnimateDice3()
    {
        numb_C = UnityEngine.Random.Range(0, 6);
        Img_Dice_3.sprite = sprites[numb_C];
    }

    public void StopAnimating1()
    {
        CancelInvoke("AnimateDice1");
    }
    public void StopAnimating2()
    {
        CancelInvoke("AnimateDice2");
    }
    public void StopAnimating3()
    {
        CancelInvoke("AnimateDice3");
        // Calcute runs when the last die stops, after the first two have stopped at 2 and 3 s, so
        // all three values are final.
        Calcute();
    }
   public  int finalvalue;
    int result;

    public void Calcute()
    {
        // Face values are index + 1, so the total ranges from 3 to 18. Three sixes (18) pay the
        // full MainGold_Dice.
        finalvalue = (numb_A + 1) + (numb_B + 1) + (numb_C + 1);
        if (finalvalue == 0)
        {
            finalvalue = 1;
        }

        switch (finalvalue)
        {
            case 18:
                PlayerInfo._instance.increaseMoneyByAmount(PlayerInfo.MainGold_Dice);
                if (PlayerPrefs.GetString("GAME_LANGUAGE") == "EN")
                {
                    Popup._popup.ShowPop_message(LanguageManager.Translate("_dailey_Mini_note2") + PlayerInfo.MainGold_Dice + LanguageManager.Translate("_dailey_Mini_note3"), 3f);
                }
                else
                {
                   
                    // Outside English the amount is shown with its digits reversed by ReverseInt,
                    // for example 120 becomes "021".
                    Popup._popup.ShowPop_message(LanguageManager.Translate("_dailey_Mini_note2") + ReverseInt(PlayerInfo.MainGold_Dice) + LanguageManager.Translate("_dailey_Mini_note3"), 3f);
                }
                break;
            default:
                // Lower totals get a fraction of the main prize: a total of 17 divides it by 2, 10
                // by 9, and 3 by 16, with integer division dropping any remainder.
                int payout = PlayerInfo.MainGold_Dice/ (19 - finalvalue);
                PlayerInfo._instance.increaseMoneyByAmount(payout);
                if (PlayerPrefs.GetString("GAME_LANGUAGE") == "EN")
                {
                    Popup._popup.ShowPop_message(LanguageManager.Translate("_dailey_chest_note1") + LanguageManager.Translate("_dailey_chest_note2") + payout.ToString() + LanguageManager.Translate("_dailey_chest_note3"), 3f);
                }
                else
                {
                    
                    Popup._popup.ShowPop_message(LanguageManager.Translate("_dailey_chest_note1") + LanguageManager.Translate("_dailey_chest_note2") + ReverseInt(payout) + LanguageManager.Translate("_dailey_chest_note3"), 3f);
                }
                break;
        }
    }


    public void HowToPlay()
    {
        How2PlayText = LanguageManager.Translate("_dailey_Mini_note4");
        obj_tutorial.gameObject.SetActive(true);
        LanguageManager.FixTextDirection(ref text);
        text.text = How2PlayText;
    }

    public void GiveRewardBasedOnTime()
    {
        // Any exception, for example from parsing the stored date, is swallowed and leaves
        // bAllowedToPlay unchanged.
        try
        {
            // When there is no valid stored date, firsttime stores the current time and the call
            // ends without unlocking play.
            if (firsttime())
            {
                return;
            }
            else
            {
                //Reading Data
                DateTime oldDate = Convert.ToDateTime(PlayerPrefs.GetString(pf_dice));
                DateTime newDate = DateTime.Now;
                TimeSpan difference = newDate.Subtract(oldDate);

                // Once 180 minutes have passed, the current time is saved as the new start, so the
                // next roll needs another full interval.
                if (difference.TotalMinutes >= Duration_in_Mins)
                {
                    string currentDateTime = Convert.ToString(newDate);
                    PlayerPrefs.SetString(pf_dice, currentDateTime);

                    bAllowedToPlay = true;
                }
            }
        }
        catch (Exception EX)
        {

        }
    }


    /// <summary>
    /// Returns true only when no date is stored yet, or the stored one no longer parses (e.g. after
    /// the device's date format changed), and stores the current time in that case.
    /// </summary>
    public bool firsttime()
    {

        if (PlayerPrefs.HasKey(pf_dice) == false || !DateTime.TryParse(PlayerPrefs.GetString(pf_dice), out _))
        {
            //First Time Entry
            String currentDateTime = Convert.ToString(System.DateTime.Now);
            PlayerPrefs.SetString(pf_dice, currentDateTime);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Reverses decimal digits, so 1230 gives "0321". Zero or negative input returns "".
    /// </summary>
    public string ReverseInt(int num)
    {
        string reversed = string.Empty;
        for (result = 0; num > 0; num /= 10)
        {
            reversed = reversed + num % 10;
        }
        return reversed;
    }



}
