/*
 * xUnit tests load the Racing scene through a Game harness, feed it scripted commands (wait, tilt,
 * key, tap), then check the static GameLoop fields, object text and each object's line. Each test
 * owns its Game in a using block, so the scene is disposed when the test ends. Both helpers only
 * move the roadster or hold keys and leave all checks to the tests.
 */
using UnityEngine;
using Xunit;

public class RacingTests
{
    /// <summary>Waits for play and a melon in the air, then puts the roadster in its way.</summary>
    static void MelonHitsRoadster(Game game)
    {
        // Polls in 0.1 s steps, at most 100 times (about 10 s), until play has begun and a melon
        // exists.
        for (int i = 0; i < 100 && !(GameLoop.gameState == "PLAY" && GameObject.Find("Melon")); i++) game.Run("wait 0.1");
        GameLoop.roadster.transform.position = GameObject.Find("Melon").transform.position;
        game.Run("wait 0.1");
    }

    /// <summary>Drives the roadster far above the melons' reach.</summary>
    static void DriveOutOfReach(Game game) => game.Run("wait 2", "key up", "wait 8", "key");

    [Fact]
    public void ALevelStartsWithItsBoardAndTheCarsDrivingIn()
    {
        using Game game = new Game("Racing");
        game.Run("wait 1");
        Assert.Equal("Level:\n1", game.Text("LevelText"));
        // The expected line holds the object's name, two coordinates and its quoted text.
        Assert.Equal("LevelText 0 80 \"Level:\\n1\"", game.Line("LevelText"));
        Assert.Equal("LEVELSTART", GameLoop.gameState);
        game.Run("wait 1.1");
        Assert.Equal("Roadster 107 2", game.Line("Roadster"));
        Assert.StartsWith("Pickup -95 ", game.Line("Pickup"));
        Assert.Equal("PLAY", GameLoop.gameState);
        game.Run("wait 2");
        // After the level starts, the board's second coordinate reads 120 instead of 80.
        Assert.Equal("LevelText 0 120 \"Level:\\n1\"", game.Line("LevelText"));
    }

    [Fact]
    public void TiltOrKeysSteerTheRoadsterAndLeanIt()
    {
        using Game game = new Game("Racing");
        game.Run("wait 2.1", "tilt 0.5", "wait 0.2");
        // A tilt of 0.5 for 0.2 s is expected to move y from 2 by 0.5 × 100 × 0.2 = 10, down to
        // -8, checked to one decimal place.
        Assert.Equal(2 - 0.5f * 100 * 0.2f, GameLoop.roadster.transform.position.y, 1);
        Assert.Equal(10, GameLoop.roadster.transform.localEulerAngles.z);
        game.Run("tilt -0.5", "wait 0.2");
        Assert.Equal(2, GameLoop.roadster.transform.position.y, 1);
        // localEulerAngles stays within 0–360, so a lean of -10 degrees reads as 350.
        Assert.Equal(350, GameLoop.roadster.transform.localEulerAngles.z);
        // With a tilt of 0.05 and the up key held, y goes from 2 to 12 in 0.2 s, which is 50 units
        // per second.
        game.Run("tilt 0.05", "key up", "wait 0.2");
        Assert.Equal(12, GameLoop.roadster.transform.position.y, 1);
        game.Run("key down", "wait 0.4");
        // Holding down for 0.4 s at 50 units per second takes y from 12 to -8.
        Assert.Equal(-8, GameLoop.roadster.transform.position.y, 1);
        game.Run("key", "wait 0.2");
        Assert.Equal(-8, GameLoop.roadster.transform.position.y, 1);
        Assert.Equal(0, GameLoop.roadster.transform.localEulerAngles.z);
    }

    [Fact]
    public void AMelonThatFliesPastScores()
    {
        using Game game = new Game("Racing");
        DriveOutOfReach(game);
        Assert.Equal("Pickup", GameObject.Find("Monkey").transform.parent.name);
        Assert.Equal("Drop", ((PackedSprite)GameObject.Find("Monkey").GetComponent(typeof(PackedSprite))).playing);
        int score = GameLoop.score;
        // Waits at most 5 s for the score to change.
        for (int i = 0; i < 50 && GameLoop.score == score; i++) game.Run("wait 0.1");
        Assert.Equal(score + 100, GameLoop.score);
        game.Run("wait 0.1");
        // D6 pads the score to six digits, so 100 shows as "000100".
        Assert.Equal((score + 100).ToString("D6"), game.Text("ScoreText"));
        Assert.Equal("3", game.Text("LivesText"));
    }

