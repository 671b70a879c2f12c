/*
 * The first test cuts three rods on level 2, checks where they land, and checks that Next loads
 * level 3. Because Next shows an interstitial, the test also checks the banner and the printed ad
 * events. The second test checks that both ads load when the level starts, and that a missing
 * interstitial prints a not-ready message instead of opening.
 */
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class RodCuttingTests
{
	[Fact]
	public void ThreeCutsDropThreeRodsAndNextLoadsFrameWelding ()
	{
		using (Session game = new Session (2)) {
			game.Wait (4);
			Assert.Equal (1, Session.Alpha ("Hand"));
			game.Click ("Cutter");
			Assert.True (Session.Playing ("CutterSound"));
			game.Wait (1);
			// A press during the cut does nothing.
			game.Click ("Cutter");
			game.Wait (4);
			// After the first cut, SmallRod1 has dropped to (6.86, -1.79) while SmallRod2 is still
			// up at y -0.5.
			Session.Near (6.86f, Session.At ("SmallRod1").x);
			Session.Near (-1.79f, Session.At ("SmallRod1").y);
			Session.Near (-0.5f, Session.At ("SmallRod2").y);

			game.Click ("Cutter");
			game.Wait (5);
			game.Click ("Cutter");
			game.Wait (4.5f);
			foreach (string rod in new[] { "SmallRod1", "SmallRod2", "SmallRod3" }) {
				Session.Near (6.86f, Session.At (rod).x);
				Session.Near (-1.79f, Session.At (rod).y);
			}
			Session.Near (10.29f, Session.At ("Rod").x);
			Assert.True (Session.Playing ("GreatSound"));
			Assert.True (Session.Playing ("taskParticle"));
			// Next is still invisible right after the third cut, so the test waits 4.5 s before
			// clicking it.
			Assert.Equal (0, Session.Alpha ("NextBtn"));

			game.Wait (4.5f);
			// The private banner field is read before leaving the level so that it can be checked
			// after level 3 loads.
			Ad banner = (Ad)typeof(AdMobAds).GetField ("bannerView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (Singleton<AdMobAds>.Instance);
			game.Click ("NextBtn");
			Assert.Equal (3, Application.loadedLevel);
			Assert.Contains ("HandleInterstitialOpened event received", game.Output);
			Assert.False (banner.IsLoaded ());
		}
	}

	[Fact]
	public void AdsAreRequestedAtTheLevelStartAndAnUnloadedInterstitialIsNotShown ()
	{
		using (Session game = new Session (2)) {
			game.Wait (0.1f);
			Assert.Contains ("HandleAdLoaded event received", game.Output);
			Assert.Contains ("HandleInterstitialLoaded event received", game.Output);

			// With the interstitial destroyed, showing it takes the not-ready path and opens
			// nothing.
			Singleton<AdMobAds>.Instance.DestroyInterstitial ();
			AdsHandler.ShowInterstitialAd ();
			Assert.Contains ("Interstitial is not ready yet", game.Output);
			Assert.DoesNotContain ("HandleInterstitialOpened", game.Output);
		}
	}
}
