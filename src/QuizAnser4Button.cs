/*
 * On release, only while the quiz waits in IDLE, checks whether the fourth choice is the key for
 * the current question, then advances either way.
 */
using UnityEngine;

[System.Serializable]
public class QuizAnser4Button : MonoBehaviour {

	public virtual void OnMouseDown () {

	}

	public virtual void OnMouseUp () {

		if (QuizGameLoop.gameState == "IDLE") {

			if ((QuizGameLoop.akeys[QuizGameLoop.currentQuestion] == 4)) {

				QuizGameLoop.numWellAnsweredQuestions += 1;

				QuizGameLoop.currentQuestion += 1;

				QuizGameLoop.questionNumber += 1;

				QuizGameLoop.gameState = "NEXTQUESTION";
			} 

			else {

				QuizGameLoop.currentQuestion += 1;

				QuizGameLoop.questionNumber += 1;

				// A wrong pick only sets the flag, which QuizGameLoop checks just for Quiz4.
				QuizGameLoop.isCurrentQuestionWrong = true;

				QuizGameLoop.gameState = "NEXTQUESTION";

			}

		}

	}

	public virtual void OnMouseDrag () {

	}

}
