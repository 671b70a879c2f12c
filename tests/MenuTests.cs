/*
 * These tests check the timing of levels 0 and 1, and that the music object survives a return to
 * level 0 without being duplicated.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayCannotBePressedDuringTheIntroAndLoadsTheSplashAfterIt ()
	{
		using (Session game = new Session (0)) {
			// At 3.5 s the press is ignored. After one more second (4.6 s), the same press loads
			// level 1.
			game.Wait (3.5f);
			game.Click ("btnPlay");
			game.Wait (0.1f);
			Assert.Equal (0, Application.loadedLevel);

			game.Wait (1);
			game.Click ("btnPlay");
			Assert.Equal (1, Application.loadedLevel);
		}
	}

	[Fact]
	public void TheSplashLoadsRodCuttingAfterSevenSeconds ()
	{
		using (Session game = new Session (1)) {
			// At 6.9 s the game is still on level 1. By 7.1 s it has moved on to level 2.
			game.Wait (6.9f);
			Assert.Equal (1, Application.loadedLevel);
			game.Wait (0.2f);
			Assert.Equal (2, Application.loadedLevel);
		}
	}

	[Fact]
	public void OneMusicObjectIsLeftOnComingBackToTheMenu ()
	{
		using (Session game = new Session (0)) {
			BGSound first = GameObject.Find ("BGSound").GetComponent<BGSound> ();
			game.Wait (5);
			game.Click ("btnPlay");
			game.Wait (8);
			Assert.Equal (2, Application.loadedLevel);

			// Ending's Home button does this.
			Application.LoadLevel (0);
			game.Wait (0.1f);

			// GameObject.Find returns only one match, so every object is searched by name. Single
			// and Same then show that the first music object is the one kept.
			GameObject[] music = Engine.Objects.Where (o => o.name == "BGSound").ToArray ();
			Assert.Single (music);
			Assert.Same (first, music [0].GetComponent<BGSound> ());
			Assert.True (Session.Playing ("BGSound"));
		}
	}
}
