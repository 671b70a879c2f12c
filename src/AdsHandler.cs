/*
 * Requests a banner and interstitial on start, destroys the banner on disable, and offers a static
 * call to show the interstitial.
 */
using UnityEngine;

public class AdsHandler : MonoBehaviour
{
    void Start()
    {
        Singleton<AdMobAds>.Instance.RequestBanner ();
        Singleton<AdMobAds>.Instance.RequestInterstitial ();
    }

    void OnDisable(){
        Singleton<AdMobAds>.Instance.DestroyBanner ();
    }
    public static void ShowInterstitialAd()
    {
        Singleton<AdMobAds>.Instance.ShowInterstitial ();    
    }
}
