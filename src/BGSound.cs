using UnityEngine;

public class BGSound : MonoBehaviour {

	static BGSound instance = null;
	
	static BGSound Instance
	{
		get { return instance; }
	}
	
	// Awake is called when the script instance is being loaded.
	void Awake () {
		
		// The first instance wins, and copies arriving with later scene loads destroy themselves,
		// so only one ever persists.
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			instance = this;
		}
		
		DontDestroyOnLoad (this.gameObject);
	}
}
