/*
 * Loads the GameUI prefab on Awake and moves it to a fixed position.
 */
using UnityEngine;

public class GameUILoader : MonoBehaviour
{
    private void Awake()
    {
        GameObject objCanvas = ResourcesManager.LoadObjectPrefab("GameUI");
        objCanvas.transform.position = new Vector3(10000, 10000, 10000);
    }
}
