/*
 * Holds no fields or methods, so it adds no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerServerList : MonoBehaviour
{
	
}
