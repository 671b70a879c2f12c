/*
 * Each test starts a fresh game at level 3 and drives it through Session with pointer commands and
 * waits. The main test drags twelve pipes onto world (0, 0) in turn, then checks the finishing
 * sound, that Next starts disabled, and that clicking it later loads level 4 and opens an
 * interstitial. The other tests cover a release away from the target and the order of Drag's
 * events.
 */
using UnityEngine;
using Xunit;

public class FrameTests
{
	[Fact]
	public void TwelvePipesDraggedOntoTheFrameLetNextLoadTheNuts ()
	{
		using (Session game = new Session (3)) {
			game.Wait (1.1f);
			for (int i = 1; i <= 12; i++) {
				string pipe = "pipe" + i;
				// Each pipe waits at x 3.12 when its turn comes, so every pipe is picked up from
				// the same place.
				Session.Near (3.12f, Session.At (pipe).x);
				game.Drag (pipe, 0, 0.5f);
				// A placed pipe loses its Drag component, so it cannot be picked up again.
				Assert.Null (GameObject.Find (pipe).GetComponent<Drag> ());
				game.Wait (1.6f);
			}
			// The last pipe settles at (-0.34, -1.04) rather than at the (0, 0) release point.
			Session.Near (-0.34f, Session.At ("pipe12").x);
			Session.Near (-1.04f, Session.At ("pipe12").y);
			Assert.True (Session.Playing ("GreatSound"));
			Assert.False (GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled);

			// Next is disabled straight after the twelfth pipe but works five seconds later.
			game.Wait (5);
			game.Click ("NextBtn");
			Assert.Equal (4, Application.loadedLevel);
			Assert.Contains ("HandleInterstitialOpened event received", game.Output);
		}
	}

	[Fact]
	public void APipeReleasedOutsideTheFrameGoesBackAndCanStillBePlaced ()
	{
		using (Session game = new Session (3)) {
			game.Wait (1.1f);
			// These are raw pixel coordinates, not world ones; pressing here picks up pipe1 and
			// shows the hint.
			game.Do ("down 952 100");
			Assert.True (Session.Playing ("PickUpSound"));
			Assert.Equal (1, Session.Alpha ("indication"));
			game.Do ("move 640 60");
			Session.Near (-3f, Session.At ("pipe1").y);
			game.Do ("up");
			Assert.True (Session.Playing ("DropSound"));
			Assert.Equal (0, Session.Alpha ("indication"));
			// Released away from the target, the pipe returns to its start at (3.12, -2.6).
			Session.Near (3.12f, Session.At ("pipe1").x);
			Session.Near (-2.6f, Session.At ("pipe1").y);

			game.Drag ("pipe1", 0, 0.5f);
			game.Wait (0.6f);
			Session.Near (-1.45f, Session.At ("pipe1").x);
			Session.Near (-0.85f, Session.At ("pipe1").y);
		}
	}

	[Fact]
	public void DragRaisesItsEventsAtPressDragAndRelease ()
	{
		using (Session game = new Session (3)) {
			game.Wait (1.1f);
			Drag drag = GameObject.Find ("pipe1").GetComponent<Drag> ();
			string seen = "";
			// Each handler appends a word, so the expected string proves that each event fired
			// once, in this order.
			drag.ActionDownEvent += () => seen += "down ";
			drag.ActionMoveEvent += () => seen += "move ";
			drag.ActionUpEvent += () => seen += "up";
			game.Do ("down 952 100");
			game.Do ("move 900 100");
			game.Do ("up");
			Assert.Equal ("down move up", seen);
		}
	}
}
