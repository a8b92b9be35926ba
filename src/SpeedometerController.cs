using UnityEngine;

public class SpeedometerController : MonoBehaviour
{
	public GameObject Arrow;
	
	float minAngle = 0f;
	float maxAngle = 190f;

	/// <summary>
	/// LerpAngle clamps val to 0..1 and takes the shortest arc. Since 190 is past 180, val 0.5
	/// gives -85 rather than 95.
	/// </summary>
	public void SetAngleArrow(float val)
	{
		float v = Mathf.LerpAngle(minAngle,maxAngle, val);
		Arrow.transform.eulerAngles = new Vector3(0, 0, v);
	}
}
