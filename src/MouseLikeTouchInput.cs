using UnityEngine;

/// <summary>
/// Lets touches drive OnMouseDown, OnMouseDrag and OnMouseUp handlers, which Unity only sends for
/// mouse input.
/// </summary>
public class MouseLikeTouchInput : MonoBehaviour {

	public void Update ()
	{
		RaycastHit hit;
		
		//Get the touches
		foreach(Touch touch in Input.touches)
		{
			//Get the touch coords
			if(touch.phase == TouchPhase.Began)
			{				
				//Takes the touch coords and converts them to gameworld coords
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				
				if (Physics.Raycast(ray, out hit)) 
				{
					//Tell the hit object that it needs to send OnMouseDown
					hit.transform.gameObject.SendMessage ("OnMouseDown", SendMessageOptions.DontRequireReceiver);				
				}
			}
			if(touch.phase == TouchPhase.Moved)
			{				
				Ray ray1 = Camera.main.ScreenPointToRay(touch.position);
				
				if (Physics.Raycast(ray1, out hit)) 
				{
					hit.transform.gameObject.SendMessage ("OnMouseDrag", SendMessageOptions.DontRequireReceiver);				
				}
			}
			if(touch.phase == TouchPhase.Ended)
			{								
				Ray ray2 = Camera.main.ScreenPointToRay(touch.position);
				
				if (Physics.Raycast(ray2, out hit)) 
				{
					hit.transform.gameObject.SendMessage ("OnMouseUp", SendMessageOptions.DontRequireReceiver);				
				}
			}
		}
	}
}
