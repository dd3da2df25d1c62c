/*
 * Dismisses the wrong-answer panel by sliding the menuboard from y 0 down to y -200.
 */
using UnityEngine;

[System.Serializable]
public class QuizTryAgainButton : MonoBehaviour {

	public virtual void OnMouseDown () {

	}

	public virtual void OnMouseUp () {

		Vector3 menuboardPosition = QuizGameLoop.menuboard.transform.position;
		menuboardPosition.y = 0;
		QuizGameLoop.menuboard.transform.position = menuboardPosition;

		iTween.MoveBy(QuizGameLoop.menuboard, iTween.Hash("y", -200, "time", 1, "easetype", iTween.EaseType.spring));

		// Undoes the answer button's advance, so NEXTQUESTION shows the missed question again
		// under the same number.
		QuizGameLoop.currentQuestion -= 1;

		QuizGameLoop.questionNumber -= 1;

		QuizGameLoop.gameState = "NEXTQUESTION";

	}

	public virtual void OnMouseCancel () {

	}

}
