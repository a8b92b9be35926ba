using UnityEngine;

public class BRALEFENExampleDummyObject : MonoBehaviour
{

	public  GameObject characterImage; 
	// Use this for initialization
	void Start () 
	{
		// The object's own name is the resource path. CreateDummy names it after the remote
		// player's prefab.
		characterImage=  Object.Instantiate(Resources.Load(name)) as GameObject;
		characterImage.name = name + "_image";
		characterImage.transform.position = transform.position;
		BRALEFEN_SmoothFlow flow = characterImage.AddComponent<BRALEFEN_SmoothFlow>();
		flow.followTarget = transform;
	}
	
	public void Die () 
	{
		Object.Destroy(characterImage);
		Object.Destroy(gameObject);
	}
}
