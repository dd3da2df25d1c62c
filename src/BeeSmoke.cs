/*
 * Removes smoke that rises above y 60. During PLAY, smoke that meets a sting destroys both. Smoke
 * that meets the queen scores 500 and replaces her with a fresh clone at x 160, y 55.
 */
using UnityEngine;

public class BeeSmoke : MonoBehaviour {
	public virtual void Update() {
		if(gameObject.transform.position.y > 60) Destroy(gameObject);
	}
	
	//---------------------
	// React to collision
	//---------------------	
	public virtual void OnCollisionEnter(Collision col) {
		string colName = null;

		if(BeeGameLoop.gameState == "PLAY") {		
			colName = col.collider.gameObject.transform.name;
			if(colName == "Sting(Clone)") {
				Destroy(col.collider.gameObject);
				Destroy(gameObject);
			}
			
			if(colName == "Queen(Clone)") {
				GameObject temp = null;
				
				BeeGameLoop.score = BeeGameLoop.score + 500;
				
				Destroy(col.collider.gameObject);
			    temp =  (GameObject) Instantiate(GameObject.Find("Queen"), new Vector3(160, 55, -3), Quaternion.identity);
				temp.AddComponent("BeeQueen");
					
				Destroy(gameObject);
			}
		}
	}	
}
