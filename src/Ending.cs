/*
 * Plays the closing scene: Start hides Indication and runs a timed sequence in which Truck drives
 * in, then Cycle drives in, Lid rotates, and Cycle becomes draggable. Packing then moves Cycle to
 * its packed spot, rotates Lid again, slides in the home and replay buttons, and plays particles.
 * The button handlers load scene 0 or 1 and request an interstitial.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Ending : MonoBehaviour {

	void Start () {

		GameObject.Find ("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		StartCoroutine("Coroutine");
	}

	IEnumerator Coroutine () {
	
		iTween.MoveTo (GameObject.Find ("Truck"), iTween.Hash ("x", 3.41f, "time", 1.5f, "islocal", true, "easeType", iTween.EaseType.linear));
		// A looping RotateTo would keep spinning; at 200 degrees per second a 1500 degree turn
		// takes 7.5 s, so the Stop after the 1.5 s move halts the tyre together with the truck.
		iTween.RotateTo (GameObject.Find ("Ttyre"), iTween.Hash ("z", 1500f, "speed", 200f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));

		yield return new WaitForSeconds (1.5f);
		iTween.Stop (GameObject.Find ("Ttyre"));

		yield return new WaitForSeconds (2);

		iTween.MoveTo (GameObject.Find ("Cycle"), iTween.Hash ("x", -2.87f, "time", 1.5f, "islocal", true, "easeType", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("tyre1"), iTween.Hash ("z", -1500f, "speed", 200f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateTo (GameObject.Find ("tyre2"), iTween.Hash ("z", -1500f, "speed", 200f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		
		yield return new WaitForSeconds (1.5f);
		iTween.Stop (GameObject.Find ("tyre1"));
		iTween.Stop (GameObject.Find ("tyre2"));

		yield return new WaitForSeconds(2);
		// With speed instead of time, the duration depends on how far Lid must turn; the 7 s wait
		// below is what orders the next step.
		iTween.RotateTo (GameObject.Find ("Lid"), iTween.Hash ("z", .4990f, "speed", 25f, "easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (7);
		GameObject.Find ("Cycle").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("Cycle").AddComponent<Drag> (); 
	}
	
	public void Packing () {

		// This starts coroutine1 by its string name, so the spelling must match the method.
		StartCoroutine ("coroutine1");
	}

	IEnumerator coroutine1 () {
	
		iTween.MoveTo (GameObject.Find ("Cycle"), iTween.Hash ("x", 2.07f, "y", .45f, "time", 3f, "islocal", true, "easeType", iTween.EaseType.linear));

		// Waits 4.5 s, 1.5 s past the 3 s move, before Lid rotates.
		yield return new WaitForSeconds (4.5f);
		iTween.RotateTo (GameObject.Find ("Lid"), iTween.Hash ("z", -132.5f, "speed", 25f, "easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds(7);
		iTween.MoveTo (GameObject.Find ("Homebtn"), iTween.Hash ("x", -3.67f, "time", 1.5f, "islocal", true, "easeType", iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(1.5f);
		iTween.MoveTo (GameObject.Find ("Replaybtn"), iTween.Hash ("x", -3.67f, "time", 1.5f, "islocal", true, "easeType", iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds (1);
		GameObject.Find("taskParticle").GetComponent<ParticleSystem>().Play();
	}

	void Homebtn () {
		Application.LoadLevel (0);
		AdsHandler.ShowInterstitialAd ();
	}

	void Replaybtn () {
		Application.LoadLevel (1);
		AdsHandler.ShowInterstitialAd ();
	}
}
