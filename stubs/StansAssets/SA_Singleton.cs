// Stand-in for Stan's Assets' SA_Singleton<T>: the plug-ins' MonoBehaviour singleton base.
// It uses the instance found in the scene, or else creates a GameObject named after T.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T _instance;

	public static T instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;
				if(_instance == null) {
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return _instance;
		}
	}

	public static T Instance {
		get { return instance; }
	}

	public static bool HasInstance {
		get { return _instance != null; }
	}
}
