/*
 * Pressing this ends the quiz at once by showing the score panel.
 */
using UnityEngine;

[System.Serializable]
public class QuizPause : MonoBehaviour {

	public virtual void OnMouseDown () {

		QuizGameLoop.gameState = "STATBEGIN";
		
	}

}
