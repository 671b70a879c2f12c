using UnityEngine;

/// <summary>
/// Idle bob of the title once it has dropped in.
/// </summary>
public class ArrowEffect : MonoBehaviour {

	void Start () {

		iTween.MoveBy (gameObject, iTween.Hash ("y", 0.15f, "time", 0.8f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
