/*
 * When the object named Roadster enters this trigger, hides the melon, lets DropMelon throw a new
 * one, takes one life, refreshes its label and sets FAILEDSTART.
 */
using UnityEngine;

[System.Serializable]
public class CheckCollisionMelon : MonoBehaviour {

	GameObject roadster;

	GameObject melon;

	public virtual void Start () {

		roadster = GameObject.Find("Roadster");

		melon = GameObject.Find("Melon");

	}

	public virtual void OnTriggerEnter (Collider col) {

		if (col.gameObject == roadster) {

			melon.active = false;

			DropMelon.isMelonFly = false;

			GameLoop.lives -= 1;

			GameLoop.livesText.text = string.Empty + GameLoop.lives;

			GameLoop.gameState = "FAILEDSTART";

		}

	}

}
