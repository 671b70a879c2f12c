/*
 * Runs a scene where twelve pipe objects are brought in one at a time and moved into fixed
 * positions. Start hides the indication sprite and NextBtn, then slides pipe1 in; when that tween
 * finishes, iTween calls applyDrag, which adds Drag and ScaleBtnEffect to pipe1. Each later call
 * to placePipes advances count and starts the matching coroutine. That coroutine moves the current
 * pipe to its slot, slides the next pipe in and gives it the same two components. After the
 * twelfth pipe, particles and a sound play, and NextBtn is shown and enabled; NextBtn loads scene
 * 4.
 */
using UnityEngine;
using System.Collections;

public class MakeFrame : MonoBehaviour {
	/// <summary>
	/// Number of placePipes calls so far. As an int field it starts at 0, so the first call makes
	/// it 1 and starts placePipe1.
	/// </summary>
	private int count;

	void Start () {

		// Alpha 0 hides the sprite and keeps its colour white; alpha 1 later shows it again.
		// GameObject.Find only finds active objects, so every name looked up in this class must be
		// active in the scene.
		GameObject.Find ("indication").GetComponent<tk2dSprite> ().color=new Color (1, 1, 1, 0);
		GameObject.Find ("NextBtn").GetComponent<tk2dSprite> ().color=new Color (1, 1, 1, 0);
		// Disabling the tk2dButton keeps the hidden NextBtn from responding until placePipe12
		// enables it again.
		GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
			
		// pipe1 slides to world x 3.12 over 1 second. The oncomplete target is this object, so
		// iTween calls applyDrag here by name, and renaming applyDrag would break that link.
		iTween.MoveTo (GameObject.Find ("pipe1"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear,"oncomplete","applyDrag","oncompletetarget",this.gameObject));

	}
	/// <summary>
	/// Runs only as the iTween completion callback from Start, once pipe1 has arrived.
	/// </summary>
	void applyDrag(){
		GameObject.Find ("pipe1").AddComponent <Drag>();
		GameObject.Find ("pipe1").AddComponent <ScaleBtnEffect>();
	}
	/// <summary>
	/// Each call advances count by one and starts the coroutine for that step; each string must
	/// match a coroutine method's name exactly. Calls past the twelfth start nothing, because count
	/// then matches no branch. Nothing here waits for a running coroutine, so a second call starts
	/// the next step at once.
	/// </summary>
	public void placePipes(){ 
		count++;
		if (count == 1) {
			StartCoroutine("placePipe1");
		}
		if (count == 2) {
			StartCoroutine("placePipe2");
		}
		if (count == 3) {
			StartCoroutine("placePipe3");
		}
		if (count == 4) {
			StartCoroutine("placePipe4");
		}
		if (count == 5) {
			StartCoroutine("placePipe5");
		}
		if (count == 6) {
			StartCoroutine("placePipe6");
		}
		if (count == 7) {
			StartCoroutine("placePipe7");
		}
		if (count == 8) {
			StartCoroutine("placePipe8");
		}
		if (count == 9) {
			StartCoroutine("placePipe9");
		}
		if (count == 10) {
			StartCoroutine("placePipe10");
		}
		if (count == 11) {
			StartCoroutine("placePipe11");
		}
		if (count == 12) {
			StartCoroutine("placePipe12");
		}
	}
	/// <summary>
	/// placePipe1 to placePipe11 share one pattern: move pipe N to its local slot in 0.5 s, wait,
	/// slide pipe N+1 to world x 3.12 in 1 s, wait, then add Drag and ScaleBtnEffect to pipe N+1.
	/// For placePipe1, pipe1 goes to local (-1.45, -0.85), and pipe2 gets its components about 1.5
	/// s after the call.
	/// </summary>
	IEnumerator placePipe1(){
		// islocal true makes these coordinates relative to pipe1's parent, unlike the world-space
		// x 3.12 used for the incoming pipe.
		iTween.MoveTo (GameObject.Find ("pipe1"), iTween.Hash ("x",-1.45f,"y",-0.85f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("pipe2"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear));
		// The wait equals the 1 second tween time, so the components are added only once pipe2 has
		// reached x 3.12.
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pipe2").AddComponent <Drag>();
		GameObject.Find ("pipe2").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator placePipe2(){
		iTween.MoveTo (GameObject.Find ("pipe2"), iTween.Hash ("x",-1.882f,"y",0.096f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
     	yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("pipe3"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear));
     	yield return new WaitForSeconds (1f);
		GameObject.Find ("pipe3").AddComponent <Drag>();
		GameObject.Find ("pipe3").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator placePipe3(){
		iTween.MoveTo (GameObject.Find ("pipe3"), iTween.Hash ("x",0.493f,"y",0.2f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("pipe4"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pipe4").AddComponent <Drag>();
		GameObject.Find ("pipe4").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator placePipe4(){
		iTween.MoveTo (GameObject.Find ("pipe4"), iTween.Hash ("x",0.096f,"y",1.175f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("pipe5"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pipe5").AddComponent <Drag>();
		GameObject.Find ("pipe5").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator placePipe5(){
	
		iTween.MoveTo (GameObject.Find ("pipe5"), iTween.Hash ("x",1.22f,"y",2.11f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("pipe6"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pipe6").AddComponent <Drag>();
		GameObject.Find ("pipe6").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator placePipe6(){
		iTween.MoveTo (GameObject.Find ("pipe6"), iTween.Hash ("x",-0.783f,"y",0.2f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("pipe7"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pipe7").AddComponent <Drag>();
		GameObject.Find ("pipe7").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator placePipe7(){
		iTween.MoveTo (GameObject.Find ("pipe7"), iTween.Hash ("x",-1.35f,"y",1.66f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("pipe8"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pipe8").AddComponent <Drag>();
		GameObject.Find ("pipe8").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator placePipe8(){
		iTween.MoveTo (GameObject.Find ("pipe8"), iTween.Hash ("x",1.88f,"y",-0.11f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("pipe9"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pipe9").AddComponent <Drag>();
		GameObject.Find ("pipe9").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator placePipe9(){
		iTween.MoveTo (GameObject.Find ("pipe9"), iTween.Hash ("x",2f,"y",-0.05f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("pipe10"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pipe10").AddComponent <Drag>();
		GameObject.Find ("pipe10").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator placePipe10(){
		iTween.MoveTo (GameObject.Find ("pipe10"), iTween.Hash ("x",1.52f,"y",0.98f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("pipe11"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pipe11").AddComponent <Drag>();
		GameObject.Find ("pipe11").AddComponent <ScaleBtnEffect>();
	}
	IEnumerator placePipe11(){
		iTween.MoveTo (GameObject.Find ("pipe11"), iTween.Hash ("x",1.3f,"y",1.43f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("pipe12"), iTween.Hash ("x", 3.12f, "time", 1f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pipe12").AddComponent <Drag>();
		GameObject.Find ("pipe12").AddComponent <ScaleBtnEffect>();
	}         
	/// <summary>
	/// Last step: no further pipe slides in; the finish effects play and NextBtn appears instead.
	/// </summary>
	IEnumerator placePipe12(){
		iTween.MoveTo (GameObject.Find ("pipe12"), iTween.Hash ("x",-0.34f,"y",-1.04f, "time", 0.5f,"islocal",true, "easeType", iTween.EaseType.linear));
		// Waits 1 s for a 0.5 s move, so the effects start half a second after pipe12 arrives.
		yield return new WaitForSeconds (1f);
		GameObject.Find ("taskParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("GreatSound").GetComponent<AudioSource> ().Play ();
		// NextBtn stays hidden and disabled for these 5 seconds while the effects run.
		yield return new WaitForSeconds (5f);
		GameObject .Find ("NextBtn").GetComponent <tk2dSprite> ().color=new Color (1, 1, 1, 1);
		GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// Loads the scene at build index 4 through Application.LoadLevel, then calls
	/// AdsHandler.ShowInterstitialAd.
	/// </summary>
	void NextBtn(){
		Application.LoadLevel (4);
		AdsHandler.ShowInterstitialAd ();
	}
}
