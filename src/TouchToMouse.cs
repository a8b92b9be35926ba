using UnityEngine;

public class TouchToMouse : MonoBehaviour
{
	
	void Update()
	{
	
		// Only touches that have just begun send OnMouseDown to the object under the ray.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		foreach( Touch touch in Input.touches)
		{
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
