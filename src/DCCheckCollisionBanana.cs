/*
 * When CatBack or CatLeft enters this trigger, adds 100 points, hides the object named Banana and
 * clears DCDrop.isBananaFly.
 */
using UnityEngine;

public class DCCheckCollisionBanana : MonoBehaviour {
	private GameObject catBack;
	private GameObject catLeft;
	private GameObject banana;

	// Use this for initialization
	public virtual void Start () {
		catBack = GameObject.Find("CatBack");
		catLeft = GameObject.Find("CatLeft");
		banana = GameObject.Find("Banana");
	}
	
	public virtual void OnTriggerEnter(Collider col) {
		if(col.gameObject == catBack || col.gameObject == catLeft) {
			DCGameLoop.score = DCGameLoop.score + 100;
			
			banana.active = false;
			DCDrop.isBananaFly = false;
		}		
	}
}
