/*
 * Lazily supplies one MonoBehaviour of type T. It first uses an object already in the scene;
 * otherwise it creates a new GameObject carrying the component and keeps it across scene loads.
 * Once any instance is destroyed or the application quits, a static flag makes instance return
 * null for the rest of the run. HasInstance and IsDestroyed only inspect the cached reference and
 * never create one.
 */
using UnityEngine;

public abstract class BRALEFEN_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	/// <summary>
	/// Static fields exist separately for each closed type T, so every subclass has its own
	/// instance and its own flag.
	/// </summary>
	private static T _instance;
 
	/// <summary>
	/// Set by OnDestroy or OnApplicationQuit; no shown code ever resets it to false.
	/// </summary>
	private static bool applicationIsQuitting = false;

	public static T instance
	{
		get
		{
			if(applicationIsQuitting) {
				Debug.Log("[Welrinor.Singleton] Instance '"+ typeof(T) + " [Welrinor.Singleton] is already destroyed. Returning null. Please check HasInstance first before accessing instance in destructor.");
				return null;
			}

			if(_instance == null)
			{
				// An object found in the scene is not marked DontDestroyOnLoad; only one created
				// here is.
				_instance = FindObjectOfType(typeof(T)) as T;
				
				if (_instance == null) {
					
					_instance = new GameObject().AddComponent<T>();					
					_instance.gameObject.name = _instance.GetType().Name;
					DontDestroyOnLoad(_instance.gameObject);
				}
			}
			
			return _instance;
		}
	}

	public static bool HasInstance
	{
		get
		{
			return !IsDestroyed;
		}
	}

	public static bool IsDestroyed
	{
		get
		{
			if(_instance == null)
				return true;
 
			return false;
		}
	}
 

	/// <summary>
	/// Subclasses that override this or OnApplicationQuit must call the base method to keep the
	/// cache and the flag in step.
	/// </summary>
	protected virtual void OnDestroy()
	{		
		_instance = null;
		applicationIsQuitting = true;
	}
 
    protected virtual void OnApplicationQuit()
	{
		_instance = null;
		applicationIsQuitting = true;
	}
 
}
