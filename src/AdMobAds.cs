using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// A single instance handles ads for every scene. Other scripts reach it through
/// Singleton&lt;AdMobAds&gt;.Instance.
/// </summary>
public class AdMobAds : Singleton<AdMobAds>
{

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private NativeExpressAdView nativeExpressAdView;
    private RewardBasedVideoAd rewardBasedVideo;

    private float deltaTime = 0.0f;

    private static string outputMessage = string.Empty;

    public static string OutputMessage {
        set { outputMessage = value; }
    }

    public void Start()
    {
        string appId = "ca-app-pub-XXXXXXXXXXXXXXXX~YYYYYYYYYY";
        MobileAds.Initialize(appId);
        // This keeps the object across Application.LoadLevel calls, so the banner and interstitial
        // requested in one scene are still referenced after the next scene loads.
        DontDestroyOnLoad (this);
    }

    public void Update() {
        // This is a running average that moves 10% of the way toward the latest frame time each
        // frame. For example, 0.016 with a 0.033 frame becomes 0.016 + 0.0017 = 0.0177.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    /// <summary>
    /// This releases only the native banner. The field keeps its reference until RequestBanner
    /// replaces it.
    /// </summary>
    public void DestroyBanner () {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }

    public void DestroyInterstitial () {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
    }

    private AdRequest CreateAdRequest()
    {
        // The builder is used with no extra options, so every request is a default one.
        return new AdRequest.Builder().Build();
    }

    public void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";

        // Clean up banner ad before creating a new one.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        // Create a smart banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        
        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerView.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerView.LoadAd(this.CreateAdRequest());
        // Show is called straight after LoadAd, not from HandleAdLoaded.
        bannerView.Show();
    }

    /// <summary>
    /// Each call discards whatever interstitial was loaded before. AdsHandler calls this at the
    /// start of every scene that carries one.
    /// </summary>
    public void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";

        // Clean up interstitial ad before creating a new one.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is clicked.
        interstitial.OnAdOpening += HandleInterstitialOpened;
        // Called when the user returned from the app after an ad click.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        
        // Load an interstitial ad.
        interstitial.LoadAd(this.CreateAdRequest());
    }

    /// <summary>
    /// RequestInterstitial must have run at least once, since interstitial is used here without a
    /// null check. If loading hasn't finished, nothing is queued and no ad appears this time.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet");
        }
    }

    /// <summary>
    /// These handlers only log. None of them requests again, so a failed load stays failed until
    /// the next Request call.
    /// </summary>
    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }
}
