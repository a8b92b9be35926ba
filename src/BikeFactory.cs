/*
 * Builds bike players from prefabs that load asynchronously, sets each one up for its creation
 * mode, and then announces it through ActionBikeLoaded. CreateBike stores the mode; CreatePlayer
 * works out the level and prefab path; the loader's callback hands the mode it captured to
 * ObjectLoadedAction. Only gameplay and garage bikes get rider customization.
 */
using UnityEngine;
using System;

public class BikeFactory : MonoBehaviour {
	
	/// <summary>
	/// Starting with an empty delegate means the invoke in ObjectLoadedAction works even when
	/// nothing has subscribed.
	/// </summary>
	public static event Action<Player> ActionBikeLoaded = delegate {};
	
	/////////////////
	// Private Static
	/////////////////
		
	private static BikeCreationMode _Mode = BikeCreationMode.Garage;
	
	///////////////////////
	// Public Static Methods
	///////////////////////
	
	public static void CreateBike( string bikeId, BikeCreationMode creationMode, int level = -1 )
	{
		// Each load keeps the mode it was asked with, even when another bike is asked for before it
		// completes.
		_Mode = creationMode;
		// A level of -1 means the bike template's current level should be used.
		if(level != -1)
		{
			CreatePlayer( bikeId, level );
		}
		else
		{
			CreatePlayer( bikeId );
		}
	}
	
	public static void ApplayAppearance(GameObject playerObject, BikeAppearance appearance)
	{
		// The material's name is the appearance value's name, and this one material replaces every
		// material slot.
		Material mat = Resources.Load<Material>( "Materials/" + appearance.ToString() );
		
		MeshRenderer[] renders = playerObject.GetComponentsInChildren<MeshRenderer>();
		foreach( MeshRenderer ren in renders ) 
		{
			ren.materials = new Material[] { mat };
			ren.receiveShadows = false;
			ren.castShadows = false;
			
			// Renderers that are disabled are removed right away, after their material has been
			// set.
			if(!ren.enabled)
				DestroyImmediate(ren);
		}

	}
	
	private static void PrepareForGameplay(Player player)
	{
		V2DInputController controller = player.bike.gameObject.GetComponent<V2DInputController>();
		if(controller == null)
		{
			// The input controller is added only on platforms other than iOS and Android, and is
			// removed on those two.
			if(Application.platform != RuntimePlatform.IPhonePlayer
				&& Application.platform != RuntimePlatform.Android)
			{
				player.bike.gameObject.AddComponent< V2DInputController >();
			}
		}
		else
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer
				|| Application.platform == RuntimePlatform.Android)
			{
				Destroy(controller);
			}
		}
	}
	
	private static void PrepareForGarage( Player player )
	{
		player.gameObject.AddComponent< ChooseBikePrefabCleaner >();
	}
	
	private static void PrepareAsGhost( Player player )
	{
		player.gameObject.AddComponent< GhostPlayer >();
	}
	
	private static void CreatePlayer(string bikeId)
	{
		BikeTemplate bikeTemplate = NonMonoSingleton<BikesConfig>.Instance.GetBikeTemplate( bikeId );
		// A bike with no template loads at level 0.
		if( bikeTemplate != null )
			CreatePlayer( bikeId, bikeTemplate.CurrentLevel );
		else
			CreatePlayer( bikeId, 0 );
	}
	
	private static void CreatePlayer(string bikeId, int level)
	{
		string post = string.Empty;
		// For example, bike "x" at level 2 loads "Bikes/Final/x_level2", while at level 0 it loads
		// "Bikes/Final/x".
		if(level > 0)
		{
			post = "_level" + level.ToString();
		}
		
		string bikePrefabPath = "Bikes/Final/" + bikeId + post;
		PrefabAsyncLoader prefabLoader = PrefabAsyncLoader.Create( bikePrefabPath );
		BikeCreationMode mode = _Mode;
		prefabLoader.ObjectLoadedAction += playerobject => ObjectLoadedAction(playerobject, mode);
	}
	
	private static void ObjectLoadedAction(GameObject playerobject, BikeCreationMode mode)
	{
		Player player = playerobject.GetComponent<Player>();
		
		// Customization rider
		
		switch (mode) {
		case BikeCreationMode.Gameplay:
			Singletone<CustomizationController>.Instance.CustomizeRider(player);
			PrepareForGameplay(player);
			break;
		case BikeCreationMode.Garage:
			Singletone<CustomizationController>.Instance.CustomizeRider(player);
			PrepareForGarage( player );
			break;
		case BikeCreationMode.Ghost:
			PrepareAsGhost( player );
			break;
		}
		
		// Raised for every mode, after the mode-specific setup.
		ActionBikeLoaded(player);
	}

}
