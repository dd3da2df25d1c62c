/*
 * Runs a four-choice quiz as a string-keyed state machine polled once per frame. Start finds the
 * scene's text objects, loads the question table and answer key, picks the first question from the
 * QuizType preference and enters INSTRUCTIONSBEGIN. The separate button scripts change the shared
 * static fields, mostly gameState, and Update reacts on the same or a later frame: NEXTQUESTION
 * shows a question and waits in IDLE, while WRONGANSWERBEGIN and STATBEGIN slide the menuboard
 * into view with the matching panels. Passing Quiz1 to Quiz3 stores a flag in PlayerPrefs that
 * later skips that quiz's instructions.
 */
using UnityEngine;

[System.Serializable]
public class QuizGameLoop : MonoBehaviour {

	public static string quizType;

	/// <summary>
	/// Holds five consecutive strings per question: the question, then choices A to D, so question
	/// q starts at index q * 5. Quiz1 uses questions 0 to 19, Quiz2 20 to 39, Quiz3 40 to 59, and
	/// Quiz4 all sixty.
	/// </summary>
	string[] qaas;

	/// <summary>
	/// Indexed by question, not by qaas position; each value 1 to 4 names the choice whose button
	/// counts as correct.
	/// </summary>
	public static int[] akeys;

	/// <summary>
	/// Index of the question being shown; answer buttons advance it before Update displays the next
	/// one, and QuizTryAgainButton steps it back. Start and ResetLevel set it to the quiz's first
	/// index.
	/// </summary>
	public static int currentQuestion = 0;

	/// <summary>
	/// The number shown before the question, counting from 1 within a quiz while currentQuestion
	/// keeps its offset.
	/// </summary>
	public static int questionNumber;

	/// <summary>
	/// A float so the percentage in STATBEGIN divides without integer truncation.
	/// </summary>
	public static float numWellAnsweredQuestions;

	GameObject question;

	TextMesh questionText;

	TextMesh questionPrefixText;

	GameObject answer1;

	TextMesh answer1Text;

	TextMesh answer1PrefixText;

	GameObject answer2;

	TextMesh answer2Text;

	TextMesh answer2PrefixText;

	GameObject answer3;

	TextMesh answer3Text;

	TextMesh answer3PrefixText;

	GameObject answer4;

	TextMesh answer4Text;

	TextMesh answer4PrefixText;

	/// <summary>
	/// Static so the button scripts can slide the panel board away themselves. The board is visible
	/// at y 0 and out of view at y -200.
	/// </summary>
	public static GameObject menuboard;

	GameObject success;

	TextMesh successText;

	GameObject gameOver;

	TextMesh gameOverText;

	GameObject wrongAnswer;

	TextMesh wrongAnswerText;

	GameObject ok;

	GameObject menu;

	GameObject tryAgain;

	GameObject next;

	GameObject instructions;

	TextMesh instructionsText;

	GameObject startButton;

	TextMesh startButtonText;

	/// <summary>
	/// Set by answer buttons on a wrong pick; only the Quiz4 branch reads it, and WRONGANSWERBEGIN
	/// clears it so one miss opens the panel once.
	/// </summary>
	public static bool isCurrentQuestionWrong;

	/// <summary>
	/// One of INSTRUCTIONSBEGIN, INSTRUCTIONS, NEXTQUESTION, IDLE, WRONGANSWERBEGIN, WRONGANSWER,
	/// STATBEGIN or STAT. The names ending in BEGIN do one-time setup and then move to their
	/// resting state, so the setup does not repeat each frame.
	/// </summary>
	public static string gameState;

