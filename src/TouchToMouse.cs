using UnityEngine;

public class TouchToMouse : MonoBehaviour
{
	
	void Update()
	{
	
		// Only touches that have just begun send OnMouseDown to the object under their own point.
		foreach( Touch touch in Input.touches)
		{
			Ray ray = Camera.main.ScreenPointToRay (touch.position);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				if(touch.phase == TouchPhase.Began)
				{
					hit.transform.gameObject.SendMessage("OnMouseDown");
				}
				  
			}
		}
	}
}
