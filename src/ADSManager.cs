/*
 * Keeps one persistent object that requests and shows AdMob banner, interstitial and rewarded
 * video ads. Banner and interstitial requests return at once when the PlayerPrefs key "ads" holds
 * 1, while rewarded video has no such check. Other code reaches the object through the static
 * _ADSManager, which is set in Start. Loading is asynchronous, so SDK events call handlers here
 * that use Invoke by method name: one retries after 5 seconds, and one calls ShowInterstitial
 * again 1 second after a load, which is when the ad is shown. A granted reward adds
 * PlayerInfo.MainGold_GoldGeneral coins, and closing the video opens the "Videoreward" popup.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class ADSManager : MonoBehaviour {

    public bool ActivateADs;
    MainMenuHandler _MMH;
    /// <summary>
    /// Stays null until this object's Start has run, so code that reads it earlier gets null.
    /// </summary>
    public static ADSManager _ADSManager;


    public string Admob_Banner_ADUnit;
    public string Admob_Interstitial_ADUnit;
    public string Admob_RewardVideo;


    BannerView bannerView;
    AdSize adSize;



    InterstitialAd interstitial;

    /// <summary>
    /// Sets the banner size for the next creation. Each load failure flips it, so attempts
    /// alternate between SmartBanner and the fixed Banner size.
    /// </summary>
    bool TypeSmartBanner = true;

    RewardBasedVideoAd rewardBasedVideo;

    void Awake()
    {
        // Keeps this component and the ad objects in its fields alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
        _ADSManager = this;
        // The callback is empty, so the authentication result is not used here.
        Social.localUser.Authenticate(ProcessAuthentication);
    }

    private void ProcessAuthentication(bool success)
    {
    }

    public void ShowBanner()
    {
        // The first call creates and loads a banner, and later calls while one exists only Show it
        // again.
        if (bannerView == null)
        {
            if (PlayerPrefs.HasKey("ads"))
            {
                if (PlayerPrefs.GetInt("ads") == 1)
                {
                    return;
                }

            }

            if (!TypeSmartBanner)
            {
                bannerView = new BannerView(Admob_Banner_ADUnit,
                                               AdSize.Banner,
                                               AdPosition.Top);
            }
            else
            {
                bannerView = new BannerView(Admob_Banner_ADUnit,
                                               AdSize.SmartBanner,
                                               AdPosition.Top);
            }


            // Subscribed before LoadAd, so a failure of this request reaches failedToLoad.
            bannerView.OnAdFailedToLoad += this.failedToLoad;

            AdRequest request = new AdRequest.Builder().Build();

            bannerView.LoadAd(request);
        }else
        {
            bannerView.Show();
        }
       
    }



    public void failedToLoad(System.Object sender, System.EventArgs args)
    {
        TypeSmartBanner = !TypeSmartBanner;
        bannerView.Destroy();
        bannerView = null;
        // Nulling the banner first makes the delayed ShowBanner take the create path again with
        // the flipped size. Repeated failures retry every 5 seconds with no limit.
        Invoke("ShowBanner", 5f);
    }

    public void DestroyADS()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
            bannerView.Destroy();
            bannerView = null;
        }
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
    }

    public void DestroyBanner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }

    }

    public void ShowInterstitial()
    {
        if (PlayerPrefs.HasKey("ads"))
        {
            if (PlayerPrefs.GetInt("ads") == 1)
            {
                return;
            }

        }
        // Worked path: the first call finds no ad, creates and loads one, and returns without
        // showing it. OnSuccessToLoad_Inters then calls this method again after 1 second, which
        // reaches the IsLoaded branch and shows the ad.
        if (interstitial == null || !interstitial.IsLoaded())
        {
            // The replaced one is destroyed first, to release its native resources.
            if (interstitial != null)
            {
                interstitial.Destroy();
            }
            // Initialize an InterstitialAd.
            interstitial = new InterstitialAd(Admob_Interstitial_ADUnit);

            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder().Build();

            // Callbacks
            interstitial.OnAdLoaded += OnSuccessToLoad_Inters;
            interstitial.OnAdFailedToLoad += OnAdFailedToLoad_Inters;

            // Load the interstitial with the request.
            interstitial.LoadAd(request);
        } else if (interstitial.IsLoaded())
        {
            // Drops any queued delayed ShowInterstitial call so that it does not run after this
            // show.
            CancelInvoke("ShowInterstitial");
            interstitial.Show();
        }else
        {
            Invoke("ShowInterstitial", 3f);
        }
    }

    /// <summary>
    /// Does not call Show itself, but the OnAdLoaded handler it subscribes still schedules
    /// ShowInterstitial, so a successful load ends with the ad shown.
    /// </summary>
    public void LoadInterstential()
    {
        if (PlayerPrefs.HasKey("ads"))
        {
            if (PlayerPrefs.GetInt("ads") == 1)
            {
                return;
            }

        }

        if (interstitial == null || !interstitial.IsLoaded())
        {
            if (interstitial != null)
            {
                interstitial.Destroy();
            }
            // Initialize an InterstitialAd.
            interstitial = new InterstitialAd(Admob_Interstitial_ADUnit);

            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder().Build();

            // Callbacks
            interstitial.OnAdLoaded += OnSuccessToLoad_Inters;
            interstitial.OnAdFailedToLoad += OnAdFailedToLoad_Inters;

            // Load the interstitial with the request.
            interstitial.LoadAd(request);
        }
    }

    public void OnSuccessToLoad_Inters(System.Object sender, System.EventArgs args)
    {
        Invoke("ShowInterstitial", 1f);
    }
    public void OnAdFailedToLoad_Inters(System.Object sender, System.EventArgs args)
    {

        // The retry goes through LoadInterstential, so it checks the "ads" flag again before
        // loading.
        Invoke("LoadInterstential", 5f);
    }

    






    /// <summary>
    /// Uses the SDK's shared RewardBasedVideoAd instance. Each handler is removed before it is
    /// added, so repeated requests keep one of each and a reward credits coins once.
    /// </summary>
    public void RequestRewardBasedVideo()
    {
        // Get singleton reward based video ad reference.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        AdRequest request = new AdRequest.Builder().Build();

        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Load the rewarded video ad with the request.
        rewardBasedVideo.LoadAd(request, Admob_RewardVideo);

        // Shows at once only if the shared instance already holds a loaded video. Otherwise
        // HandleRewardBasedVideoLoaded shows it when loading finishes.
        if (rewardBasedVideo.IsLoaded())
        {

            rewardBasedVideo.Show();
        }

    }

    public void HandleRewardBasedVideoRewarded(System.Object sender, Reward args)
    {
        // The amount ignores the SDK's Reward args and is the same PlayerInfo.MainGold_GoldGeneral
        // figure that the English "Videoreward" text quotes.
        PlayerInfo._instance.increaseMoneyByAmount(PlayerInfo.MainGold_GoldGeneral);
    }

    public void HandleRewardBasedVideoLoaded(System.Object sender, System.EventArgs args)
    {
        if (rewardBasedVideo.IsLoaded())
        {

            rewardBasedVideo.Show();
        }
    }

    public void HandleRewardBasedVideoClosed(System.Object sender, System.EventArgs args)
    {
         // Runs on every close, whether or not OnAdRewarded fired first.
         Popup._popup.ShowPop("Videoreward");
    }
    public void HandleRewardBasedVideoFailedToLoad(System.Object sender, AdFailedToLoadEventArgs args)
    {
    }




    void OnEnable()
    {

    }

    void OnDisable()
    {
    }





}
