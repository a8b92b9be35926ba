/*
 * Static helpers that load assets by name from fixed Resources subfolders. Prefabs and particles
 * are instantiated, while fonts, sprites and textures are returned as loaded assets. Bike prefabs
 * come from Bikes/ and other prefabs from Prefabs/, and two helpers fill a shared template prefab
 * with the given id.
 */
using UnityEngine;

public static class ResourcesManager  
{   
    public static GameObject LoadPrefab(string name) {
        return GameObject.Instantiate(Resources.Load("Bikes/" + name)) as GameObject;
    }
    
    /// <summary>
    /// Places the new instance at the given transform's position and rotation, without making it a
    /// child of that transform.
    /// </summary>
    public static GameObject LoadPrefab(string name, Transform transform) {
        return GameObject.Instantiate(Resources.Load("Bikes/" + name), transform.position, transform.rotation) as GameObject;
    }
    
    /// <summary>
    /// Returns the Player component of the new bike instance, or null if the prefab has no Player
    /// component.
    /// </summary>
    public static Player LoadPlayersPrefab(string name) {
		GameObject go = GameObject.Instantiate (Resources.Load ("Bikes/" + name)) as GameObject;
		return go.GetComponent <Player>();
    }

    public static GameObject LoadObjectPrefab(string name){
       GameObject go = GameObject.Instantiate(Resources.Load("Prefabs/" + name)) as GameObject;
       return go;
    }
    
    /// <summary>
    /// Instantiates the shared CustomizationContent template, then sets its ID and its image from
    /// the "Customization" atlas sprite matching the name.
    /// </summary>
    public static GameObject LoadCustomizationContent(string name) {

    	GameObject go = GameObject.Instantiate (Resources.Load ("Prefabs/CustomizationContent")) as GameObject;
    	CustomizationContent cc = go.GetComponent <CustomizationContent>();

		cc.ID = name;
    	cc.SetImage(LoadAtlasSprite("Customization", name));
    	return go;
    }

    public static GameObject LoadTrackStoreSpecial(string name) {
    	// One card prefab for every special; only the product id differs.
    	GameObject go = GameObject.Instantiate (Resources.Load ("Prefabs/TrackStoreSpecial")) as GameObject;
    	go.GetComponent<ST_PoductUI>().ProductId = name;
    	return go;
    }

    /// <summary>
    /// Non-instantiating loads like this one return null when nothing exists at the path.
    /// </summary>
    public static Font LoadFont(string name)
    {
        return Resources.Load<Font>("Fonts/" + name);
    }

    public static Sprite LoadUISprite(string name)
    {
        return Resources.Load<Sprite>("UI/"+name);
    }

    /// <summary>
    /// Loads every sprite in the atlas on each call and matches on the name plus ".png"; for
    /// example, "Wheel" finds the sprite "Wheel.png". With no match, it returns whatever single
    /// sprite Resources.Load finds at the atlas path.
    /// </summary>
    public static Sprite LoadAtlasSprite(string atlas, string name)
    {
        var sprites = Resources.LoadAll<Sprite>("Atlases/" + atlas);
        foreach (var sprite in sprites)
        {
            if (sprite.name == (name + ".png"))
                return sprite;
        }

        return Resources.Load<Sprite>("Atlases/"+atlas);
    }

    public static Texture2D LoadImage(string name){
       return Resources.Load<Texture2D>("Textures/" + name);
    }
    
    public static GameObject LoadParticle(string name){
       GameObject go = GameObject.Instantiate(Resources.Load("Particles/" + name)) as GameObject;
       return go;
    }
    
    
}
