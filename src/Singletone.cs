using UnityEngine;

/// <summary>
/// The game's singleton base: WPN_Singletone under the name the scripts use, with the
/// capitalised Instance spelling beside instance.
/// </summary>
public class Singletone<T> : WPN_Singletone<T> where T : MonoBehaviour {

	public static T Instance {
		get {
			return instance;
		}
	}
}
