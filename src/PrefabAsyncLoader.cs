using UnityEngine;
using System;

/// <summary>
/// Instantiates a prefab from Resources on the next frame, then raises ObjectLoadedAction and
/// removes itself.
/// </summary>
public class PrefabAsyncLoader : MonoBehaviour
{
	public event Action<GameObject> ObjectLoadedAction = delegate {};

	private string _path;

	public static PrefabAsyncLoader Create(string path)
	{
		PrefabAsyncLoader loader = new GameObject("PrefabAsyncLoader").AddComponent<PrefabAsyncLoader>();
		loader._path = path;
		return loader;
	}

	void Start()
	{
		GameObject loaded = Instantiate(Resources.Load(_path)) as GameObject;
		ObjectLoadedAction(loaded);
		Destroy(gameObject);
	}
}
