/*
 * Checks which buttons the Title scene offers for the quizzes passed, the credits pages, the way
 * from each game's splash to its instructions, its game and back, and the frame-rate display, by
 * reading show lines and tapping through Game. Passed quizzes are PlayerPrefs ints in the prefs
 * file Game makes for each test, so setting one and waiting 0.1 seconds is enough for Title to
 * swap its buttons without a reload.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The buttons shown in place of each game and quiz that is still locked.
    /// </summary>
    static readonly string[] Locked = { "PlayCatRacingInactiveButton", "Quiz2InatciveButton", "PlayCoconutCatchInactiveButton", "Quiz3InatciveButton", "PlayBeeInvasionInactiveButton" };

    [Fact]
    public void TitleShowsOnlyWhatThePassedQuizzesUnlock()
    {
        using Game game = new Game();
        // With no quiz passed, only Quiz1, Quiz4 and the info button are live; every game and
        // later quiz shows its inactive button.
        foreach (string name in new[] { "Quiz1Button", "Quiz4Button", "iButton" }) Assert.NotNull(game.Line(name));
        foreach (string name in Locked) Assert.NotNull(game.Line(name));
        Assert.Equal("PlayCatRacingInactiveButton -100 40", game.Line("PlayCatRacingInactiveButton"));
        foreach (string name in new[] { "RacingButton", "Quiz2Button", "CoconutButton", "Quiz3Button", "BeeButton" }) Assert.Null(game.Line(name));

        // Passing Quiz1 puts RacingButton where its inactive button was, at (-100, 40), and
        // unlocks Quiz2, while the Coconut game still waits on Quiz2.
        PlayerPrefs.SetInt("Quiz1", 1);
        game.Run("wait 0.1");
        Assert.Equal("RacingButton -100 40", game.Line("RacingButton"));
        Assert.NotNull(game.Line("Quiz2Button"));
        Assert.Null(game.Line("PlayCatRacingInactiveButton"));
        Assert.Null(game.Line("Quiz2InatciveButton"));
        Assert.Null(game.Line("CoconutButton"));

        // With Quiz2 and Quiz3 passed as well, every game and quiz is live and no inactive button
        // remains.
        PlayerPrefs.SetInt("Quiz2", 1);
        PlayerPrefs.SetInt("Quiz3", 1);
        game.Run("wait 0.1");
        foreach (string name in new[] { "RacingButton", "Quiz2Button", "CoconutButton", "Quiz3Button", "BeeButton" }) Assert.NotNull(game.Line(name));
        foreach (string name in Locked) Assert.Null(game.Line(name));
    }

    [Fact]
    public void InfoButtonOpensTheCreditsThroughLoadingAndMenuButtonGoesBack()
    {
        using Game game = new Game();
        // The info tap prints two scene changes, Loading then MainInstructions, and stores the
        // target scene in the Scene pref.
        Assert.Equal("scene Loading\nscene MainInstructions\n", game.Run("tap iButton").Replace("\r", ""));
        Assert.Equal("MainInstructions", PlayerPrefs.GetString("Scene"));
        Assert.Contains("ISBN", game.Text("Instructions"));
        game.Run("tap MenuButton");
        Assert.Equal("Title", game.Scene);
        // Back on Title, the buttons still follow the prefs, and Quiz2 remains locked.
        Assert.NotNull(game.Line("Quiz2InatciveButton"));
        Assert.Null(game.Line("Quiz2Button"));
    }

    [Fact]
    public void CreditsTurnBetweenTwoPages()
    {
        using Game game = new Game("MainInstructions");
        // NextPage turns between exactly two pages, so two taps bring back the first.
        string first = game.Text("Instructions");
        Assert.Contains("\n\nISBN (Print Edition): ", first);
        game.Run("tap NextPage");
        Assert.StartsWith("\n\n\n\nLorem ipsum", game.Text("Instructions"));
        game.Run("tap NextPage");
        Assert.Equal(first, game.Text("Instructions"));
    }

    [Theory]
    [InlineData("RacingButton", "RacingSplash", "RacingInstructions", "Racing", "move the car")]
    [InlineData("CoconutButton", "CoconutCatchSplash", "CoconutCatchInstructions", "CoconutCatch", "catching the coconuts")]
    [InlineData("BeeButton", "BeeInvasionSplash", "BeeInstructions", "BeeInvasion", "Hit the bees")]
    public void EachGameSplashLeadsToItsInstructionsItsGameAndBack(string button, string splash, string instructions, string play, string words)
    {
        using Game game = new Game("Title", "Quiz1", "Quiz2", "Quiz3");
        // Each splash leads to instructions and back, and MenuButton on the splash returns to
        // Title; Play stores the game's scene in the Scene pref.
        game.Run("tap " + button);
        Assert.Equal(splash, game.Scene);
        game.Run("tap Instructions", "wait 0.1");
        Assert.Equal(instructions, game.Scene);
        Assert.Contains("(a) Tilt your device right to left", game.Text("Instructions"));
        Assert.Contains(words, game.Text("Instructions"));
        game.Run("tap MenuButton");
        Assert.Equal(splash, game.Scene);
        game.Run("tap MenuButton");
        Assert.Equal("Title", game.Scene);
        game.Run("tap " + button, "tap Play");
        Assert.Equal(play, PlayerPrefs.GetString("Scene"));
    }

    [Fact]
    public void FrameRateShowsEveryHalfSecondAndNeedsAGuiText()
    {
        using Game game = new Game();
        // The FPS text stays empty until half a second has passed, then reads 30.00.
        Assert.Equal("", game.Text("FPS"));
        game.Run("wait 0.5");
        Assert.Equal("30.00", game.Text("FPS"));

        // A FramePerSecond on an object without a GUIText prints its warning on the next frame and
        // disables itself.
        FramePerSecond lone = new GameObject("Lone").AddComponent<FramePerSecond>();
        Assert.Contains("FramesPerSecond needs a GUIText component!", game.Run("wait 0.1"));
        Assert.False(lone.enabled);
    }
}
