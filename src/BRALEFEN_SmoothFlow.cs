/*
 * Eases this object toward followTarget each frame, moving 10·deltaTime of the remaining gap.
 */
using UnityEngine;

public class BRALEFEN_SmoothFlow : MonoBehaviour
{

	public Transform followTarget;
	// Update is called once per frame
	void Update ()
	{
		if(followTarget != null)
		{
			// At 60 fps, t≈0.17 closes about 17% of the gap each frame.
			transform.position = Vector3.Lerp(transform.position, followTarget.transform.position,10 * Time.deltaTime );	
			transform.rotation = Quaternion.Lerp(transform.rotation, followTarget.rotation, 10* Time.deltaTime );	
		}
	}
}
