/*
 * Drives the BeeInvasion scene through the Game host with wait, tap and tilt commands, and checks
 * the swarm, the queen, stings, smoke, lives, score and levels through static BeeGameLoop fields,
 * object positions and the host's show lines. The helpers share one pattern: they run short waits
 * in a loop capped at 200 steps until a condition holds, so a condition that is never reached ends
 * the loop and the next assertion fails instead of the test hanging. Play waits for PLAY and only
 * then sets lives, so tests that must survive hits pass 99. The game state is static, and the
 * tests run one at a time under the assembly-wide setting in tests/Game.cs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BeeInvasionTests
{
    /// <summary>
    /// Looked up by name on each access, so it finds whatever object is named Cat in the scene at
    /// that moment.
    /// </summary>
    static GameObject Cat => GameObject.Find("Cat");

    /// <summary>Runs frame by frame until the swarm is in place and play begins.</summary>
    static Game Play(int lives = 3)
    {
        // A freshly loaded scene is still in LEVELRESETED while the bees fly in, so play is waited
        // for before lives are changed.
        Game game = new Game("BeeInvasion");
        for (int i = 0; i < 200 && BeeGameLoop.gameState != "PLAY"; i++) game.Run("wait 0.034");
        // Set after PLAY is reached; a test that needs to lose quickly keeps the default of three.
        BeeGameLoop.lives = lives;
        return game;
    }

    /// <summary>Puffs a smoke with a touch (again where a falling sting took it) and puts it just below the target.</summary>
    static void Smoke(Game game, GameObject target)
    {
        // A tap may not produce a smoke at once, for instance right after a falling sting took the
        // last one, so up to five taps are tried. If none appears, Find returns null and the next
        // line throws.
        for (int i = 0; i < 5 && !GameObject.Find("Smoke(Clone)"); i++) game.Run("tap Cat");
        // The smoke is placed 8 units under the target, so the 0.1 second wait that follows lets
        // it reach the target.
        GameObject.Find("Smoke(Clone)").transform.position = target.transform.position - new Vector3(0, 8, 0);
        game.Run("wait 0.1");
    }

    /// <summary>The sting falling now, once it is below the swarm.</summary>
    static GameObject NextSting(Game game)
    {
        // Waits for a sting that has fallen below y 0, which is under the bee rows at y 25 to 45
        // checked in the first test.
        for (int i = 0; i < 200 && !(GameObject.Find("Sting(Clone)") is GameObject s && s.transform.position.y < 0); i++) game.Run("wait 0.034");
        return GameObject.Find("Sting(Clone)");
    }

    /// <summary>
    /// Allows one unit of slack on x and on y; z is not compared.
    /// </summary>
    static void Near(Vector3 expected, string name)
    {
        Vector3 at = GameObject.Find(name).transform.position;
        Assert.InRange(at.x, expected.x - 1, expected.x + 1);
        Assert.InRange(at.y, expected.y - 1, expected.y + 1);
    }

    [Fact]
    public void ThirtyBeesFlyIntoThreeRowsAndPlayBegins()
    {
        using Game game = new Game("BeeInvasion");
        // Just after loading, the level reset has not finished: the state is LEVELRESETED, the
        // score reads 000000 and the queen already sits at (160, 55).
        Assert.Equal("Level:\n1", game.Text("LevelText"));
        Assert.Equal("Queen(Clone) 160 55", game.Line("Queen(Clone)"));
        Assert.Equal("LEVELRESETED", BeeGameLoop.gameState);
        Assert.Equal("000000", game.Text("ScoreText"));
        for (int i = 0; i < 200 && BeeGameLoop.gameState != "PLAY"; i++) game.Run("wait 0.034");
        Assert.Equal("PLAY", BeeGameLoop.gameState);
        Assert.Equal(30, BeeGameLoop.numBees);
        // Bees are named in row order, ten to a row and 15 units apart: Bee1 at x -100 and Bee10
        // at -100 + 9 × 15 = 35 on y 45; the second row starts 5 units further left on y 35; the
        // third row ends at Bee30, again at x 35, on y 25.
        Assert.Equal("Bee1 -100 45", game.Line("Bee1"));
        Assert.Equal("Bee10 35 45", game.Line("Bee10"));
        Assert.Equal("Bee11 -105 35", game.Line("Bee11"));
        Assert.Equal("Bee30 35 25", game.Line("Bee30"));
    }

    [Fact]
    public void BeesWeaveDownTheQueenSweepsAndOneStingFallsAtATime()
    {
        using Game game = Play(99);
        // Bee1 drifts 70 units right on its row in 7.1 seconds, while the queen moves left at 15
        // units per second: 7.1 × 15 = 106.5 units, compared to zero decimal places.
        Vector3 bee = GameObject.Find("Bee1").transform.position;
        float queen = GameObject.Find("Queen(Clone)").transform.position.x;
        game.Run("wait 7.1");
        Near(bee + new Vector3(70, 0, 0), "Bee1");
        Assert.Equal(queen - 7.1f * 15, GameObject.Find("Queen(Clone)").transform.position.x, 0);
        // A further 1.1 seconds steps the bee down 10 units, and 7 more seconds bring it back to
        // its starting x one row lower, so the swarm goes right, down, then left.
        game.Run("wait 1.1");
        Near(bee + new Vector3(70, -10, 0), "Bee1");
        game.Run("wait 7");
        Near(bee + new Vector3(0, -10, 0), "Bee1");

        // First waits for any sting already falling to go, then for a new one, so the position
        // read below is where that sting starts.
        for (int i = 0; i < 200 && GameObject.Find("Sting(Clone)"); i++) game.Run("wait 0.034");
        for (int i = 0; i < 200 && !GameObject.Find("Sting(Clone)"); i++) game.Run("wait 0.034");
        Vector3 sting = GameObject.Find("Sting(Clone)").transform.position;
        // The new sting starts within one unit of one of the 30 bees.
        Assert.Contains(Enumerable.Range(1, 30).Select(i => GameObject.Find("Bee" + i).transform.position), b => Vector3.Distance(b, sting) < 1);
        // Checked every 0.1 seconds for six seconds, the scene never holds more than one sting.
        for (int i = 0; i < 60; i++)
        {
            game.Run("wait 0.1");
            Assert.True(Engine.Objects.Count(o => o.name == "Sting(Clone)") <= 1);
        }
    }

    [Fact]
    public void TiltMovesTheWalkingCatAndATouchPuffsOneSmoke()
    {
        using Game game = Play(99);
        PackedSprite sprite = (PackedSprite)Cat.GetComponent(typeof(PackedSprite));
        // A tilt of 0.5 moves the cat left to x -45 within half a second and plays its Walk
        // animation.
        game.Run("tilt 0.5", "wait 0.5");
        Assert.Equal(-45, Cat.transform.position.x, 0);
        Assert.Equal("Walk", sprite.playing);
        // One more second leaves it at the left bound, -80; two seconds of the opposite tilt reach
        // the right bound, 80.
        game.Run("wait 1");
        Assert.Equal(-80, Cat.transform.position.x);
        game.Run("tilt -0.5", "wait 2");
        Assert.Equal(80, Cat.transform.position.x);
        // With no tilt the walk stops and playing reads null.
        game.Run("tilt 0", "wait 0.1");
        Assert.Null(sprite.playing);

        // Two taps in a row still leave exactly one smoke, otherwise Single throws; it starts at
        // the cat's x and rises.
        game.Run("tap Cat", "tap Cat");
        GameObject smoke = Engine.Objects.Single(o => o.name == "Smoke(Clone)");
        Assert.Equal(80, smoke.transform.position.x);
        float y = smoke.transform.position.y;
        game.Run("wait 0.1");
        Assert.True(smoke.transform.position.y > y);
    }

    [Fact]
    public void SmokeRemovesAHitBeeAndTheRestAreRenumbered()
    {
        using Game game = Play(99);
        // Held by reference, so that after the hit the same object can be seen carrying the name
        // Bee25.
        GameObject next = GameObject.Find("Bee26");
        Smoke(game, GameObject.Find("Bee25"));
        // One hit removes one bee and scores 100.
        Assert.Equal(29, BeeGameLoop.numBees);
        Assert.Equal(100, BeeGameLoop.score);
        Assert.Equal("Bee25", next.name);
        // The names stay contiguous: Bee1 to Bee29 all exist and Bee30 is gone, and the smoke is
        // used up by the hit.
        Assert.All(Enumerable.Range(1, 29), i => Assert.True(GameObject.Find("Bee" + i)));
        Assert.False(GameObject.Find("Bee30"));
        Assert.False(GameObject.Find("Smoke(Clone)"));
    }

    [Fact]
    public void SmokeRemovesAStingOrScoresOnTheQueen()
    {
        using Game game = Play(99);
        // A smoke that reaches a falling sting removes both of them.
        GameObject sting = NextSting(game);
        Smoke(game, sting);
        Assert.False(sting);
        Assert.False(GameObject.Find("Smoke(Clone)"));

        // Hitting the queen removes that instance, the score after both hits is 500, and a new
        // Queen(Clone) appears back at x 160.
        GameObject queen = GameObject.Find("Queen(Clone)");
        Smoke(game, queen);
        Assert.False(queen);
        Assert.Equal(500, BeeGameLoop.score);
        Assert.Equal(160, GameObject.Find("Queen(Clone)").transform.position.x, 0);
    }

    [Fact]
    public void StingsAndBeesCostLivesAndTheLastOneEndsTheGame()
    {
        using Game game = Play();
        // Putting the cat on a falling sting costs one of the three lives and removes the sting.
        GameObject sting = NextSting(game);
        Cat.transform.position = sting.transform.position;
        game.Run("wait 0.1");
        Assert.Equal("2", game.Text("LivesText"));
        Assert.False(sting);
        // A bee touching the cat, here placed 18 right of and 18 below Bee30, costs a life and
        // removes that bee, leaving 29, and play goes on.
        Cat.transform.position = GameObject.Find("Bee30").transform.position + new Vector3(18, -18, 0);
        game.Run("wait 0.1");
        Assert.Equal("1", game.Text("LivesText"));
        Assert.Equal(29, BeeGameLoop.numBees);
        Assert.Equal("PLAY", BeeGameLoop.gameState);

        // With one life left, touching Bee1 from the upper left ends the game within the 1.2
        // second wait.
        Cat.transform.position = GameObject.Find("Bee1").transform.position + new Vector3(-18, 18, 0);
        game.Run("wait 1.2");
        Assert.Equal("0", game.Text("LivesText"));
        Assert.Equal("GAMEOVER", BeeGameLoop.gameState);
        // No numbered bee and no queen remain once the game is over; an object named just Bee does
        // not count.
        Assert.DoesNotContain(Engine.Objects, o => o.name.StartsWith("Bee") && o.name != "Bee" || o.name == "Queen(Clone)");
        Assert.Equal("Game Over\nPlease try again", game.Text("GameOverText"));
        Assert.Equal("Menuboard 0 0", game.Line("Menuboard"));

        // OK starts over with three lives, score 0, level 1 and a full swarm, and moves the board
        // back down to y -200.
        game.Run("tap OK", "wait 1");
        Assert.Equal("3", game.Text("LivesText"));
        Assert.Equal(0, BeeGameLoop.score);
        Assert.Equal(1, BeeGameLoop.level);
        Assert.Equal(30, BeeGameLoop.numBees);
        Assert.Null(game.Line("GameOverText"));
        Assert.Equal("Menuboard 0 -200", game.Line("Menuboard"));

        // A second game over, this time left through MenuButton, which loads the Title scene.
        BeeGameLoop.lives = 1;
        for (int i = 0; i < 200 && BeeGameLoop.gameState != "PLAY"; i++) game.Run("wait 0.034");
        Cat.transform.position = GameObject.Find("Bee30").transform.position + new Vector3(18, -18, 0);
        game.Run("wait 1.2", "tap MenuButton", "wait 0.1");
        Assert.Equal("Title", game.Scene);
    }

    [Fact]
    public void ClearingTheSwarmStartsTheNextLevel()
    {
        using Game game = Play(99);
        // Bees are hit from Bee30 down, so the renumbering after each hit never renames a bee
        // still waiting to be hit.
        for (int i = 30; i > 0; i--) Smoke(game, GameObject.Find("Bee" + i));
        Assert.Equal(2, BeeGameLoop.level);
        Assert.Equal("Level:\n2", game.Text("LevelText"));
        Assert.Equal(30, BeeGameLoop.numBees);
        // On level two both speeds double: Bee1 covers the same 70 units in 3.6 seconds instead of
        // 7.1, and the queen moves 30 units per second, to 160 - 3.6 × 30 = 52.
        for (int i = 0; i < 200 && BeeGameLoop.gameState != "PLAY"; i++) game.Run("wait 0.034");
        GameObject queen = Engine.Objects.Single(o => o.name == "Queen(Clone)");
        Vector3 bee = GameObject.Find("Bee1").transform.position;
        game.Run("wait 3.6");
        Near(bee + new Vector3(70, 0, 0), "Bee1");
        Assert.Equal(160 - 3.6f * 30, queen.transform.position.x, 0);
    }
}
