using UnityEngine;

public class Destroyer : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Removes this GameObject 3 seconds after Start.
        Invoke("Kill", 3.0f);
    }
    void Kill()
    {
        Destroy(gameObject);
    }
}
