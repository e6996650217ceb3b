using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// On "LoadAdsApp": makes and loads the banner and the interstitial, and counts the interstitials
/// shown since it woke.
/// </summary>
public class MyAdsManager : MonoBehaviour {
    public string bannerId = "ca-app-pub-banner";
    public string interstitialId = "ca-app-pub-interstitial";

    public static BannerView banner;
    public static InterstitialAd interstitial;
    static int numAdsShow = 0;

	void Awake () {
        numAdsShow = 0;
        banner = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd(new AdRequest.Builder().Build());
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
	}

    public static void ShowBanner()
    {
        banner.Show();
    }

    public static void HideBanner()
    {
        banner.Hide();
    }

    public static int GetNumAdsShow()
    {
        return numAdsShow;
    }

    /// <summary>
    /// Shows the interstitial if it has loaded, counts it and loads the next one.
    /// </summary>
    public static void ShowInterStitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            numAdsShow++;
            interstitial.LoadAd(new AdRequest.Builder().Build());
        }
    }
}
