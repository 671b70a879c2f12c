// The levels, built in place of the engine's scenes: each is the named objects that its scripts
// find, as blank placeholders of a given size. Pieces start where the scripts slide them in from;
// each target sits where the scripts snap their pieces.
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Fills Engine.Levels by number, so it has to run before Engine.Open or any level load builds
	/// a level. Program accepts exactly these keys, 0 to 6.
	/// </summary>
	public static void Install ()
	{
		Engine.Levels [0] = MainMenuLevel;
		Engine.Levels [1] = LoadingLevel;
		Engine.Levels [2] = RodCuttingLevel;
		Engine.Levels [3] = FrameLevel;
		Engine.Levels [4] = NutsLevel;
		Engine.Levels [5] = AssemblyLevel;
		Engine.Levels [6] = PackingLevel;
	}

	static void MainMenuLevel ()
	{
		GameObject menu = Blank ("MainMenu", 0, 0);
		menu.AddComponent<MainMenu> ();
		Sprite ("title", 0, 5.5f, 6, 1.5f, 1);
		// A press sends btnPlay to the MainMenu object, and SendMessage there reaches its MainMenu
		// script.
		Button ("btnPlay", -8, -1.5f, menu, "btnPlay");
		GameObject music = Blank ("BGSound", 0, 0);
		music.AddComponent<BGSound> ();
		// Started while the level is built, so Look reports the music object as playing from the
		// first frame.
		music.AddComponent<AudioSource> ().Play ();
	}

	static void LoadingLevel ()
	{
		Blank ("GameLoading", 0, 0).AddComponent<GameLoading> ();
	}

	static void RodCuttingLevel ()
	{
		GameObject scene = Blank ("RodCutting", 0, 0);
		scene.AddComponent<RodCutting> ();
		// Setting a parent keeps the child's world position, so the small rods' coordinates below
		// are world values, and from then on the rods move with the rod.
		GameObject rod = Sprite ("Rod", -9, -0.5f, 10, 0.3f, 1);
		// Each small rod lies under the blade when the rod has moved to 5.74, 7.99 and 10.29.
		Sprite ("SmallRod1", -12.05f, -0.5f, 1, 0.3f, 2).transform.parent = rod.transform;
		Sprite ("SmallRod2", -14.3f, -0.5f, 1, 0.3f, 2).transform.parent = rod.transform;
		Sprite ("SmallRod3", -16.6f, -0.5f, 1, 0.3f, 2).transform.parent = rod.transform;
		// Cutter sends its message to the RodCutting object. Its Blade child follows it wherever a
		// script moves it.
		GameObject cutter = Button ("Cutter", 9, 0.5f, scene, "Cutter");
		Sprite ("Blade", 9, -0.1f, 0.2f, 0.6f, 4).transform.parent = cutter.transform;
		Sprite ("Hand", 3.4f, 1.3f, 0.6f, 0.6f, 6);
		Button ("NextBtn", 5, -3, scene, "NextBtn");
		// A Sound object only holds an AudioSource and is not playing until a script calls Play on
		// it.
		Sound ("CutterSound");
		Sound ("GreatSound");
		Particles ("taskParticle");
		Ads ();
	}

	static void FrameLevel ()
	{
		GameObject scene = Blank ("WeldingScene", 0, 0);
		scene.AddComponent<MakeFrame> ();
		Sprite ("indication", 0, 0.5f, 4.6f, 4, 1);
		// A target has a Renderer, for bounds, but no tk2dSprite, and its sortingOrder stays 0.
		// Here rect1 covers x from -2.3 to 2.3 and y from -1.5 to 2.5.
		Target ("rect1", 0, 0.5f, 4.6f, 4);
		// The twelve pipes are stacked on one spot with orders 3 to 14. Where several of them have
		// a collider, a press goes to the highest-numbered pipe.
		for (int i = 1; i <= 12; i++)
			Sprite ("pipe" + i, 8, -2.6f, 0.8f, 0.8f, 2 + i);
		DragLevelEnd (scene);
	}

	static void NutsLevel ()
	{
		GameObject scene = Blank ("Welding", 0, 0);
		scene.AddComponent<TightingNuts> ();
		// Each row is an x and y shared by an indication and its target. The target is twice the
		// size, so rect1 spans x 0.97 to 2.17 and y 1.04 to 2.24.
		float[,] nuts = { { 1.57f, 1.64f }, { -0.69f, 1 }, { -2.28f, -0.63f }, { -0.04f, -0.8f } };
		for (int i = 0; i < 4; i++) {
			Sprite ("Indication" + (i + 1), nuts [i, 0], nuts [i, 1], 0.6f, 0.6f, 2);
			Target ("rect" + (i + 1), nuts [i, 0], nuts [i, 1], 1.2f, 1.2f);
		}
		Sprite ("Machine", 9, 3, 1, 1, 3);
		Sound ("weldingSound");
		Particles ("Flare");
		DragLevelEnd (scene);
	}

	static void AssemblyLevel ()
	{
		GameObject scene = Blank ("Assembly", 0, 0);
		scene.AddComponent<AssemblyScript> ();
		Sprite ("Indication", 0.3f, 0.4f, 5, 4.4f, 0);
		Target ("rect", 0.3f, 0.4f, 5, 4.4f);
		string[] parts = { "handle", "Seat", "Ftyre", "Btyre", "Fmudguard", "Bmudguard", "Rod", "Bseat", "Light1", "Light2", "Gear", "Paddle1", "Paddle2" };
		// All thirteen parts get the same place and order 4. Where colliders overlap, Engine.Mouse
		// gives a press to the last one made, which is Paddle2.
		foreach (string part in parts)
			Sprite (part, 8, -2.6f, 0.8f, 0.8f, 4);
		DragLevelEnd (scene);
	}

	static void PackingLevel ()
	{
		GameObject scene = Blank ("Packing", 0, 0);
		scene.AddComponent<Ending> ();
		Sprite ("Indication", 2.07f, 0.45f, 2.5f, 2, 0);
		Target ("rect", 2.07f, 0.45f, 2.5f, 2);
		// Ttyre is made at world x 9, so it sits 1 unit left of the truck's centre and moves with
		// the truck.
		GameObject truck = Sprite ("Truck", 10, 0.5f, 3, 2, 1);
		Sprite ("Ttyre", 9, -0.5f, 0.6f, 0.6f, 2).transform.parent = truck.transform;
		GameObject cycle = Sprite ("Cycle", -10, 0, 2, 1.2f, 4);
		Sprite ("tyre1", -10.7f, -0.5f, 0.6f, 0.6f, 5).transform.parent = cycle.transform;
		Sprite ("tyre2", -9.3f, -0.5f, 0.6f, 0.6f, 5).transform.parent = cycle.transform;
		// Closed: the opening turn (to 0.499) and the closing one (to -132.5) span the same angle.
		Sprite ("Lid", 2.07f, 1.5f, 2.5f, 0.2f, 5).transform.eulerAngles = new Vector3 (0, 0, -132.5f);
		Button ("Homebtn", -9, 1, scene, "Homebtn");
		Button ("Replaybtn", -9, -1, scene, "Replaybtn");
		Sound ("PickUpSound");
		Sound ("DropSound");
		Particles ("taskParticle");
		Ads ();
	}

	/// <summary>
	/// What the dragging levels 3 to 5 share: Next, the pick-up, drop and success sounds, the
	/// success particles and the ads.
	/// </summary>
	static void DragLevelEnd (GameObject scene)
	{
		Button ("NextBtn", 5, -3, scene, "NextBtn");
		Sound ("PickUpSound");
		Sound ("DropSound");
		Sound ("GreatSound");
		Particles ("taskParticle");
		Ads ();
	}

	/// <summary>
	/// Every builder here goes through Blank, so the GameObject constructor registers each object
	/// with the Engine. GameObject.Find then returns the first object made under a name.
	/// </summary>
	static GameObject Blank (string name, float x, float y)
	{
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y);
		return o;
	}

	static GameObject Target (string name, float x, float y, float width, float height)
	{
		GameObject o = Blank (name, x, y);
		// Bounds are centred on the position: a width of 2.5 at x 2.07 spans 0.82 to 3.32, before
		// localScale is applied.
		o.AddComponent<Renderer> ().size = new Vector2 (width, height);
		return o;
	}

	static GameObject Sprite (string name, float x, float y, float width, float height, int order)
	{
		GameObject o = Target (name, x, y, width, height);
		o.GetComponent<Renderer> ().sortingOrder = order;
		// The tk2dSprite starts opaque white, so Look shows alpha=1 until a script fades it.
		o.AddComponent<tk2dSprite> ();
		return o;
	}

	static GameObject Button (string name, float x, float y, GameObject target, string message)
	{
		// Adding tk2dButton also adds a BoxCollider2D through RequireComponent, which makes
		// buttons hittable by a press. At order 20 a button wins overlaps with the lower-order
		// level sprites. NextBtn at (5, -3) spans screen pixels 1080 to 1200 in x and 20 to 100 in
		// y.
		tk2dButton button = Sprite (name, x, y, 1.2f, 0.8f, 20).AddComponent<tk2dButton> ();
		button.targetObject = target;
		button.messageName = message;
		return button.gameObject;
	}

	static void Sound (string name)
	{
		Blank (name, 0, 0).AddComponent<AudioSource> ();
	}

	static void Particles (string name)
	{
		Blank (name, 0, 0).AddComponent<ParticleSystem> ();
	}

	static void Ads ()
	{
		Blank ("AdsHandler", 0, 0).AddComponent<AdsHandler> ();
	}
}
