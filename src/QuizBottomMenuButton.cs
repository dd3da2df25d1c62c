/*
 * Pressing this jumps straight to the score panel, even mid-quiz.
 */
using UnityEngine;

[System.Serializable]
public class QuizBottomMenuButton : MonoBehaviour {

	public virtual void OnMouseDown () {

		QuizGameLoop.gameState = "STATBEGIN";

	}

}
