/*
 * Drives the CoconutCatch scene through the Game host and checks the falling coconuts, bananas and
 * rocks, the cat's movement, the counters, lives, levels and the boats and seagull in the
 * background, through DCGameLoop statics and show lines. Falling finds the object dropping now,
 * and Land predicts where it reaches the ground from two samples and puts the cat there or away
 * from it. Next and LoseCounters repeat those two to reach a wanted case: catching a coconut or
 * banana, or letting a rock fall, scores, the opposite costs a counter, and losing every counter
 * costs a life.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CoconutCatchTests
{
    static GameObject Cat => GameObject.Find("Cat");

    /// <summary>The object falling now, waiting for the monkey to drop one.</summary>
    static GameObject Falling(Game game)
    {
        // Polls every 0.1 seconds for up to five seconds; when nothing drops, null is returned and
        // the caller fails on the null.
        for (int i = 0; i < 50; i++)
        {
            // Takes the first of the three names that finds an object, relying on the object's
            // bool conversion.
            GameObject fruit = new[] { "Coconut", "Banana", "Rock" }.Select(GameObject.Find).FirstOrDefault(o => o);
            if (fruit) return fruit;
            game.Run("wait 0.1");
        }
        return null;
    }

    /// <summary>Puts the cat where the falling object lands, or far from it, and waits till it is gone.</summary>
    static void Land(Game game, GameObject fruit, bool caught)
    {
        // Two positions 0.1 seconds apart give the slope of the fall, which is carried on to y
        // -90, where a dropped object comes to rest. Example: from (0, 0) to (2, -10), x = 2 + (2
        // / -10) × (-90 + 10) = 2 + 16 = 18.
        Vector3 a = fruit.transform.position;
        game.Run("wait 0.1");
        Vector3 b = fruit.transform.position;
        float x = b.x + (b.x - a.x) / (b.y - a.y) * (-90 - b.y);
        // For a miss the cat goes to the bound away from the landing point: -120 when the landing
        // x is right of -20, otherwise 80.
        Cat.transform.position = new Vector3(caught ? x : x > -20 ? -120 : 80, -80, -4);
        // Waits at most 150 steps for the object to be deactivated, whether caught or landed.
        for (int i = 0; i < 150 && fruit.active; i++) game.Run("wait 0.034");
    }

    /// <summary>Catches coconuts and bananas and lets rocks fall, which costs nothing, until the named one drops.</summary>
    static GameObject Next(Game game, string name)
    {
        // Loops until the named object drops; each other object is played the scoring way so no
        // counter is spent. A null from Falling makes it throw.
        for (GameObject fruit = Falling(game); ; fruit = Falling(game))
        {
            if (fruit.name == name) return fruit;
            Land(game, fruit, fruit.name != "Rock");
        }
    }

    [Fact]
    public void TheMonkeyDropsOneSpinningObjectAtATime()
    {
        using Game game = new Game("CoconutCatch");
        // This scene starts in PLAY at once, with no reset phase.
        Assert.Equal("Level:\n1", game.Text("LevelText"));
        Assert.Equal("PLAY", DCGameLoop.gameState);
        GameObject fruit = Falling(game);
        // The monkey plays its Drop animation, and only one of the three objects is shown at a
        // time.
        Assert.Equal("Drop", ((PackedSprite)GameObject.Find("Monkey").GetComponent(typeof(PackedSprite))).playing);
        Assert.Single(new[] { "Coconut", "Banana", "Rock" }, name => game.Line(name) != null);
        // Over half a second the object turns further about z and falls.
        float turned = fruit.transform.localEulerAngles.z;
        Vector3 at = fruit.transform.position;
        game.Run("wait 0.5");
        Assert.True(fruit.transform.localEulerAngles.z > turned);
        Assert.True(fruit.transform.position.y < at.y);
        // With the cat out of the way at x 200, the object comes to rest at y -90, with an x
        // somewhere from -120 to 139.
        Cat.transform.position = new Vector3(200, -80, -4);
        for (int i = 0; i < 90 && fruit.active; i++) game.Run("wait 0.034");
        Assert.Equal(-90, fruit.transform.position.y);
        Assert.InRange(fruit.transform.position.x, -120, 139);
    }

    [Fact]
    public void TiltOrKeysMoveTheCatWithinItsBounds()
    {
        using Game game = new Game("CoconutCatch");
        // The cat starts at x -20; a tilt of 0.5 moves it 45 units left in half a second and swaps
        // the CatBack sprite for CatLeft.
        game.Run("tilt 0.5", "wait 0.5");
        Assert.Equal(-20 - 45, Cat.transform.position.x, 0);
        Assert.NotNull(game.Line("CatLeft"));
        Assert.Null(game.Line("CatBack"));
        // Further movement stops at the bounds, -120 on the left and 80 on the right.
        game.Run("wait 2");
        Assert.Equal(-120, Cat.transform.position.x);
        game.Run("tilt -0.5", "wait 5");
        Assert.Equal(80, Cat.transform.position.x);
        // Each arrow key moves the cat 100 units per second: key left for one second takes it from
        // 80 to -20, key right for half a second adds 50, to 30.
        game.Run("tilt 0", "key left", "wait 1");
        Assert.Equal(-20, Cat.transform.position.x, 0);
        game.Run("key right", "wait 0.5");
        Assert.Equal(30, Cat.transform.position.x, 0);
        // A key command without a key releases the keys, and the cat shows its back again.
        game.Run("key", "wait 0.1");
        Assert.NotNull(game.Line("CatBack"));
        Assert.Null(game.Line("CatLeft"));
    }

    /// <summary>
    /// Each row names the object, whether the cat catches it, the points it gains and how many of
    /// the three counters remain afterwards.
    /// </summary>
    [Theory]
    [InlineData("Coconut", true, 100, 3)]
    [InlineData("Coconut", false, 0, 2)]
    [InlineData("Banana", true, 100, 3)]
    [InlineData("Banana", false, 0, 2)]
    [InlineData("Rock", true, 0, 2)]
    [InlineData("Rock", false, 100, 3)]
    public void CatchingOrMissingEachObjectScoresOrCostsACounter(string name, bool caught, int points, int counters)
    {
        using Game game = new Game("CoconutCatch");
        GameObject fruit = Next(game, name);
        int score = DCGameLoop.score;
        Land(game, fruit, caught);
        game.Run("wait 0.1");
        Assert.Equal(score + points, DCGameLoop.score);
        Assert.Equal(counters, DCGameLoop.numCoconutCounter);
        // CoconutCounter3 is shown only while three counters remain; CoconutCounter2 is still
        // shown after one loss.
        Assert.Equal(counters == 3, game.Line("CoconutCounter3") != null);
        Assert.NotNull(game.Line("CoconutCounter2"));
    }

    [Fact]
    public void ACaughtObjectShownAgainInsideTheCatIsCaughtAgain()
    {
        using Game game = new Game("CoconutCatch");
        GameObject coconut = Next(game, "Coconut");
        int score = DCGameLoop.score;
        Land(game, coconut, true);
        // Showing the caught coconut again with isCoconutFly set lets it be caught a second time
        // inside the cat: 200 points over the two catches and no counter lost.
        coconut.active = DCDrop.isCoconutFly = true;
        game.Run("wait 0.034");
        Assert.False(coconut.active);
        Assert.Equal(score + 200, DCGameLoop.score);
        Assert.Equal(3, DCGameLoop.numCoconutCounter);
    }

    /// <summary>Misses coconuts and bananas, and catches rocks, until the counters run out.</summary>
    static void LoseCounters(Game game)
    {
        // Plays the losing way until the counters reach zero or the game leaves PLAY.
        while (DCGameLoop.numCoconutCounter > 0 && DCGameLoop.gameState == "PLAY")
        {
            GameObject fruit = Falling(game);
            Land(game, fruit, fruit.name == "Rock");
        }
        game.Run("wait 0.1");
    }

    [Fact]
    public void RunningOutOfCountersCostsALifeAndTheLastLifeEndsTheGame()
    {
        using Game game = new Game("CoconutCatch", "Quiz2");
        // Running out of counters costs one life and refills the counters to three, and play goes
        // on.
        LoseCounters(game);
        Assert.Equal("2", game.Text("LivesText"));
        Assert.Equal(3, DCGameLoop.numCoconutCounter);
        Assert.NotNull(game.Line("CoconutCounter3"));
        Assert.Equal("PLAY", DCGameLoop.gameState);

        DCGameLoop.lives = 1;
        LoseCounters(game);
        game.Run("wait 1");
        Assert.Equal("GAMEOVER", DCGameLoop.gameState);
        Assert.Equal("0", game.Text("LivesText"));
        Assert.Equal("Game Over\nPlease try again", game.Text("GameOverText"));
        Assert.Equal("Menuboard 0 0", game.Line("Menuboard"));

        game.Run("tap OK", "wait 1");
        Assert.Equal("PLAY", DCGameLoop.gameState);
        Assert.Equal("3", game.Text("LivesText"));
        Assert.Equal("000000", game.Text("ScoreText"));
        Assert.Equal(1, DCGameLoop.level);
        Assert.Equal("Menuboard 0 -200", game.Line("Menuboard"));
        Assert.Null(game.Line("GameOverText"));

        // Score is set to 500 before the last loss; leaving through the menu and starting again
        // shows 000000, so the score does not carry over.
        DCGameLoop.lives = 1;
        DCGameLoop.score = 500;
        LoseCounters(game);
        game.Run("wait 1", "tap MenuButton", "wait 0.1");
        Assert.Equal("Title", game.Scene);
        game.Run("tap CoconutButton", "tap Play", "wait 0.1");
        Assert.Equal("000000", game.Text("ScoreText"));
    }

    [Fact]
    public void LevelTwoAfterAbout121SecondsDropsFaster()
    {
        using Game game = new Game("CoconutCatch");
        // Plays the scoring way until game time passes 124 seconds, after the level change at
        // about 121 seconds, with no life lost.
        while (Time.time < 124)
        {
            GameObject fruit = Falling(game);
            Land(game, fruit, fruit.name != "Rock");
        }
        Assert.Equal(3, DCGameLoop.lives);
        Assert.Equal("Level:\n2", game.Text("LevelText"));
        GameObject next = Falling(game);
        Vector3 a = next.transform.position;
        game.Run("wait 0.1");
        // On level two the object falls 115 units per second, measured over 0.1 seconds and
        // compared to zero decimal places.
        Assert.Equal(65 + 2 * 25, Vector3.Distance(a, next.transform.position) / 0.1f, 0);
    }

    [Fact]
    public void TheSailboatsAndTheSeagullCrossAgainAndAgain()
    {
        using Game game = new Game("CoconutCatch");
        string[] names = { "SailboatBig", "SailboatSmall", "Seagull" };
        float[] last = names.Select(n => GameObject.Find(n).transform.position.x).ToArray();
        // The big boat moves left and the small boat and seagull move right; a step against that
        // direction means the object has jumped back to its start for a new crossing. Over 290
        // seconds this counts 2, 1 and 9 crossings.
        int[] ways = { -1, 1, 1 }, crossings = new int[3];
        for (int second = 0; second < 290; second++)
        {
            game.Run("wait 1");
            for (int i = 0; i < 3; i++)
            {
                float x = GameObject.Find(names[i]).transform.position.x;
                if ((x - last[i]) * ways[i] < 0) crossings[i]++;
                last[i] = x;
            }
        }
        Assert.Equal(new[] { 2, 1, 9 }, crossings);
    }
}
