/*
 * Start and Update are both empty, so this component does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerServerUI : MonoBehaviour
{
	void Start()
	{ 
	}

	void Update()
	{
	
	}
}
