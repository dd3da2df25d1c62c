/*
 * When CatBack or CatLeft enters this trigger, adds 100 points, hides the object named Coconut and
 * clears DCDrop.isCoconutFly.
 */
using UnityEngine;

public class DCCheckCollisionCoconut : MonoBehaviour {
	private GameObject catBack;
	private GameObject catLeft;
	private GameObject coconut;
	
	// Use this for initialization
	public virtual void Start () {
		catBack = GameObject.Find("CatBack");
		catLeft = GameObject.Find("CatLeft");
		coconut = GameObject.Find("Coconut");
	}
	
	public virtual void OnTriggerEnter(Collider col) {
		if(col.gameObject == catBack || col.gameObject == catLeft) {
			DCGameLoop.score = DCGameLoop.score + 100;
			
			coconut.active = false;
			DCDrop.isCoconutFly = false;
		}
	}
}
