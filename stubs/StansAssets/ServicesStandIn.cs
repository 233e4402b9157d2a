// Bookkeeping for the service stand-ins (Facebook, ads, billing, Game Center, Google Play): not part of any real library.
// Reset() forgets their state (sign-in, subscribed handlers, singletons), as a new process of the game would start.
public static class ServicesStandIn
{
    public static void Reset()
    {
        Facebook.Unity.FB.StandInReset();
        GoogleMobileAds.Api.RewardBasedVideoAd.StandInReset();
        IOSInAppPurchaseManager.StandInReset();
        GameCenterManager.StandInReset();
        GooglePlay.instance.StandInReset();
    }
}
