/*
 * While the game is in PLAY, moves the queen left 320 units and back, chaining two iTween legs
 * through completion callbacks that advance queenState. At any other time it snaps her to x 160
 * and rewinds to the first leg.
 */
using UnityEngine;

public class BeeQueen : MonoBehaviour {
	/// <summary>
	/// Static, so every queen shares it, and each new queen's Start resets it.
	/// </summary>
	public static string queenState;

	// Use this for initialization
	public virtual void Start () {
		queenState = "MOVE1START";
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		if(BeeGameLoop.gameState == "PLAY") {
			if(queenState == "MOVE1START") {
				// At level 1 the speed is 15, so each 320-unit leg takes about 21 seconds.
				iTween.MoveBy(gameObject,
							  iTween.Hash("x", -320,
										  "speed", BeeGameLoop.level * 15,
										  "easetype", iTween.EaseType.linear,
										  "oncomplete", "QueenMove1Finished",
										  "oncompletetarget", gameObject));
				queenState = "MOVE1PROGRESS";
			}
			
			if(queenState == "MOVE2START") {
				iTween.MoveBy(gameObject,
							  iTween.Hash("x", 320,
										  "speed", BeeGameLoop.level * 15,
										  "easetype", iTween.EaseType.linear,
										  "oncomplete", "QueenMove2Finished",
										  "oncompletetarget", gameObject));
				queenState = "MOVE2PROGRESS";
			}

		}
		
		if(BeeGameLoop.gameState != "PLAY") {
			Vector3 vec = transform.position;
			vec.x = 160;
			transform.position = vec;

			queenState = "MOVE1START";
		}
	}
	
	public virtual void QueenMove1Finished() {
		queenState = "MOVE2START";
	}
	
	public virtual void QueenMove2Finished() {
		queenState = "MOVE1START";
	}
}
