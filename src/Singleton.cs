using UnityEngine;

/// <summary>
/// The one live instance of T. When there is none, because it was never made or was destroyed with
/// its level, one is made on a new GameObject.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get {
			if (instance == null) {
				instance = new GameObject (typeof(T).Name).AddComponent<T> ();
			}
			return instance;
		}
	}
}
