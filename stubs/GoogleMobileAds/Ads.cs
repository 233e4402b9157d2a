// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api): a plain ad stand-in, not the real service.
// Ads "load" at once (OnAdLoaded fires during LoadAd) and show nothing; a rewarded video reports its reward, then closes.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public string AdUnitId { get; private set; }
        public bool IsShowing { get; private set; }

        /// <summary>
        /// The size and position are ignored here, so nothing is laid out on screen; the real
        /// plugin uses them to place the banner.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            AdUnitId = adUnitId;
        }

        /// <summary>
        /// Loads at once and raises OnAdLoaded before returning; the real plugin requests an ad
        /// over the network and raises its events later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            IsShowing = true;
            Debug.Log("Ad banner loaded: " + AdUnitId);
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public void Show()
        {
            IsShowing = true;
        }

        public void Hide()
        {
            IsShowing = false;
        }

        public void Destroy()
        {
            IsShowing = false;
        }
    }

    /// <summary>What interstitials and rewarded videos share: a load that succeeds at once, and one show per load.</summary>
    public abstract class FullScreenAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        bool loaded;

        protected void Load()
        {
            loaded = true;
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>Uses up the loaded ad; false when none is loaded.</summary>
        protected bool TakeLoaded(string kind)
        {
            if (!loaded)
            {
                return false;
            }
            loaded = false;
            Debug.Log("Ad " + kind + " shown");
            return true;
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class InterstitialAd : FullScreenAd
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            TakeLoaded("interstitial");
        }
    }

    public class RewardBasedVideoAd : FullScreenAd
    {
        static RewardBasedVideoAd instance;

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RewardBasedVideoAd();
                }
                return instance;
            }
        }

        internal static void StandInReset()
        {
            instance = null;
        }

        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Load();
        }

        /// <summary>The player watches to the end: the reward is reported, then the video closes.</summary>
        public void Show()
        {
            if (!TakeLoaded("rewarded video"))
            {
                return;
            }
            if (OnAdRewarded != null)
            {
                // The reward is always one coin here; in the real plugin the type and amount come
                // from the ad unit's settings.
                OnAdRewarded(this, new Reward { Type = "coins", Amount = 1 });
            }
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }
}
