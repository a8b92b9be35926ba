using UnityEngine;

/// <summary>
/// Singleton whose instance is the one in the scene, or else a copy of its prefab
/// Resources/Prefabs/&lt;type name&gt;.
/// </summary>
public class SingletonePrefab<T> : MonoBehaviour where T : MonoBehaviour {

	private static T _instance;

	public static T Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;
				if(_instance == null) {
					GameObject go = Instantiate(Resources.Load("Prefabs/" + typeof(T).Name)) as GameObject;
					_instance = go.GetComponent<T>();
				}
			}

			return _instance;
		}
	}
}
