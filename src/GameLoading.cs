/*
 * Waits seven seconds after start, then loads the scene at build index 2.
 */
using UnityEngine;
using System.Collections;

public class GameLoading : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		StartCoroutine ("coroutine");
	}

	IEnumerator coroutine () {

		yield return new WaitForSeconds (7);
		Application.LoadLevel (2);
	}
}
