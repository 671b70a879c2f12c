using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: one game at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A game started at a level, driven through the start's own commands, keeping what it printed.
/// </summary>
sealed class Session : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	public Session (int level)
	{
		Console.SetOut (output);
		Levels.Install ();
		Engine.Open (level);
	}

	public string Output { get { return output.ToString (); } }

	public void Do (string command)
	{
		Program.Command (command);
	}

	public void Wait (float seconds)
	{
		Do ("wait " + seconds.ToString (CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// Presses and releases over the named object.
	/// </summary>
	public void Click (string name)
	{
		Vector3 p = At (name);
		Do ("down " + Pixels (p.x, p.y));
		Do ("up");
	}

	/// <summary>
	/// Picks the named object up at its centre, moves it to world x,y and lets go there.
	/// </summary>
	public void Drag (string name, float x, float y)
	{
		Vector3 p = At (name);
		Do ("down " + Pixels (p.x, p.y));
		Do ("move " + Pixels (x, y));
		Do ("up");
	}

	static string Pixels (float x, float y)
	{
		return string.Format (CultureInfo.InvariantCulture, "{0} {1}", Engine.ScreenWidth / 2 + Engine.PixelsPerUnit * x, Engine.ScreenHeight / 2 + Engine.PixelsPerUnit * y);
	}

	public static Vector3 At (string name)
	{
		return GameObject.Find (name).transform.position;
	}

	public static float Alpha (string name)
	{
		return GameObject.Find (name).GetComponent<tk2dSprite> ().color.a;
	}

	public static bool Playing (string name)
	{
		GameObject o = GameObject.Find (name);
		return o.GetComponent<AudioSource> () != null ? o.GetComponent<AudioSource> ().isPlaying : o.GetComponent<ParticleSystem> ().isPlaying;
	}

	public static void Near (float expected, float actual)
	{
		Assert.InRange (actual, expected - 0.01f, expected + 0.01f);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}
}
