/*
 * This test runs twice, once for the Home button and once for Replay. Each run waits out level 6's
 * opening, drags "Cycle" to (2.07, 0.45), and checks the final positions and lid angle. The chosen
 * button must then load its level and open an interstitial.
 */
using UnityEngine;
using Xunit;

public class PackingTests
{
	[Theory]
	[InlineData ("Homebtn", 0)]
	[InlineData ("Replaybtn", 1)]
	public void TheBicycleIsPackedThenHomeOrReplayLeaves (string button, int level)
	{
		using (Session game = new Session (6)) {
			game.Wait (1);
			// One second in, the tyre has already turned from zero.
			Assert.NotEqual (0, GameObject.Find ("Ttyre").transform.eulerAngles.z);
			game.Wait (13.5f);
			Session.Near (3.41f, Session.At ("Truck").x);
			Session.Near (-2.87f, Session.At ("Cycle").x);
			Session.Near (0.499f, GameObject.Find ("Lid").transform.eulerAngles.z);

			game.Drag ("Cycle", 2.07f, 0.45f);
			game.Wait (15);
			Session.Near (2.07f, Session.At ("Cycle").x);
			Session.Near (0.45f, Session.At ("Cycle").y);
			Session.Near (-132.5f, GameObject.Find ("Lid").transform.eulerAngles.z);
			// The button has moved in to x -3.67 by the end.
			Session.Near (-3.67f, Session.At (button).x);
			Assert.True (Session.Playing ("taskParticle"));

			game.Click (button);
			Assert.Equal (level, Application.loadedLevel);
			Assert.Contains ("HandleInterstitialOpened event received", game.Output);
		}
	}
}