    [Fact]
    public void AMelonHitCostsALifeAndTheCarsDriveOffAndBackIn()
    {
        using Game game = new Game("Racing");
        MelonHitsRoadster(game);
        Assert.Equal("2", game.Text("LivesText"));
        Assert.Null(game.Line("Melon"));
        float x = GameLoop.roadster.transform.position.x;
        game.Run("wait 1");
        Assert.Equal("LOSTONELIVE", GameLoop.gameState);
        Assert.True(GameLoop.roadster.transform.position.x > x);
        game.Run("wait 3.2");
        Assert.Equal("Roadster 107 2", game.Line("Roadster"));
        Assert.Equal("PLAY", GameLoop.gameState);
        Assert.Null(game.Line("YouHaveFailed"));
        // Waits at most 5 s for the pickup to move at least 1 unit away from y 5.3.
        for (int i = 0; i < 50 && System.Math.Abs(GameLoop.pickup.transform.position.y - 5.3f) < 1; i++) game.Run("wait 0.1");
        Assert.True(System.Math.Abs(GameLoop.pickup.transform.position.y - 5.3f) >= 1, "the pickup bobs again");
    }

    [Fact]
    public void ItemsRideTheRoadScoreWhenTouchedAndAreLaidAgainEachLoop()
    {
        using Game game = new Game("Racing");
        game.Run("wait 2.1");
        GameObject kettle = GameObject.Find("Kettle(Clone)"), wrench = GameObject.Find("Wrench(Clone)");
        Assert.Equal("Road", wrench.transform.parent.name);
        float x = wrench.transform.position.x;
        kettle.transform.position = GameLoop.roadster.transform.position;
        game.Run("wait 0.1");
        // Unity's bool conversion on a GameObject is false once the object is destroyed, so this
        // checks that the touched kettle is gone.
        Assert.False(kettle);
        Assert.Equal(100, GameLoop.score);

        // At y 400 the roadster can't touch the remaining items while the road moves.
        GameLoop.roadster.transform.position = new Vector3(107, 400, 0);
        game.Run("wait 1");
        // Items on the road are expected to move 110 units in +x per second, checked to whole
        // units.
        Assert.Equal(x + 110, wrench.transform.position.x, 0);
        game.Run("wait 12");
        Assert.False(wrench);
        Assert.True(GameObject.Find("Wrench(Clone)"));
        Assert.True(GameObject.Find("Kettle(Clone)"));
    }

    [Fact]
    public void LevelTwoBeginsAfterAbout121SecondsOfPlay()
    {
        using Game game = new Game("Racing");
        DriveOutOfReach(game);
        // Including the helper's 10 s, this is 121 s of play; level 1 still holds until 3.5 s
        // later.
        game.Run("wait 111");
        Assert.Equal(1, GameLoop.level);
        game.Run("wait 3.5");
        Assert.Equal(2, GameLoop.level);
        Assert.Equal("PLAY", GameLoop.gameState);
        Assert.Equal("Level:\n2", game.Text("LevelText"));
    }

    [Fact]
    public void LosingTheLastLifeEndsTheGameAndOkStartsOver()
    {
        using Game game = new Game("Racing");
        // Three hits use up all three starting lives.
        for (int i = 0; i < 3; i++) MelonHitsRoadster(game);
        game.Run("wait 2");
        Assert.Equal("GAMEOVER", GameLoop.gameState);
        Assert.Equal("0", game.Text("LivesText"));
        Assert.Equal("Game Over\nPlease try again", game.Text("YouHaveFailed"));
        Assert.Equal("Menu 0 0", game.Line("Menu"));
        Assert.StartsWith("Roadster 250 ", game.Line("Roadster"));

        game.Run("tap OK", "wait 3");
        Assert.Equal("PLAY", GameLoop.gameState);
        Assert.Equal("3", game.Text("LivesText"));
        Assert.Equal(1, GameLoop.level);
        Assert.Null(game.Line("YouHaveFailed"));
        // After OK, the menu's second coordinate moves from 0 to -200.
        Assert.Equal("Menu 0 -200", game.Line("Menu"));

        for (int i = 0; i < 3; i++) MelonHitsRoadster(game);
        game.Run("wait 2", "tap MenuButton", "wait 0.1");
        Assert.Equal("Title", game.Scene);
    }
}
