/*
 * These tests drive level 4 by dragging "Machine" onto four nut positions. The Weld helper checks
 * that each weld's sound and flare start and that the sound stops. The tests cover a full run, a
 * drop on the wrong nut, and the fourth hint.
 */
using UnityEngine;
using Xunit;

public class NutsTests
{
	/// <summary>
	/// Row i-1 holds the world x, y of nut i.
	/// </summary>
	static readonly float[,] nuts = { { 1.57f, 1.64f }, { -0.69f, 1 }, { -2.28f, -0.63f }, { -0.04f, -0.8f } };

	/// <summary>
	/// Drops the machine on the given nuts in turn, each weld checked and waited out.
	/// </summary>
	static void Weld (Session game, int first, int last)
	{
		for (int i = first; i <= last; i++) {
			game.Drag ("Machine", nuts [i - 1, 0], nuts [i - 1, 1]);
			game.Wait (0.6f);
			Assert.True (Session.Playing ("weldingSound"));
			Assert.True (Session.Playing ("Flare"));
			// The fourth weld needs 11 s to finish; the first three need 8.5 s.
			game.Wait (i == 4 ? 11 : 8.5f);
			Assert.False (Session.Playing ("weldingSound"));
		}
	}

	[Fact]
	public void FourWeldsInOrderLetNextLoadAssemblyAndANewVisitStartsAtTheFirstNut ()
	{
		using (Session game = new Session (4)) {
			game.Wait (2.1f);
			Weld (game, 1, 4);
			Assert.True (Session.Playing ("GreatSound"));
			Assert.True (Session.Playing ("taskParticle"));
			game.Click ("NextBtn");
			Assert.Equal (5, Application.loadedLevel);
			Assert.Contains ("HandleInterstitialOpened event received", game.Output);

			// Reloading level 4 must start the game over: after the intro wait, a press shows the
			// first nut's hint again.
			Application.LoadLevel (4);
			game.Wait (2.2f);
			game.Do ("down 949 537");
			Assert.Equal (1, Session.Alpha ("Indication1"));
		}
	}

	[Fact]
	public void ADropOnTheWrongNutWeldsNothing ()
	{
		using (Session game = new Session (4)) {
			game.Wait (2.1f);
			// Row 1 is the second nut. Dropping there first is rejected: the drop sound plays and
			// the machine goes back to (3.09, 1.77).
			game.Drag ("Machine", nuts [1, 0], nuts [1, 1]);
			game.Wait (0.6f);
			Assert.False (Session.Playing ("weldingSound"));
			Assert.True (Session.Playing ("DropSound"));
			Assert.Equal (0, Session.Alpha ("Indication1"));
			Session.Near (3.09f, Session.At ("Machine").x);
			Session.Near (1.77f, Session.At ("Machine").y);

			// The first weld still works after the rejected drop.
			Weld (game, 1, 1);
		}
	}

	[Fact]
	public void TheFourthHintIsHiddenAfterAMissedRelease ()
	{
		using (Session game = new Session (4)) {
			game.Wait (2.1f);
			Weld (game, 1, 3);
			// After three welds, a press shows the fourth hint, and a release away from the nut
			// hides it.
			game.Do ("down 949 537");
			Assert.Equal (1, Session.Alpha ("Indication4"));
			game.Do ("move 640 60");
			game.Do ("up");
			Assert.Equal (0, Session.Alpha ("Indication4"));
		}
	}
}
