/*
 * Publishes the last touch's screen position each frame to GameLoop, with -1 for both when there
 * is no touch.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour {

	public void Update ()
	{	
		GameLoop.touchX = -1;
		GameLoop.touchY = -1;

		//Get the touches
		foreach(Touch touch in Input.touches)
		{		
			GameLoop.touchX = (int)touch.position.x;
			GameLoop.touchY = (int)touch.position.y;
		}		
	}
}
