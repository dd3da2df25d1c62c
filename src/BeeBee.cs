//---------------------
// "Bee" game object movement: moving right, down, left, and down.
//---------------------

using UnityEngine;

/// <summary>
/// While the game is in PLAY, each bee clone walks a zigzag: right 70, down 10, left 70, down 10,
/// then it repeats. Each leg's completion callback advances beeState, so Update starts every tween
/// exactly once.
/// </summary>
public class BeeBee : MonoBehaviour {
	/// <summary>
	/// Alternates between a MOVEnSTART value, meaning a tween should be launched, and a
	/// MOVEnPROGRESS value, meaning a tween is running and its callback is awaited.
	/// </summary>
	private string beeState;

	// Use this for initialization
	public virtual void Start () {
		beeState = "MOVE1START";
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if(BeeGameLoop.gameState == "PLAY") {
			if(beeState == "MOVE1START") {
				// Speed scales with level. At level 1 it is 10 units per second, so the 70-unit
				// leg takes 7 seconds; at level 3 it takes about 2.3 seconds.
				iTween.MoveBy(gameObject,
							  iTween.Hash("x", 70,
										  "speed", BeeGameLoop.level * 10,
										  "easetype", iTween.EaseType.linear,
										  "oncomplete", "BeeMove1Finished",
										  "oncompletetarget", gameObject));
				beeState = "MOVE1PROGRESS";
			}
			
			if(beeState == "MOVE2START") {
				iTween.MoveBy(gameObject,
							  iTween.Hash("y", -10,
										  "speed", BeeGameLoop.level * 10,
										  "easetype", iTween.EaseType.linear,
										  "oncomplete", "BeeMove2Finished",
										  "oncompletetarget", gameObject));
				beeState = "MOVE2PROGRESS";
			}
			
			if(beeState == "MOVE3START") {
				iTween.MoveBy(gameObject,
							  iTween.Hash("x", -70,
										  "speed", BeeGameLoop.level * 10,
										  "easetype", iTween.EaseType.linear,
										  "oncomplete", "BeeMove3Finished",
										  "oncompletetarget", gameObject));
				beeState = "MOVE3PROGRESS";
			}
			
			if(beeState == "MOVE4START") {
				iTween.MoveBy(gameObject,
							  iTween.Hash("y", -10,
										  "speed", BeeGameLoop.level * 10,
										  "easetype", iTween.EaseType.linear,
										  "oncomplete", "BeeMove4Finished",
										  "oncompletetarget", gameObject));
				beeState = "MOVE4PROGRESS";
			}			
		}
		// Outside PLAY the cycle rewinds to the first leg, so the next PLAY restarts with a
		// rightward move.
		if(BeeGameLoop.gameState != "PLAY") beeState = "MOVE1START";
	}
	
	public virtual void BeeMove1Finished() {
		beeState = "MOVE2START";
	}
	
	public virtual void BeeMove2Finished() {
		beeState = "MOVE3START";
	}
	
	public virtual void BeeMove3Finished() {
		beeState = "MOVE4START";
	}

	public virtual void BeeMove4Finished() {
		beeState = "MOVE1START";
	}

	//---------------------
	// React to collision
	//---------------------	
	public virtual void OnCollisionEnter(Collision col) {
		string colName = null;

		if(BeeGameLoop.gameState == "PLAY") {
			colName = col.collider.gameObject.transform.name;
			// Only smoke or the cat kill a bee. A smoke shot is used up, and either kind of hit
			// adds 100 points.
			if(colName == "Smoke(Clone)" || colName == "Cat") {
				if(colName == "Smoke(Clone)") Destroy(col.collider.gameObject);

				colName = gameObject.transform.name;
	            BeeGameLoop.score = BeeGameLoop.score + 100;	
		
				// Rename following bees names
				int num = int.Parse(colName.Substring(3, colName.Length - 3));
				renameBees(num + 1);

				BeeGameLoop.numBees = BeeGameLoop.numBees - 1;
				BeeGameLoop.numBeesInStartPosition = BeeGameLoop.numBeesInStartPosition - 1;
			
				// Destroy takes effect later in the frame, so the dying bee is renamed first. That
				// way GameObject.Find on its old name returns the renamed neighbour instead.
				gameObject.transform.name = "DeadBee";
				// The last bee killed hands control to BeeGameLoop, which advances the level.
				if(BeeGameLoop.numBees == 0) BeeGameLoop.gameState = "SUCCESSBEGIN";
		
				Destroy(gameObject);					
			}			
		}
	}
	
	public virtual void renameBees(int startNum) {
		for(int i=startNum; i<=BeeGameLoop.numBees; i++) {
			GameObject.Find("Bee" + i).transform.name = "Bee" + (i-1);
		}
	}
}
