/*
 * Spawns the local player at a random spot and keeps a static map from remote player id to its
 * dummy, which is created, moved and destroyed by id. Every id-based call except CreateDummy uses
 * the dictionary indexer, so it throws if the id was never created.
 */
using UnityEngine;
using System.Collections.Generic;

public class BRALEFEN_ObjectManager
{
	
	
	static Dictionary<string,BRALEFENExampleDummyObject> dummys = new Dictionary<string,BRALEFENExampleDummyObject>();
	
	public static void CreatePlayerObecect(string name)
	{
		GameObject obj = Object.Instantiate(Resources.Load(name)) as GameObject;
		// x is drawn from [−7, 7], y from [−4, 4], and z is 0.
		obj.transform.position = new Vector3(Random.Range(-7f,7f),Random.Range(-4f,4f),0);
		obj.AddComponent<BRALEFENExamplePlayerObject>();
		// Instantiate names the copy with a "(Clone)" suffix, so it is renamed.
		// BRALEFENExamplePlayerObject.Start runs after this returns and sends this name in its
		// spawn message.
		obj.name = name;
	}
	
	
	
	public static void MoveDummy(Vector3 pos, Vector3 rotation, string playerId)
	{
		dummys[playerId].transform.position = pos;
		dummys[playerId].transform.rotation = Quaternion.Euler(rotation);
	}
	
	public static void CreateDummy(Vector3 pos, string name, string playerId)
	{
		Debug.Log("CreateDummy: " + playerId);
		GameObject obj = new GameObject(name);
		obj.transform.position = pos;
		BRALEFENExampleDummyObject d = obj.AddComponent<BRALEFENExampleDummyObject>();
	
		// Add throws if this id already has a dummy.
		dummys.Add(playerId,d);
	}
	
	
	public static void DestroyObject(string playerId)
	{
		Debug.Log("DestroyObject: " + playerId);
		dummys[playerId].Die();
		dummys.Remove(playerId);
	}
	
	
	
}
