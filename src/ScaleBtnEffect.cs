using UnityEngine;

/// <summary>
/// Idle pulse of a button or piece. Drag pauses it on pick-up and resumes it on release.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour {

	void Start () {

		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "time", 0.5f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
