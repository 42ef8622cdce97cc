/*
 * Shows the interstitial ads. The one instance is made on first use: it creates the interstitial
 * client and loads an ad, and ShowInterstitial shows a loaded one and then loads the next.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdsManager
{
    static AdsManager instance;
    IGoogleMobileAdsInterstitialClient interstitial;

    public static AdsManager Instance
    {
        get
        {
            if (instance == null)
                instance = new AdsManager();
            return instance;
        }
    }

    AdsManager()
    {
        interstitial = new InterstitialClient();
        interstitial.CreateInterstitialAd("interstitial");
        interstitial.LoadAd(new AdRequest());
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.ShowInterstitial();
            interstitial.LoadAd(new AdRequest());
        }
    }
}
