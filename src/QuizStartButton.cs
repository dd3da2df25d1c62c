/*
 * Dismisses the instructions panel by sliding the menuboard from y 0 to y -200. It then has
 * QuizGameLoop show the first question.
 */
using UnityEngine;

[System.Serializable]
public class QuizStartButton : MonoBehaviour {

	public virtual void OnMouseDown () {

	}

	public virtual void OnMouseUp () {

		Vector3 menuboardPosition = QuizGameLoop.menuboard.transform.position;
		menuboardPosition.y = 0;
		QuizGameLoop.menuboard.transform.position = menuboardPosition;

		iTween.MoveBy(QuizGameLoop.menuboard, iTween.Hash("y", -200, "time", 1, "easetype", iTween.EaseType.spring));

		QuizGameLoop.gameState = "NEXTQUESTION";

	}

	public virtual void OnMouseDrag () {

	}

}
