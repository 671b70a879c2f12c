/*
 * Runs a step-by-step assembly in which parts slide in one at a time and are dragged into place.
 * Start hides Indication and NextBtn, then slides the handle in and makes it draggable once it
 * arrives. Each placePart call advances count and starts the matching numbered coroutine, which
 * settles the current part at its slot and brings in the next one. The thirteenth step settles the
 * last part, celebrates, and reveals NextBtn, which loads scene 6 and requests an interstitial.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class AssemblyScript : MonoBehaviour {

	/// <summary>
	/// Number of placePart calls so far; it is reset to 0 in Start, values 1 to 13 each pick one
	/// coroutine, and anything higher starts nothing.
	/// </summary>
	int count;

	void Start () {

		count = 0;
		// Alpha 0 hides the sprite while the object stays active, so the later GameObject.Find in
		// Coroutine13 can still locate NextBtn.
		GameObject.Find("Indication").GetComponent<tk2dSprite>().color = new Color(1, 1,1, 0);
		GameObject.Find("NextBtn").GetComponent<tk2dSprite>().color = new Color(1, 1,1, 0);
		// The button is also disabled, so the invisible NextBtn cannot be pressed until
		// Coroutine13 turns it back on.
		GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;

		// Moves to world x 3.25 over 1.5 s; oncompletetarget makes iTween call applyDrag on this
		// object rather than on the handle being moved.
		iTween.MoveTo(GameObject.Find("handle"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear,"oncomplete", "applyDrag", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Runs after the slide-in ends, so the handle becomes draggable only once it has arrived.
	/// </summary>
	void applyDrag(){
		GameObject.Find ("handle").AddComponent<Drag> ();
		GameObject.Find ("handle").AddComponent<ScaleBtnEffect> ();
	}
	/// <summary>
	/// Called once per placed part; the coroutines are started by string name, so each name must
	/// match a method below. Parts arrive in this order: handle, Seat, Ftyre, Btyre, Fmudguard,
	/// Bmudguard, Rod, Bseat, Light1, Light2, Gear, Paddle1, Paddle2.
	/// </summary>
	public void placePart () {
		
		count = count + 1;

		if(count == 1){
			StartCoroutine ("Coroutine1");
		}
		if(count == 2){
			StartCoroutine ("Coroutine2");
		}
		if(count == 3){
			StartCoroutine ("Coroutine3");
		}
		if(count == 4){
			StartCoroutine ("Coroutine4");
		}
		if(count == 5){
			StartCoroutine ("Coroutine5");
		}
		if(count == 6){
			StartCoroutine ("Coroutine6");
		}
		if(count == 7){
			StartCoroutine ("Coroutine7");
		}
		if(count == 8){
			StartCoroutine ("Coroutine8");
		}
		if(count == 9){
			StartCoroutine ("Coroutine9");
		}
		if(count == 10){
			StartCoroutine ("Coroutine10");
		}
		if(count == 11){
			StartCoroutine ("Coroutine11");
		}
		if(count == 12){
			StartCoroutine ("Coroutine12");
		}
		if(count == 13){
			StartCoroutine ("Coroutine13");
		}
	}

	/// <summary>
	/// Coroutines 1 to 12 share one pattern: tween the part just placed to its slot over 0.5 s,
	/// wait that long, slide the next part to world x 3.25 over 1.5 s, wait for it, then add Drag
	/// and ScaleBtnEffect to it.
	/// </summary>
	IEnumerator Coroutine1() {

		// islocal makes x and y relative to the parent, so the handle lands at a fixed slot, here
		// (1.96, 2.25).
		iTween.MoveTo(GameObject.Find("handle"), iTween.Hash("x",1.96f, "y", 2.25,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		// Each wait equals its tween time, so the next part only starts moving once the previous
		// move has finished.
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Seat"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		// Adding Drag only now keeps the Seat from being grabbed while it is still sliding in.
		GameObject.Find("Seat").AddComponent<Drag>();
		GameObject.Find ("Seat").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator Coroutine2() {

		iTween.MoveTo(GameObject.Find("Seat"), iTween.Hash("x",-0.55f, "y", 1.09f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Ftyre"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("Ftyre").AddComponent<Drag>();
		GameObject.Find ("Ftyre").AddComponent<ScaleBtnEffect> (); 
	}

	IEnumerator Coroutine3() {
		iTween.MoveTo(GameObject.Find("Ftyre"), iTween.Hash("x",2.54f, "y", -0.8f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Btyre"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("Btyre").AddComponent<Drag>();
		GameObject.Find ("Btyre").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator Coroutine4() {
		iTween.MoveTo(GameObject.Find("Btyre"), iTween.Hash("x",-1.87f, "y", -0.81f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Fmudguard"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("Fmudguard").AddComponent<Drag>();
		GameObject.Find ("Fmudguard").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator Coroutine5() {
		iTween.MoveTo(GameObject.Find("Fmudguard"), iTween.Hash("x",1.95f, "y", 0.01f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Bmudguard"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("Bmudguard").AddComponent<Drag>();
		GameObject.Find ("Bmudguard").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator Coroutine6() {
		iTween.MoveTo(GameObject.Find("Bmudguard"), iTween.Hash("x",-1.27f, "y", -0.003f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Rod"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("Rod").AddComponent<Drag>();
		GameObject.Find ("Rod").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator Coroutine7() {
		iTween.MoveTo(GameObject.Find("Rod"), iTween.Hash("x",-1.81f, "y",-0.1f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Bseat"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("Bseat").AddComponent<Drag>();
		GameObject.Find ("Bseat").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator Coroutine8() {
		iTween.MoveTo(GameObject.Find("Bseat"), iTween.Hash("x",-1.84f, "y", 0.99f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Light1"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("Light1").AddComponent<Drag>();
		GameObject.Find ("Light1").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator Coroutine9() {
		iTween.MoveTo(GameObject.Find("Light1"), iTween.Hash("x",1.93f, "y", 1.25f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Light2"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("Light2").AddComponent<Drag>();
		GameObject.Find ("Light2").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator Coroutine10() {
		iTween.MoveTo(GameObject.Find("Light2"), iTween.Hash("x",2.32f, "y", 0.66f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Gear"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("Gear").AddComponent<Drag>();
		GameObject.Find ("Gear").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator Coroutine11() {
		iTween.MoveTo(GameObject.Find("Gear"), iTween.Hash("x",-0.65f, "y", -1.02f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Paddle1"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("Paddle1").AddComponent<Drag>();
		GameObject.Find ("Paddle1").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator Coroutine12() {
		iTween.MoveTo(GameObject.Find("Paddle1"), iTween.Hash("x",0.40f, "y", -0.58f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("Paddle2"), iTween.Hash("x",3.25f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("Paddle2").AddComponent<Drag>();
		GameObject.Find ("Paddle2").AddComponent<ScaleBtnEffect> ();
	}

	/// <summary>
	/// Last step: nothing new slides in; after a 1 s wait, longer than the 0.5 s move, the particle
	/// and sound play, and 5 s later NextBtn appears, 6 s after this step started.
	/// </summary>
	IEnumerator Coroutine13() {

		iTween.MoveTo(GameObject.Find("Paddle2"), iTween.Hash("x",0.13f, "y", -1.44f,"time",0.5f, "islocal", true, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (1.0f);
		GameObject.Find("taskParticle").GetComponent<ParticleSystem>().Play();
		GameObject.Find("GreatSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (5f);

		// Alpha 1 undoes the hiding from Start, and enabling tk2dButton makes it pressable.
		GameObject.Find("NextBtn").GetComponent<tk2dSprite>().color = new Color(1, 1,1, 1);
		GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
	}

	/// <summary>
	/// Loads build index 6 and then shows the interstitial through AdsHandler, which only prints a
	/// message if the ad has not loaded.
	/// </summary>
	void NextBtn () {
		Application.LoadLevel (6);
		AdsHandler.ShowInterstitialAd ();
	}
}
