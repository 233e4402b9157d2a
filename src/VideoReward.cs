/*
 * Runs a five-minute cooldown between rewarded videos, stored as a timestamp string under
 * "LastRewardTime" in PlayerPrefs. Update shows the minutes left on a label once per second, and
 * RewardVideo requests a video only when the cooldown is over, restarting it at once. Both paths
 * write the current time when the stored value is missing or cannot be parsed, so the first run
 * begins a fresh wait.
 */
using UnityEngine;
using TMPro;
using System;

public class VideoReward : MonoBehaviour
{
    float innerTimer;
    int minutesLeft;
    public TextMeshProUGUI _text;
    float timer = 360;
    string stringDate;
    int _minutesReward = 5;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        innerTimer += Time.deltaTime;
        try
        {
            if (innerTimer >= 1.0f)
            {
                // A stored value that is missing or not a valid date is replaced with the current
                // time.
                if (PlayerPrefs.HasKey("LastRewardTime") && DateTime.TryParse(PlayerPrefs.GetString("LastRewardTime"), out _))
                {
                    stringDate = PlayerPrefs.GetString("LastRewardTime");
                }
                else
                {
                    string newDateAndTime = Convert.ToString(DateTime.Now);
                    PlayerPrefs.SetString("LastRewardTime", newDateAndTime);
                    stringDate = PlayerPrefs.GetString("LastRewardTime");
                }

                DateTime lastrewardtime = Convert.ToDateTime(stringDate);
                DateTime currenttime = DateTime.Now;
                TimeSpan ts = currenttime.Subtract(lastrewardtime);
                // For 2.7 elapsed minutes, Min gives 2.7, the cast truncates it to 2 and 3 minutes
                // are left; from five minutes on, Min caps at 5 and the result is 0.
                minutesLeft = _minutesReward - (int)Math.Min(ts.TotalMinutes, _minutesReward);
                if (minutesLeft <= 0)
                {
                    minutesLeft = 0;
                }
                _text.text = minutesLeft.ToString();
                // The one-second timer resets only when the block finishes; if it throws, the next
                // frame tries again.
                innerTimer = 0;
            }
        }
        catch (Exception)
        {
        }
    }

    public void RewardVideo()
    {
        // An "ads" value of 1 turns off rewarded videos entirely.
        if (PlayerPrefs.HasKey("ads") && PlayerPrefs.GetInt("ads") == 1)
        {
            return;
        }
        try
        {
            if (PlayerPrefs.HasKey("LastRewardTime") && DateTime.TryParse(PlayerPrefs.GetString("LastRewardTime"), out _))
            {
                stringDate = PlayerPrefs.GetString("LastRewardTime");
            }
            else
            {
                string newDateAndTime = Convert.ToString(DateTime.Now);
                PlayerPrefs.SetString("LastRewardTime", newDateAndTime);
                stringDate = PlayerPrefs.GetString("LastRewardTime");
            }
            DateTime lastrewardtime = Convert.ToDateTime(stringDate);

            DateTime currenttime = DateTime.Now;
            TimeSpan ts = currenttime.Subtract(lastrewardtime);
            if (ts.TotalMinutes >= _minutesReward)
            {
                // The new timestamp is saved before the video is requested, so the next
                // five-minute wait starts from this press.
                string newDateAndTime = Convert.ToString(DateTime.Now);
                PlayerPrefs.SetString("LastRewardTime", newDateAndTime);
                stringDate = PlayerPrefs.GetString("LastRewardTime");
                ADSManager._ADSManager.RequestRewardBasedVideo();
            }
        }
        catch (Exception)
        {

        }
    }
}
