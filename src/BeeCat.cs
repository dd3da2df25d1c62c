/*
 * During PLAY, any contact other than the cat's own smoke costs one life, and a sting that hits
 * the cat is removed. At zero lives it destroys every bee and the queen. It also zeroes the bee
 * counters so ResetLevel numbers the next swarm from Bee1, then triggers game over.
 */
using UnityEngine;

public class BeeCat : MonoBehaviour {
	public virtual void OnCollisionEnter(Collision col) {
		GameObject temp = null;

		if(BeeGameLoop.gameState == "PLAY" && col.collider.gameObject.transform.name != "Smoke(Clone)") {
			BeeGameLoop.lives = BeeGameLoop.lives - 1;
			BeeGameLoop.livesText.text = "" + BeeGameLoop.lives;

			if(BeeGameLoop.lives == 0) {
				if(col.collider.gameObject.transform.name == "Sting(Clone)") Destroy(col.collider.gameObject);
				
				// Destroy all bees
				for(int i=1; i<BeeGameLoop.numBees+1; i++) {
					temp = GameObject.Find("Bee" + i);
					Destroy(temp);
				}
				BeeGameLoop.numBees = 0;
				BeeGameLoop.numBeesInStartPosition = 0;

				// Destroy the queen
				Destroy (GameObject.Find("Queen(Clone)"));
				BeeGameLoop.gameState = "GAMEOVERBEGIN";
			}			
			else {
				if(col.collider.gameObject.transform.name == "Sting(Clone)") Destroy(col.collider.gameObject);
			}
		}
	}
}
