/*
 * Dismisses the failed-score panel by sliding the menuboard to y -200 and rewinding the counters
 * through ResetLevel. The same quiz then restarts from its first question.
 */
using UnityEngine;

[System.Serializable]
public class QuizOKButton : MonoBehaviour {

	public virtual void OnMouseDown () {

	}

	public virtual void OnMouseUp () {

		Vector3 menuboardPosition = QuizGameLoop.menuboard.transform.position;
		menuboardPosition.y = 0;
		QuizGameLoop.menuboard.transform.position = menuboardPosition;

		iTween.MoveTo(QuizGameLoop.menuboard, iTween.Hash("y", -200, "time", 1, "easetype", iTween.EaseType.spring));

		QuizGameLoop.ResetLevel();

		QuizGameLoop.gameState = "NEXTQUESTION";

	}

	public virtual void OnMouseDrag () {

	}

}
