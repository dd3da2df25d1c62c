/*
 * Each frame resets BeeGameLoop's touch position to -1, then stores the last active touch, if
 * there is one.
 */
using UnityEngine;

public class BeeTouchInput : MonoBehaviour {
	public virtual void Update () {
		BeeGameLoop.touchX = -1;
		BeeGameLoop.touchY = -1;
		
		foreach (Touch touch in Input.touches) {
			BeeGameLoop.touchX = (int) touch.position.x;
			BeeGameLoop.touchY = (int) touch.position.y;
		}		
	}
}