	/// <summary>
	/// Every Find here needs an object of that exact name in the scene; panels are fetched while
	/// still active and then hidden.
	/// </summary>
	public virtual void Start () {

		// Turns off keyboard autorotation for every orientation.
		iPhoneKeyboard.autorotateToPortrait = false;

		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;

		iPhoneKeyboard.autorotateToLandscapeLeft = false;

		iPhoneKeyboard.autorotateToLandscapeRight = false;

		question = GameObject.Find("Question");

		questionText = ((TextMesh)(question.GetComponent(typeof(TextMesh))));

		questionPrefixText = ((TextMesh)(GameObject.Find("QuestionPrefix").GetComponent(typeof(TextMesh))));

		answer1 = GameObject.Find("Answer1");

		answer1Text = ((TextMesh)(answer1.GetComponent(typeof(TextMesh))));

		answer1PrefixText = ((TextMesh)(GameObject.Find("Answer1Prefix").GetComponent(typeof(TextMesh))));

		answer2 =
		GameObject.Find("Answer2");

		answer2Text = ((TextMesh)(answer2.GetComponent(typeof(TextMesh))));

		answer2PrefixText = ((TextMesh)(GameObject.Find("Answer2Prefix").GetComponent(typeof(TextMesh))));

		answer3 = GameObject.Find("Answer3");

		answer3Text = ((TextMesh)(answer3.GetComponent(typeof(TextMesh))));

		answer3PrefixText = ((TextMesh)(GameObject.Find("Answer3Prefix").GetComponent(typeof(TextMesh))));

		answer4 = GameObject.Find("Answer4");

		answer4Text = ((TextMesh)(answer4.GetComponent(typeof(TextMesh))));

		answer4PrefixText = ((TextMesh)(GameObject.Find("Answer4Prefix").GetComponent(typeof(TextMesh))));

		menuboard = GameObject.Find("Menuboard");

		success = GameObject.Find("Success");

		successText = ((TextMesh)(success.GetComponent(typeof(TextMesh))));

		// Placeholder texts; STATBEGIN rewrites the success and game-over text with the actual
		// percentage.
		successText.text = "Congratulations.\nYou have scored more than 80%";

		success.active = false;

		gameOver = GameObject.Find("GameOver");

		gameOverText =  ((TextMesh)(gameOver.GetComponent(typeof(TextMesh))));

		gameOverText.text = "You have scored less than 80%.\nPlease try again.";

		gameOver.active = false;

		wrongAnswer = GameObject.Find("WrongAnswer");

		wrongAnswerText = ((TextMesh)(wrongAnswer.GetComponent(typeof(TextMesh))));

		wrongAnswerText.text = "Incorrect.\nPlease try again.";

		wrongAnswer.active = false;

		ok = GameObject.Find("OK");

		ok.active = false;

		tryAgain = GameObject.Find("TryAgain");

		tryAgain.active = false;

		menu = GameObject.Find("Menu");

		menu.active = false;

		next = GameObject.Find("Next");

		next.active = false;

		instructions = GameObject.Find("Instructions");

		instructionsText = ((TextMesh)(instructions.GetComponent(typeof(TextMesh))));

		startButton = GameObject.Find("Start");

		qaas = new [] {  "-3 + (-4)" ,  "-7" ,  "-1" ,  "1" ,  "7" ,  "-8 + 6" ,  "-14" ,  "-2" ,  "2" ,  "14" ,  "24 + (-36)" ,  "-60" ,  "-12" ,  "12" ,  "60" ,  "-52 + (-72)" ,  "-124" ,  "-20" ,  "20" ,  "124" ,  "-84 + 12" ,  "-96" ,  "-72" ,  "72" ,  "96" ,  "6 x 5" ,  "-30" ,  "1" ,  "11" ,  "30" ,  "-8 x (-4)" ,  "-32" ,  "-12" ,  "12" ,  "32" ,  "-4 x 12" ,  "-48" ,  "8" ,  "16" ,  "48" ,  "12 ÷ (-6)" ,  "-18" ,  "-2" ,  "2" ,  "6" ,  "-15 ÷ (-3)" ,  "-18" ,  "-5" ,  "5" ,  "12" ,  "-348 ÷ 3" ,  "-124" ,  "-116" ,  "-112" ,  "116" ,  "-6 - 12" ,  "-18" ,  "-6" ,  "6" ,  "18" ,  "-4 - (-20)" ,  "-24" ,  "-16" ,  "16" ,  "24" ,  "5 - 15" ,  "-20" ,  "-10" ,  "10" ,  "20" ,  "14 - (-8)" ,  "-6" ,  "6" ,  "16" ,  "22" ,  "-24 - 15" ,  "-39" ,  "-9" ,  "9" ,  "11" ,  "-8 + 5 - 4" ,  "-17" ,  "-7" ,  "7" ,  "12" ,  "-4 x 3 x (-2)" ,  "-36" ,  "-24" ,  "6" ,  "24" ,  "-4 + 5 - (-12)" ,  "-3" ,  "3" ,  "13" ,  "23" ,  "4 x (-5) ÷ 2" ,  "-10" ,  "-3" ,  "3" ,  "8" ,  "3 + 4 x 2" ,  "10" ,  "11" ,  "12" ,  "14" ,  "8 – 2 + 5" ,  "1" ,  "5" ,  "11" ,  "15" ,  "4(2 x 5) + 6" ,  "46" ,  "52" ,  "62" ,  "64" ,  "3² – 4 + 9" ,  "–4" ,  "4" ,  "11" ,  "14" ,  "9 + 4 x 5 ÷ 2 – 5" ,  "2" ,  "14" ,  "34" ,  "69" ,  "3 x 4 + 6 ÷ 2 – 4" ,  "5" ,  "11" ,  "13" ,  "19" ,  "4 + 9² ÷ 3 x 2" ,  "17" ,  "29" ,  "58" ,  "112" ,  "4 ÷ 2 x 9 – 3 + 4" ,  "5" ,  "16" ,  "19" ,  "20" ,  "(4 + 4²) ÷ 10" ,  "2" ,  "5.6" ,  "6" ,  "6.4" ,  "3 + 6(5 + 4) ÷ 3 – 7" ,  "5" ,  "14" ,  "20" ,  "36" ,  "9 – 4 ÷ (5 – 3) + 6 x 2" ,  "3" ,  "5" ,  "14" ,  "19" ,  "(12 ÷ 2) + (7 x 5)" ,  "26" ,  "35" ,  "41" ,  "65" ,  "36 – 6 x 2\n––––––––\n15 – 9 ÷ 3" ,  "2" ,  "5" ,  "20" ,  "30" ,  "(–3)² + 8 ÷ 2" ,  "–8.5" ,  "–5" ,  "8.5" ,  "13" ,  "18 – (–6)² ÷ 9" ,  "6" ,  "14" ,  "16" ,  "34" ,  "–5 – (–2) x 6 + 12" ,  "–5" ,  "19" ,  "22" ,  "31" ,  "4[6 + 9(5 – 8)] ÷ 12" ,  "–7" ,  "8" ,  "11" ,  "15" ,  "(12 + 3) ÷ 5 x (–9) + 5" ,  "–22" ,  "–12" ,  "2" ,  "6" ,  "9 ÷ [–3(4 + 6)] – 8" ,  "–38" ,  "–22" ,  "–15" ,  "2" ,  "4 + 6 x (–2) ÷ 4 – 8" ,  "–13" ,  "–7" ,  "3" ,  "7" ,  "x + 9 = 18" ,  "2" ,  "9" ,  "27" ,  "36" ,  "m – (–7) = 21" ,  "3" ,  "7" ,  "14" ,  "28" ,  "–7x = 42" ,  "–6" ,  "6" ,  "35" ,  "49" ,  "x ÷ (–12) = –36" ,  "3" ,  "24" ,  "48" ,  "432" ,  "3x + 9 = 33" ,  "7" ,  "8" ,  "14" ,  "16" ,  "x\n– +12=21\n6" ,  "54" ,  "72" ,  "126" ,  "198" ,  "4x + 5 + 6x = 25" ,  "2" ,  "4" ,  "10" ,  "15" ,  "–4(5 + x) + 12 = –16" ,  "–12" ,  "–2" ,  "2" ,  "5" ,  "9 – (x + 12) + 54 = 46" ,  "5" ,  "7" ,  "8" ,  "15" ,  "2x > –8" ,  "–10" ,  "–6" ,  "–4" ,  "4" ,  "x ÷ (–8) = 9" ,  "–72" ,  "–17" ,  "–1" ,  "1" ,  "–5x + 12 ≥ –33" ,  "x ≤ –9" ,  "x ≥ –9" ,  "x ≤ 9" ,  "x ≥ 9" ,  "7b + 6 = 2b – 19" ,  "–5" ,  "–3" ,  "3" ,  "4" ,  "4t – 10 = 12 + 2(t + 8)" ,  "6" ,  "9" ,  "19" ,  "25" ,  "4x – 6 < 10" ,  "x < 4" ,  "x < 1" ,  "x > 4" ,  "x > 1" ,  "–8x + 5 ≤ 29" ,  "x ≤ –8" ,  "x ≤ –3" ,  "x ≥ 4" ,  "x ≥ –3" ,  " x\n–– -6>-5\n-4" ,  "x < –44" ,  "x < –4" ,  "x < 26" ,  "x < 32" ,  "3x – 5 > 6x + 13" ,  "x < 12" ,  "x > –6" ,  "x < –6" ,  "x > 10" ,  "12 – 4x > 6x + 2" ,  "x < 1" ,  "x > –1" ,  "x > 7" , 
		 "x < –12" ,  "6(3 – a) < 8 a – 10" ,  "a > 5" ,  "a > 4" ,  "a > 9" ,  "a > 2" };

		akeys = new [] {  1 ,  2 ,  2 ,  1 ,  2 ,  4 ,  4 ,  1 ,  2 ,  3 ,  2 ,  1 ,  3 ,  2 ,  4 ,  1 ,  2 ,  4 ,  3 ,  1 ,  2 ,  3 ,  1 ,  4 ,  2 ,  2 ,  3 ,  3 ,  1 ,  2 ,  4 ,  3 ,  1 ,  4 ,  2 ,  2 ,  1 ,  1 ,  1 ,  2 ,  2 ,  3 ,  1 ,  4 ,  2 ,  1 ,  1 ,  3 ,  1 ,  3 ,  1 ,  3 ,  1 ,  3 ,  1 ,  4 ,  2 ,  3 ,  1 ,  4 };

		// Counters start fresh on each scene load, because the static fields keep their values
		// between scenes.
		questionNumber = 1;

		numWellAnsweredQuestions = 0;

		isCurrentQuestionWrong = false;

		// Chosen by whichever scene loaded this one; it fixes both the question range and the
		// unlock flag checked later.
		quizType = PlayerPrefs.GetString("QuizType");

		// The offsets here must match ResetLevel and the bounds in Update. Quiz4 starts at 0 like
		// Quiz1 but runs all 60 questions. A value matching no case leaves currentQuestion as it
		// was.
		switch (quizType) {
			case "Quiz1":
				currentQuestion = 0;
				instructionsText.text = "Score 80% or better on Quiz 1\nto permanently unlock Cat Racing";
				break;
			case "Quiz2":
				currentQuestion = 20;
				instructionsText.text = "Score 80% or better on Quiz 2\nto permanently unlock Coconut Catch";
				break;
			case "Quiz3":
				currentQuestion = 40;
				instructionsText.text = "Score 80% or better on Quiz 3\nto permanently unlock Bee Invasion";
				break;
			case "Quiz4":
				currentQuestion = 0;
				instructionsText.text = "Score 80% or better";
				break;
		}

		gameState = "INSTRUCTIONSBEGIN";

	}

