/*
 * Animates the menu in: the title drops in, then the play button slides in, and only then is the
 * button enabled so it can load scene 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour
{
	void Start () {

		// Disabled first so a press during the entry animation does nothing.
		GameObject.Find ("btnPlay").GetComponent<tk2dButton> ().enabled = false;
		StartCoroutine (coroutineA());
	}

	IEnumerator coroutineA () {
	
		iTween.MoveTo(GameObject.Find("title"), iTween.Hash("y",1.33f, "time", 3f, "easeType", iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(2);
		GameObject.Find("title").AddComponent<ArrowEffect>();

		iTween.MoveTo (GameObject.Find ("btnPlay"), iTween.Hash ("x", 0.15f, "time", 3f, "easeType", iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(2);
		GameObject.Find("btnPlay").AddComponent<ScaleBtnEffect>();
		GameObject.Find ("btnPlay").GetComponent<tk2dButton> ().enabled = true;
	}

	void btnPlay () {
	
		Application.LoadLevel (1);
	}
}
