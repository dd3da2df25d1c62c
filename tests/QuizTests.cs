/*
 * Plays the three unlocking quizzes and the practice quiz through Game, answering from
 * QuizGameLoop's answer keys, and checks the pass mark, the unlock stored in PlayerPrefs and the
 * board shown at the end of each quiz. StartQuiz opens a quiz from Title with the given quizzes
 * already passed; Answer taps the right or a wrong answer to the question shown, so the tests
 * never hard-code the answers.
 */
using UnityEngine;
using Xunit;

public class QuizTests
{
    /// <summary>Taps the right answer to the question shown, or a wrong one.</summary>
    static void Answer(Game game, bool right)
    {
        // The keys run 1 to 4, and key % 4 + 1 gives the next answer round, always a wrong one: 2
        // gives 3, and 4 gives 1.
        int key = QuizGameLoop.akeys[QuizGameLoop.currentQuestion];
        game.Run("tap Answer" + (right ? key : key % 4 + 1));
    }

    static Game StartQuiz(string button, params string[] passed)
    {
        Game game = new Game("Title", passed);
        // The 1.5 second wait lets the quiz scene load and show its first board.
        game.Run("tap " + button, "wait 1.5");
        return game;
    }

    [Theory]
    [InlineData("Quiz1Button", "Cat Racing", "-3 + (-4)", "Quiz1", "RacingButton")]
    [InlineData("Quiz2Button", "Coconut Catch", "3 + 4 x 2", "Quiz2", "CoconutButton", "Quiz1")]
    [InlineData("Quiz3Button", "Bee Invasion", "x + 9 = 18", "Quiz3", "BeeButton", "Quiz1", "Quiz2")]
    public void PassingAQuizUnlocksItsGameForGood(string button, string unlocks, string first, string quiz, string game, params string[] passed)
    {
        using Game play = StartQuiz(button, passed);
        // quiz.Insert(4, " ") turns Quiz1 into "Quiz 1" as the instructions spell it.
        Assert.Equal("Score 80% or better on " + quiz.Insert(4, " ") + "\nto permanently unlock " + unlocks, play.Text("Instructions"));
        Assert.Equal("Menuboard 0 0", play.Line("Menuboard"));
        // Start slides the board down to y -200 and shows the first question, numbered "1. ".
        play.Run("tap Start", "wait 1");
        Assert.Equal("Menuboard 0 -200", play.Line("Menuboard"));
        Assert.Equal(first, play.Text("Question"));
        Assert.Equal("1. ", play.Text("QuestionPrefix"));
        Assert.Equal("A:   ", play.Text("Answer1Prefix"));
        for (int i = 0; i < 20; i++) Answer(play, true);
        play.Run("wait 1");
        // Twenty right answers give 100%, store 1 under the quiz's name and put the game's button
        // on Title.
        Assert.Equal("100%: Congratulations.\nYou have permanently unlocked " + unlocks, play.Text("Success"));
        Assert.Equal(1, PlayerPrefs.GetInt(quiz));
        play.Run("tap Menu", "wait 0.1");
        Assert.Equal("Title", play.Scene);
        Assert.NotNull(play.Line(game));

        // A second Host reloads Title from the same prefs path and finds the game's button again,
        // so the unlock persists beyond the first Host.
        new Example.Host(System.IO.TextWriter.Null, "Title");
        Assert.True(GameObject.Find(game));
    }

    [Theory]
    [InlineData(16, "Success", "80%: Congratulations.\nYou have permanently unlocked Cat Racing", 1)]
    [InlineData(15, "GameOver", "75%: You have scored less than 80%.\nPlease try again.", 0)]
    public void SixteenRightOfTwentyIsThePassMark(int right, string board, string text, int unlocked)
    {
        using Game game = StartQuiz("Quiz1Button");
        game.Run("tap Start", "wait 1");
        // The first `right` answers are right and the rest wrong: 16 of 20 is 80% and passes, 15
        // is 75% and fails.
        for (int i = 0; i < 20; i++) Answer(game, i < right);
        game.Run("wait 1");
        Assert.Equal(text, game.Text(board));
        Assert.Equal(unlocked, PlayerPrefs.GetInt("Quiz1"));
        // The OK button is shown only after a fail.
        Assert.Equal(unlocked == 0, game.Line("OK") != null);
    }

    [Fact]
    public void OkAfterAFailStartsTheSameQuizAgain()
    {
        using Game game = StartQuiz("Quiz2Button", "Quiz1");
        game.Run("tap Start", "wait 1");
        for (int i = 0; i < 20; i++) Answer(game, false);
        game.Run("wait 1");
        Assert.StartsWith("0%: You have scored less than 80%", game.Text("GameOver"));
        // OK after a fail starts the same quiz again at its first question, and a full run then
        // passes.
        game.Run("tap OK", "wait 1");
        Assert.Equal("3 + 4 x 2", game.Text("Question"));
        Assert.Equal("1. ", game.Text("QuestionPrefix"));
        for (int i = 0; i < 20; i++) Answer(game, true);
        game.Run("wait 1");
        Assert.StartsWith("100%: Congratulations.", game.Text("Success"));
    }

    [Fact]
    public void APassedQuizStartsAtItsFirstQuestion()
    {
        using Game game = StartQuiz("Quiz1Button", "Quiz1");
        // An already passed quiz skips its instruction board and shows the first question at once.
        Assert.Equal("Menuboard 0 -200", game.Line("Menuboard"));
        Assert.Equal("-3 + (-4)", game.Text("Question"));
    }

    [Fact]
    public void PracticeRunsAllSixtyAndOffersTryAgainOrNextOnAMistake()
    {
        using Game game = StartQuiz("Quiz4Button");
        // The practice quiz opens with no board; a wrong answer shows WrongAnswer, TryAgain
        // repeats the same question, and Next moves on to the second.
        Assert.Equal("Menuboard 0 -200", game.Line("Menuboard"));
        Assert.Equal("-3 + (-4)", game.Text("Question"));
        Answer(game, false);
        game.Run("wait 1");
        Assert.Equal("Incorrect.\nPlease try again.", game.Text("WrongAnswer"));
        game.Run("tap TryAgain", "wait 1");
        Assert.Equal("-3 + (-4)", game.Text("Question"));
        Assert.Equal("1. ", game.Text("QuestionPrefix"));
        Answer(game, false);
        game.Run("wait 1", "tap Next", "wait 1");
        Assert.Equal("-8 + 6", game.Text("Question"));
        // Answering the other 59 right gives 59 of 60, since the first question was skipped with
        // Next.
        for (int i = 1; i < 60; i++) Answer(game, true);
        game.Run("wait 1");
        Assert.Equal("You have correctly answered 59\nquestions out of 60", game.Text("Success"));
    }

    [Theory]
    [InlineData("Pause")]
    [InlineData("BottomMenu")]
    public void PauseAndBottomMenuEndTheQuizWithItsScore(string button)
    {
        using Game game = StartQuiz("Quiz4Button");
        // Two right answers, then Pause or BottomMenu ends the quiz at once with that score out of
        // 60.
        Answer(game, true);
        Answer(game, true);
        game.Run("tap " + button, "wait 1");
        Assert.Equal("You have correctly answered 2\nquestions out of 60", game.Text("Success"));
    }
}