	/// <summary>
	/// The state checks run in order within one frame, so a STATBEGIN or WRONGANSWERBEGIN set by
	/// the NEXTQUESTION block is handled in the same frame. A NEXTQUESTION set by INSTRUCTIONSBEGIN
	/// waits until the next frame.
	/// </summary>
	public virtual void Update () {

		Vector3 menuboardPosition;

		if (gameState == "NEXTQUESTION") {

			// The answer button has already advanced currentQuestion, so Quiz1 ends once it
			// reaches 20, after index 19 was answered.
			if (quizType == "Quiz1") {

				if (currentQuestion < 20) {

					viewNextQuestion(currentQuestion);

					gameState = "IDLE";

				}

				else {

					gameState = "STATBEGIN";

				}

			}

			if (quizType == "Quiz2") {

				if (currentQuestion < 40) {

					viewNextQuestion(currentQuestion);

					gameState = "IDLE";

				}

				else {

					gameState = "STATBEGIN";

				}

			}

			if (quizType == "Quiz3") {
				if (currentQuestion < 60) {

					viewNextQuestion(currentQuestion);

					gameState = "IDLE";

				}

				else {

					gameState = "STATBEGIN";

				}

			}

			// Only Quiz4 acts on a wrong answer. The button has already advanced the index, so the
			// panel's Next keeps that advance, while Try Again steps back one question.
			if (quizType == "Quiz4") {
				if (isCurrentQuestionWrong) {

					gameState = "WRONGANSWERBEGIN";

				}

				else {

					if (currentQuestion < 60) {

						viewNextQuestion(currentQuestion);

						gameState = "IDLE";

					}

					else {

						gameState = "STATBEGIN";

					}

				}

			}

		}

		// A quiz already passed, per its PlayerPrefs flag, goes straight to the questions;
		// otherwise the instructions panel is raised and QuizStartButton later sets NEXTQUESTION.
		if (gameState == "INSTRUCTIONSBEGIN") {

			switch (quizType) {
				case "Quiz1":
					if (PlayerPrefs.GetInt("Quiz1") == 1) {

						gameState = "NEXTQUESTION";

					}

					else {

						// Snapping to y -200 and then moving by +200 always lands the board at y
						// 0, wherever it was left.
						menuboardPosition = menuboard.transform.position;
						menuboardPosition.y = -200;
						menuboard.transform.position = menuboardPosition;

						iTween.MoveBy(menuboard, iTween.Hash("y", 200, "time", 1, "easetype", iTween.EaseType.spring));

						gameState = "INSTRUCTIONS";

					}
					break;
				case "Quiz2":
					if (PlayerPrefs.GetInt("Quiz2") == 1) {

						gameState = "NEXTQUESTION";

					}

					else {

						menuboardPosition = menuboard.transform.position;
						menuboardPosition.y = -200;
						menuboard.transform.position = menuboardPosition;

						iTween.MoveBy(menuboard, iTween.Hash("y", 200, "time", 1, "easetype", iTween.EaseType.spring));

						gameState = "INSTRUCTIONS";
						
					}
					break;
				case "Quiz3":
					if (PlayerPrefs.GetInt("Quiz3") == 1) {

						gameState = "NEXTQUESTION";

					}

					else {

						menuboardPosition = menuboard.transform.position;
						menuboardPosition.y = -200;
						menuboard.transform.position = menuboardPosition;

						iTween.MoveBy(menuboard, iTween.Hash("y", 200, "time", 1, "easetype", iTween.EaseType.spring));

						gameState = "INSTRUCTIONS";
						
					}
					break;
				case "Quiz4":
					gameState = "NEXTQUESTION";
					break;
			}	
		}

		// Shows only the wrong-answer text with Try Again and Next, hiding every other panel
		// object.
		if (gameState == "WRONGANSWERBEGIN") {

			instructions.active = false;

			startButton.active = false;

			success.active = false;

			gameOver.active = false;

			ok.active = false;

			menu.active = false;

			wrongAnswer.active = true;

			tryAgain.active = true;

			next.active = true;

			// Cleared here so the next NEXTQUESTION, from either button, is not sent back to this
			// panel.
			isCurrentQuestionWrong = false;

			menuboardPosition = menuboard.transform.position;
			menuboardPosition.y = -200;
			menuboard.transform.position = menuboardPosition;

			iTween.MoveBy(menuboard, iTween.Hash("y", 200, "time", 1, "easetype", iTween.EaseType.spring));

			gameState = "WRONGANSWER";

		}

		// Reached at the end of a quiz or at once from the pause and bottom menu buttons, which
		// score the answers given so far out of 20.
		if (gameState == "STATBEGIN") {

			switch (quizType) {
				case "Quiz1":
				case "Quiz2":
				case "Quiz3":
					// Sixteen of twenty is the 80% pass mark. For example 17 correct prints 17 /
					// 20 * 100 = 85.
					if (numWellAnsweredQuestions >= 16) {

						instructions.active = false;

						startButton.active = false;

						success.active = true;

						successText.text = string.Empty + ((numWellAnsweredQuestions / 20) * 100) + "%: Congratulations.\n";

						gameOver.active = false;

						ok.active = false;

						menu.active = true;

						wrongAnswer.active = false;

						tryAgain.active = false;

						next.active = false;

						// Writing the flag makes INSTRUCTIONSBEGIN skip the instructions for this
						// quiz on later plays.
						switch (quizType) {
							case "Quiz1":
								successText.text = successText.text + "You have permanently unlocked Cat Racing";

								PlayerPrefs.SetInt("Quiz1", 1);
								break;
							case "Quiz2":
								successText.text = successText.text + "You have permanently unlocked Coconut Catch";

								PlayerPrefs.SetInt("Quiz2", 1);
								break;
							case "Quiz3":
								successText.text = successText.text + "You have permanently unlocked Bee Invasion";

								PlayerPrefs.SetInt("Quiz3", 1);
								break;
						}

						menuboardPosition = menuboard.transform.position;
						menuboardPosition.y = -200;
						menuboard.transform.position = menuboardPosition;

						iTween.MoveBy(menuboard, iTween.Hash("y", 200, "time", 1, "easetype", iTween.EaseType.spring));

						gameState = "STAT";

					}

					else {

						instructions.active = false;

						startButton.active = false;

						success.active = false;

						gameOver.active = true;

						ok.active = true;

						menu.active = true;

						wrongAnswer.active = false;

						tryAgain.active = false;

						next.active = false;

						// The fail text is rounded, while the success text is not; 15 correct
						// shows 75.
						gameOverText.text = string.Empty + Mathf.Round(numWellAnsweredQuestions / 20 * 100) + "%: You have scored less than 80%.\nPlease try again.";

						menuboardPosition = menuboard.transform.position;
						menuboardPosition.y = -200;
						menuboard.transform.position = menuboardPosition;

						iTween.MoveBy(menuboard, iTween.Hash("y", 200, "time", 1, "easetype", iTween.EaseType.spring));

						gameState = "STAT";

					}
					break;
				// Quiz4 has no pass mark: it only reports the raw count, and it shows no OK button
				// to retry.
				case "Quiz4":
					instructions.active = false;

					startButton.active = false;

					success.active = true;

					successText.text = "You have correctly answered " + numWellAnsweredQuestions + "\nquestions out of 60";

					gameOver.active = false;

					ok.active = false;

					menu.active = true;

					wrongAnswer.active = false;

					tryAgain.active = false;

					next.active = false;

					menuboardPosition = menuboard.transform.position;
					menuboardPosition.y = -200;
					menuboard.transform.position = menuboardPosition;

					// MoveTo y 0 ends where the other panels' MoveBy +200 ends.
					iTween.MoveTo(menuboard, iTween.Hash("y", 0, "time", 1, "easetype", iTween.EaseType.spring));

					gameState = "STAT";
					break;
			}
		}

	}

