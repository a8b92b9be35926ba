using UnityEngine;

public class SpeedometerController : MonoBehaviour
{
	public GameObject Arrow;
	
	float minAngle = 0f;
	float maxAngle = 190f;

	/// <summary>
	/// Lerp clamps val to 0..1 and sweeps forward, so val 0.5 gives 95.
	/// </summary>
	public void SetAngleArrow(float val)
	{
		float v = Mathf.Lerp(minAngle,maxAngle, val);
		Arrow.transform.eulerAngles = new Vector3(0, 0, v);
	}
}
