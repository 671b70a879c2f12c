/*
 * Runs the assembly level, level 5. Each of the thirteen parts has to stand near x 3.25 before it
 * is dragged to (0.3, 0.4), and has to have lost its Drag component afterwards. The test then
 * checks the final places and the success sound. Finally, Next has to load level 6 and print the
 * interstitial's opening message.
 */
using UnityEngine;
using Xunit;

public class AssemblyTests
{
	[Fact]
	public void ThirteenPartsDraggedOntoTheBicycleLetNextLoadPacking ()
	{
		string[] parts = { "handle", "Seat", "Ftyre", "Btyre", "Fmudguard", "Bmudguard", "Rod", "Bseat", "Light1", "Light2", "Gear", "Paddle1", "Paddle2" };
		using (Session game = new Session (5)) {
			game.Wait (1.6f);
			foreach (string part in parts) {
				Session.Near (3.25f, Session.At (part).x);
				game.Drag (part, 0.3f, 0.4f);
				Assert.Null (GameObject.Find (part).GetComponent<Drag> ());
				game.Wait (2.1f);
			}
			Session.Near (1.96f, Session.At ("handle").x);
			Session.Near (2.25f, Session.At ("handle").y);
			Session.Near (0.13f, Session.At ("Paddle2").x);
			Session.Near (-1.44f, Session.At ("Paddle2").y);
			Assert.True (Session.Playing ("GreatSound"));

			game.Wait (5);
			game.Click ("NextBtn");
			Assert.Equal (6, Application.loadedLevel);
			Assert.Contains ("HandleInterstitialOpened event received", game.Output);
		}
	}
}