	/// <summary>
	/// For q = 20 this reads qaas indices 100 to 104. The label comes from questionNumber, so it
	/// reads 1 for the first question of every quiz.
	/// </summary>
	public virtual void viewNextQuestion (int q) {

		questionText.text = qaas[(q * 5) + 0];

		questionPrefixText.text = questionNumber + ". ";

		answer1Text.text = qaas[((q * 5) + 1)];

		answer1PrefixText.text = "A:   ";

		answer2Text.text = qaas[((q * 5) + 2)];

		answer2PrefixText.text = "B:   ";

		answer3Text.text = qaas[((q * 5) + 3)];

		answer3PrefixText.text = "C:   ";

		answer4Text.text = qaas[((q * 5) + 4)];

		answer4PrefixText.text = "D:   ";

	}

	/// <summary>
	/// Rewinds the counters to the start of the current quiz with the same offsets Start uses. It
	/// leaves gameState alone; QuizOKButton sets NEXTQUESTION right after calling it.
	/// </summary>
	public static void ResetLevel () {

		switch (quizType) {
			case "Quiz1":
				currentQuestion = 0;
				break;
			case "Quiz2":
				currentQuestion = 20;
				break;
			case "Quiz3":
				currentQuestion = 40;
				break;
			case "Quiz4":
				currentQuestion = 0;
				isCurrentQuestionWrong = false;
				break;
		}
		numWellAnsweredQuestions = 0;

		questionNumber = 1;

	}

}
