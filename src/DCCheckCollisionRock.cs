/*
 * When CatBack or CatLeft enters this trigger, hides the object named Rock, clears
 * DCDrop.isRockFly and lowers DCGameLoop.numCoconutCounter by one, with no points added.
 */
using UnityEngine;

public class DCCheckCollisionRock : MonoBehaviour {

	private GameObject catBack;
	private GameObject catLeft;
	private GameObject rock;
	
	// Use this for initialization
	public virtual void Start () {
		catBack = GameObject.Find("CatBack");
		catLeft = GameObject.Find("CatLeft");
		rock = GameObject.Find("Rock");
	}
	
	public virtual void OnTriggerEnter(Collider col) {
		if(col.gameObject == catBack || col.gameObject == catLeft) {
			rock.active = false;
			
			DCDrop.isRockFly = false;
			DCGameLoop.numCoconutCounter = DCGameLoop.numCoconutCounter - 1;
		}
	}
}
