using UnityEngine;

/// <summary>
/// Instance is the scene's T, made on a new object when the scene has none, and null once the game
/// is quitting, so that nothing is made again while the scene is torn down.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T _instance;

	public static bool applicationIsQuitting = false;

	public static T Instance {
		get {
			if (applicationIsQuitting) {
				return null;
			}
			if (_instance == null) {
				_instance = FindObjectOfType<T> ();
				if (_instance == null) {
					GameObject singleton = new GameObject (typeof(T).ToString ());
					_instance = singleton.AddComponent<T> ();
					DontDestroyOnLoad (singleton);
				}
			}
			return _instance;
		}
	}
}
