/*
 * Publishes the last touch's screen position each frame to DCGameLoop, or -1 for both when nothing
 * touches.
 */
using UnityEngine;

public class DCTouchInput : MonoBehaviour {

	public void Update ()
	{	
		DCGameLoop.touchX = -1;
		DCGameLoop.touchY = -1;

		//Get the touches
		foreach(Touch touch in Input.touches)
		{		
			DCGameLoop.touchX = (int)touch.position.x;
			DCGameLoop.touchY = (int)touch.position.y;
		}		
	}
}
