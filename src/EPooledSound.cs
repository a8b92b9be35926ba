using UnityEngine;

/// <summary>
/// One pooled sound object of ESoundManager; its AudioSource is reached through .audio.
/// </summary>
public class EPooledSound : MonoBehaviour {
}
