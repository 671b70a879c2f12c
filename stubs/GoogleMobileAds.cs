// Stand-in for the Google Mobile Ads service (GoogleMobileAds.Api): no ad server is reached and no
// ad is shown. Loading an ad marks it loaded and raises OnAdLoaded; showing it raises OnAdOpening;
// Destroy unloads it.
using System;

#pragma warning disable 0067

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize (string appId)
		{
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Ad
	{
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			OnAdOpening?.Invoke (this, EventArgs.Empty);
		}

		public void Destroy ()
		{
			loaded = false;
		}
	}

	public class BannerView : Ad
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd (string adUnitId)
		{
		}
	}

	public class NativeExpressAdView
	{
	}

	public class RewardBasedVideoAd
	{
	}
}
