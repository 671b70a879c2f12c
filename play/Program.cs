// The start: does the host engine's part for the game's scripts. It builds the level to start at
// (Levels), then reads one command a line from standard input, running frames of game time and
// driving the mouse, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string Usage = "usage: down X Y | move X Y | up | wait S | look";

	public static void Main (string[] args)
	{
		Levels.Install ();
		int level = 0;
		if (args.Length > 0 && !(int.TryParse (args [0], out level) && Engine.Levels.ContainsKey (level))) {
			Console.Error.WriteLine ("usage: play [LEVEL], LEVEL 0 to 6");
			Environment.Exit (2);
		}
		Engine.Open (level);
		string line;
		while ((line = Console.ReadLine ()) != null)
			Command (line);
	}

	/// <summary>
	/// down X Y, move X Y (screen pixels, from the bottom left), up, wait S (seconds), look.
	/// </summary>
	public static void Command (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		float[] numbers = words.Skip (1).Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray ();
		int needed = words [0] == "down" || words [0] == "move" ? 2 : words [0] == "wait" ? 1 : 0;
		if (numbers.Length < needed || numbers.Take (needed).Any (float.IsNaN)) {
			Console.WriteLine (Usage);
			return;
		}
		switch (words [0]) {
		case "down":
			Engine.Press (numbers [0], numbers [1]);
			break;
		case "move":
			Engine.Move (numbers [0], numbers [1]);
			break;
		case "up":
			Engine.Release ();
			break;
		case "wait":
			Engine.Run (numbers [0]);
			break;
		case "look":
			Look ();
			break;
		default:
			Console.WriteLine (Usage);
			break;
		}
	}

	static void Look ()
	{
		Console.WriteLine ("level " + Application.loadedLevel);
		foreach (GameObject o in Engine.Objects)
			Console.WriteLine (Describe (o));
	}

	static string Describe (GameObject o)
	{
		Transform t = o.transform;
		string line = string.Format (CultureInfo.InvariantCulture, "{0} {1:0.00} {2:0.00}", o.name, t.position.x, t.position.y);
		if (o.GetComponent<tk2dSprite> () != null)
			line += string.Format (CultureInfo.InvariantCulture, " alpha={0:0.##}", o.GetComponent<tk2dSprite> ().color.a);
		if (o.GetComponent<Renderer> () != null)
			line += " order=" + o.GetComponent<Renderer> ().sortingOrder;
		if (Math.Abs (t.localScale.x - 1) >= 0.005f)
			line += string.Format (CultureInfo.InvariantCulture, " scale={0:0.00}", t.localScale.x);
		if (Math.Abs (t.eulerAngles.z) >= 0.05f)
			line += string.Format (CultureInfo.InvariantCulture, " rotation={0:0.0}", t.eulerAngles.z);
		foreach (Component c in Engine.ComponentsOf (o))
			if (c is MonoBehaviour && c.GetType ().Assembly != typeof(Engine).Assembly)
				line += " " + c.GetType ().Name;
		if (o.GetComponent<tk2dButton> () != null)
			line += o.GetComponent<tk2dButton> ().enabled ? " button=on" : " button=off";
		if ((o.GetComponent<AudioSource> () != null && o.GetComponent<AudioSource> ().isPlaying)
		    || (o.GetComponent<ParticleSystem> () != null && o.GetComponent<ParticleSystem> ().isPlaying))
			line += " playing";
		return line;
	}
}
