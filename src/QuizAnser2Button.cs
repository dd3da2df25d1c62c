/*
 * Answers the current quiz question with choice 2 when the quiz is IDLE: counts a correct answer
 * or flags it wrong, then moves on to the next question.
 */
using UnityEngine;

public class QuizAnser2Button : MonoBehaviour {	
	public void OnMouseDown()
	{			
	} 
	public void OnMouseUp()
	{		
		// The else binds to the inner check, so outside IDLE a release does nothing.
		if(QuizGameLoop.gameState == "IDLE")
		if(QuizGameLoop.akeys[QuizGameLoop.currentQuestion] == 2)		
		{
			QuizGameLoop.numWellAnsweredQuestions += 1;
		
			QuizGameLoop.currentQuestion += 1;		
			QuizGameLoop.questionNumber += 1;
			
			QuizGameLoop.gameState = "NEXTQUESTION";		
		}
		else
		{		
			QuizGameLoop.currentQuestion += 1;		
			QuizGameLoop.questionNumber += 1;
		
			QuizGameLoop.isCurrentQuestionWrong = true;
		
			QuizGameLoop.gameState = "NEXTQUESTION";		
		}
	}
	public void OnMouseDrag()
	{		
	}
}
