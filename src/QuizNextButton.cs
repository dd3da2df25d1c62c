/*
 * On release, hides the wrong-answer panel by sliding the menuboard from y 0 to y -200. It then
 * resumes the quiz at the already advanced question.
 */
using UnityEngine;

[System.Serializable]
public class QuizNextButton : MonoBehaviour {

	public virtual void OnMouseDown () {



	}

	public virtual void OnMouseUp () {

		Vector3 menuboardPosition = QuizGameLoop.menuboard.transform.position;
		menuboardPosition.y = 0;
		QuizGameLoop.menuboard.transform.position = menuboardPosition;

		iTween.MoveBy(QuizGameLoop.menuboard, iTween.Hash("y", -200, "time", 1, "easetype", iTween.EaseType.spring));

		QuizGameLoop.gameState = "NEXTQUESTION";

	}

	public virtual void OnMouseCancel () {

	}

}
