/*
 * Runs a scene where a Machine object is taken to four spots in turn. Start hides four Indication
 * sprites and NextBtn, then slides Machine to (3.09, 1.77); iTween's completion callback then runs
 * applyDrag, which adds Drag and ScaleBtnEffect. Each placeNut call advances count and starts one
 * of four coroutines. Each coroutine moves Machine to a spot, plays the welding sound and Flare
 * particles for 5 seconds, returns Machine to (3.09, 1.77) and adds the components again. The
 * fourth instead ends with the finish effects and shows NextBtn, which loads scene 5.
 */
using UnityEngine;
using System.Collections;

public class TightingNuts : MonoBehaviour {

	/// <summary>
	/// Number of placeNut calls; reset in Start. Values past 4 start no coroutine.
	/// </summary>
	private int count;
	void Start () {
		count = 0;
		GameObject.Find ("Indication1").GetComponent <tk2dSprite> ().color=new Color (1, 1, 1, 0);
		GameObject.Find ("Indication2").GetComponent <tk2dSprite> ().color=new Color (1, 1, 1, 0);
		GameObject.Find ("Indication3").GetComponent <tk2dSprite> ().color=new Color (1, 1, 1, 0);
		GameObject.Find ("Indication4").GetComponent <tk2dSprite> ().color=new Color (1, 1, 1, 0);
		GameObject .Find ("NextBtn").GetComponent <tk2dSprite> ().color=new Color(1,1,1,0);
		GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = false;
		// oncomplete names applyDrag on this object, so the components are added only after the 2
		// second move ends.
		iTween.MoveTo (GameObject.Find ("Machine"), iTween.Hash ("x", 3.09f, "y", 1.77f, "time", 2f, "easeType", iTween.EaseType.linear,
		                                                         "oncomplete", "applyDrag", "oncompletetarget", this.gameObject));
	}
	void applyDrag(){
		GameObject.Find ("Machine").AddComponent <Drag>();
		GameObject.Find ("Machine").AddComponent <ScaleBtnEffect>();
	}

	/// <summary>
	/// Nothing here blocks a call while an earlier coroutine is still running, so each call starts
	/// the next coroutine at once. The string names must match the coroutine methods.
	/// </summary>
	public void placeNut(){
		count++;
		if (count==1) {
			StartCoroutine ("coroutine1");
		}
		if (count==2) {
			StartCoroutine ("coroutine2");
		}
		if (count==3) {
			StartCoroutine ("coroutine3");
		}
		if (count==4) {
			StartCoroutine ("coroutine4");
		}
	
	}
	IEnumerator coroutine1(){
		// Only this first move uses islocal true, so (1.57, 1.64) is relative to Machine's parent,
		// while the other three spots are world coordinates.
		iTween.MoveTo (GameObject.Find ("Machine"), iTween.Hash ("x", 1.57f, "y", 1.64f, "time", 0.5f, "islocal", true, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Flare").GetComponent<ParticleSystem> ().Play ();
		// The sound and Flare run together for 5 seconds before both are stopped.
		yield return new WaitForSeconds (5f);
		GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Flare").GetComponent<ParticleSystem> ().Stop ();
		// Returning to (3.09, 1.77), the point Start uses, puts Machine back where it waited
		// before the first placeNut.
		iTween.MoveTo (GameObject.Find ("Machine"), iTween.Hash ("x", 3.09f, "y", 1.77f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.5f);
		// The components are added again after the return, as applyDrag did after Start.
		GameObject.Find ("Machine").AddComponent <Drag>();
		GameObject.Find ("Machine").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator coroutine2(){
		iTween.MoveTo (GameObject.Find ("Machine"), iTween.Hash ("x", -0.69f, "y", 1f, "time", 0.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("Flare").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (5f);
		GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Flare").GetComponent<ParticleSystem> ().Stop ();
		iTween.MoveTo (GameObject.Find ("Machine"), iTween.Hash ("x", 3.09f, "y", 1.77f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		// Waits 3 seconds for a 1.5 second return, so the components come 1.5 seconds after
		// Machine arrives.
		yield return new WaitForSeconds (3f);
		GameObject.Find ("Machine").AddComponent <Drag>();
		GameObject.Find ("Machine").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator coroutine3(){
		iTween.MoveTo (GameObject.Find ("Machine"), iTween.Hash ("x", -2.28f, "y", -0.63f, "time", 0.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("Flare").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (5f);
		GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Flare").GetComponent<ParticleSystem> ().Stop ();
		iTween.MoveTo (GameObject.Find ("Machine"), iTween.Hash ("x", 3.09f, "y", 1.77f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (3f);
		GameObject.Find ("Machine").AddComponent <Drag>();
		GameObject.Find ("Machine").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator coroutine4(){
		iTween.MoveTo (GameObject.Find ("Machine"), iTween.Hash ("x", -0.04f, "y", -0.8f, "time", 0.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("Flare").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (5f);
		GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Flare").GetComponent<ParticleSystem> ().Stop ();
		iTween.MoveTo (GameObject.Find ("Machine"), iTween.Hash ("x", 3.09f, "y", 1.77f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		// Waits only 1 second of the 1.5 second return, so the finish particles and sound start
		// while Machine is still moving.
		yield return new WaitForSeconds (1f);
		GameObject.Find ("taskParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject .Find("GreatSound").GetComponent <AudioSource> ().Play();
		// NextBtn appears 5 seconds after the finish effects start.
		yield return new WaitForSeconds (5f);
		GameObject .Find ("NextBtn").GetComponent <tk2dSprite> ().color=new Color(1,1,1,1);
		GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// Loads build index 5, then calls AdsHandler.ShowInterstitialAd.
	/// </summary>
	void NextBtn(){
		Application.LoadLevel (5);
		AdsHandler.ShowInterstitialAd ();
	}
}
