// Stands in for the Google Mobile Ads service, which is not rebuilt: the request and size types the
// client interfaces name, and an interstitial client that loads at once and logs and counts what it
// shows.
namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest { }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using UnityEngine;

    public class InterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        public static int Shown;
        string adUnitId;
        bool loaded;

        public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void DestroyInterstitial() => loaded = false;

        public void ShowInterstitial()
        {
            loaded = false;
            Shown++;
            Debug.Log("Interstitial ad shown: " + adUnitId);
        }
    }
}
