/*
 * Runs a scene where a rod is cut into three pieces, one per press of the Cutter button. Start
 * hides the Hand sprite and NextBtn and disables both buttons. A coroutine then slides Rod and
 * Cutter in, shows Hand and enables Cutter. Each Cutter call disables the button, advances count
 * and starts cutrodA, cutrodB or cutrodC. The first two enable the button again when done; the
 * third plays the finish effects and shows NextBtn, which loads scene 3.
 */
using UnityEngine;
using System.Collections;

public class RodCutting : MonoBehaviour {
	/// <summary>
	/// Number of cuts started, from 1 to 3; reset to 0 in Start.
	/// </summary>
	private int count;
	void Start () {
	
		count = 0;
		GameObject.Find ("Hand").GetComponent <tk2dSprite> ().color=new Color (1, 1, 1, 0);
		GameObject .Find ("NextBtn").GetComponent <tk2dSprite> ().color=new Color(1,1,1,0);
		GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("Cutter").GetComponent <tk2dButton> ().enabled = false;
		StartCoroutine (coroutine());

	}
	IEnumerator coroutine(){
		iTween.MoveTo (GameObject.Find ("Rod"), iTween.Hash ("x", 5.74f, "time", 2f, "easeType", iTween.EaseType.linear));
		// Each wait matches its tween's time, so Cutter moves only after Rod has arrived. The 1.6
		// s wait leaves 0.1 s past the 1.5 s Cutter move before input is allowed.
		yield return new WaitForSeconds (2f);
		iTween.MoveTo (GameObject.Find ("Cutter"), iTween.Hash ("x", 2.69f, "time", 1.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (1.6f);
		GameObject.Find ("Hand").GetComponent <tk2dSprite> ().color =new Color(1,1,1,1);
		GameObject.Find ("Cutter").GetComponent <tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// Disabling Cutter first keeps presses during a cut from advancing count. cutrodC never
	/// enables it again, so count stops at 3.
	/// </summary>
	void Cutter(){
		count++;
		GameObject.Find ("Cutter").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("Hand").GetComponent <tk2dSprite> ().color=new Color (1, 1, 1, 0);
		if (count==1) {
			StartCoroutine ("cutrodA");
		}
		if (count==2) {
			StartCoroutine ("cutrodB");
		}
		if (count==3) {
			StartCoroutine ("cutrodC");
		}

	}
	IEnumerator cutrodA(){
		// MoveFrom with looptype loop keeps Blade moving in from local y -1.292 every 0.2 s.
		// cutrodB and cutrodC Resume this same tween, so cutrodA must run first.
		iTween.MoveFrom (GameObject.Find ("Blade"), iTween.Hash ("y", -1.292f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop ));
		GameObject .Find ("CutterSound").GetComponent <AudioSource> ().Play ();
		yield return new WaitForSeconds (3f);
		GameObject.Find ("CutterSound").GetComponent <AudioSource> ().Stop ();
		// Pausing rather than stopping keeps the looping tween alive for the later Resume calls.
		iTween.Pause (GameObject.Find ("Blade"));
		iTween.MoveTo (GameObject.Find ("SmallRod1"), iTween.Hash ( "y", -1.79f,"time",0.5f,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.6f);
		// Reparents the cut piece under RodCutting before moving it sideways, so its later moves
		// no longer follow its earlier parent.
		GameObject.Find ("SmallRod1").transform.parent=GameObject.Find ("RodCutting").transform ;
		yield return new WaitForSeconds (0.1f);
		iTween .MoveTo (GameObject.Find ("SmallRod1"), iTween.Hash ("x", 6.86f, "time", 0.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		// Rod steps right after each cut: from 5.74 to 7.99 here, then to 10.29 in cutrodB, about
		// 2.25 to 2.3 units per piece.
		iTween.MoveTo (GameObject.Find ("Rod"), iTween.Hash ("x", 7.99f, "time", 0.5f, "easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Hand").GetComponent <tk2dSprite> ().color=new Color (1, 1, 1, 1);
		GameObject.Find ("Cutter").GetComponent <tk2dButton> ().enabled = true;
	}
	IEnumerator cutrodB(){
		iTween.Resume( GameObject.Find ("Blade"));
		GameObject .Find ("CutterSound").GetComponent <AudioSource> ().Play ();
		yield return new WaitForSeconds (3f);
		GameObject.Find ("CutterSound").GetComponent <AudioSource> ().Stop ();
		iTween.Pause (GameObject.Find ("Blade"));
		iTween.MoveTo (GameObject.Find ("SmallRod2"), iTween.Hash ( "y", -1.79f,"time",0.5f,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.6f);
		GameObject.Find ("SmallRod2").transform.parent=GameObject.Find ("RodCutting").transform ;
		yield return new WaitForSeconds (0.1f);
		iTween .MoveTo (GameObject.Find ("SmallRod2"), iTween.Hash ("x", 6.86f, "time", 0.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (GameObject.Find ("Rod"), iTween.Hash ("x", 10.29f, "time", 0.5f, "easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Hand").GetComponent <tk2dSprite> ().color=new Color (1, 1, 1, 1);
		GameObject.Find ("Cutter").GetComponent <tk2dButton> ().enabled = true;
	}
	IEnumerator cutrodC(){
		iTween.Resume( GameObject.Find ("Blade"));
		GameObject .Find ("CutterSound").GetComponent <AudioSource> ().Play ();
		yield return new WaitForSeconds (3f);
		GameObject.Find ("CutterSound").GetComponent <AudioSource> ().Stop ();
		iTween.Pause (GameObject.Find ("Blade"));
		iTween.MoveTo (GameObject.Find ("SmallRod3"), iTween.Hash ( "y", -1.79f,"time",0.5f,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.6f);
		GameObject.Find ("SmallRod3").transform.parent=GameObject.Find ("RodCutting").transform ;
		yield return new WaitForSeconds (0.1f);
		iTween .MoveTo (GameObject.Find ("SmallRod3"), iTween.Hash ("x", 6.86f, "time", 0.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("taskParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject .Find("GreatSound").GetComponent <AudioSource> ().Play();
		// NextBtn appears 5 seconds after the finish effects start.
		yield return new WaitForSeconds (5f);
		GameObject .Find ("NextBtn").GetComponent <tk2dSprite> ().color=new Color(1,1,1,1);
		GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// Loads build index 3, then calls AdsHandler.ShowInterstitialAd.
	/// </summary>
	void NextBtn(){
		Application.LoadLevel (3);
		AdsHandler.ShowInterstitialAd ();
	}
}
