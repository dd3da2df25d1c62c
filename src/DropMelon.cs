/*
 * Throws a spinning melon from the Pickup toward the right side of the screen while the game is in
 * PLAY. The static isMelonFly flag is shared with CheckCollisionMelon, and clearing it makes the
 * next Update throw again. A melon that finishes its path scores 100.
 */
using UnityEngine;

[System.Serializable]
public class DropMelon : MonoBehaviour {

	GameObject pickup;

	GameObject roadster;

	PackedSprite monkeySprite;

	GameObject melon;

	public static bool isMelonFly;

	public virtual void Start () {

		pickup = GameObject.Find("Pickup");

		roadster = GameObject.Find("Roadster");

		melon = GameObject.Find("Melon");

		monkeySprite = (PackedSprite)(GameObject.Find("Monkey").GetComponent(typeof(PackedSprite)));

		melon.active = false;

		isMelonFly = false;

	}

	public virtual void Update () {

		int newYPos;

		if (GameLoop.gameState == "PLAY") {

			if (isMelonFly == false) {

				monkeySprite.PlayAnim("Drop");

				melon.active = true;

				melon.transform.position = pickup.transform.position + new Vector3(30, -22, -1);

				// Aims toward the roadster's side: up to 149 units above the pickup when the
				// roadster is level or higher, otherwise below it.
				if (roadster.transform.position.y >= pickup.transform.position.y) {

					newYPos = (int)(pickup.transform.position.y + Random.Range(0, 150));

				}

				else {

					newYPos = (int)(pickup.transform.position.y + Random.Range(0, -150));

				}

				// Speed grows with level, e.g. level 2 gives 75 + 70 = 145. The completion
				// callback goes to the main camera's object.
				iTween.MoveTo(melon, iTween.Hash("x", 230, "y", newYPos, "speed", 75 + (GameLoop.level * 35), "easetype", iTween.EaseType.linear, "oncomplete", "OnMelonOutOfScreen", "oncompletetarget", (Camera.main).gameObject));

				isMelonFly = true;

			}

			if (isMelonFly == true) {

				melon.transform.Rotate(0, 0, 400 * Time.deltaTime);

			}

		}

	}

	public virtual void OnMelonOutOfScreen () {

		melon.active = false;

		isMelonFly = false;

		GameLoop.score += 100;

	}

}
