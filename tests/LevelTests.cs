/*
 * Plays level scenes through the Play helper, which types host commands such as frames, clicks and
 * gui dumps and counts Engine.log lines by prefix. The tests check that balls light the block and
 * open the goal, that the completion screen leads to the grid, to the same level or to the next
 * one, and that fallen balls and spent effects are removed. Each test starts its own scene first,
 * and Play.Start also sets Controller.BLOOM back to true.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void BallsLightTheBlockFillTheGoalAndUnlockTheNextLevel()
    {
        Play.Level();
        // After 120 frames the block is lit and the goal is shown, and the activate sound has
        // logged exactly once rather than once per ball.
        Play.Run("frames 120");
        Assert.True(Play.Get<Block>("Block").isLit());
        Assert.True(Play.Get<SpriteRenderer>("GoalBlue").enabled);
        Assert.Equal(1, Play.Count("GoalBlue plays activate"));

        // The gui dump numbers its widgets, and click commands use those numbers: after completion
        // 0 is the label, 1 Again, 2 Menu and 3 Next.
        Assert.Contains("0: label Complete\n1: button Again\n2: button Menu\n3: button Next\n", Play.Run("frames 400", "gui"));
        Assert.True(Play.Get<Goal>("GoalBlue").done);
        Assert.Equal(1, Play.Count("GoalBlue plays complete"));
        // Menu (2) and then Play (0) open the level grid, where level 2 is enabled now that level
        // 1 is done, while level 3 stays disabled.
        Assert.Contains("1: button 2\n2: button 3 (disabled)", Play.Run("click 2", "frames 1", "click 0", "frames 1", "gui"));
    }

    [Fact]
    public void CompleteLoadsThisLevelOrTheNext()
    {
        Play.Start("Level3");
        Play.Run("frames 500", "click 1", "frames 1");
        // Again (1) reloads Level3 itself, so the level has to be completed a second time before
        // Next (3) loads Level4.
        Assert.Equal("Level3", Application.loadedLevelName);
        Play.Run("frames 500", "click 3", "frames 1");
        Assert.Equal("Level4", Application.loadedLevelName);
    }

    [Fact]
    public void BallsOfAnotherColourLightNothing()
    {
        Play.Start("Level1");
        // With the spawner's source tagged BallRed, the balls still hit the block and log a knock,
        // but the block stays unlit and white and the goal never activates.
        Play.Get<Spawner>("Spawner").source.gameObject.tag = "BallRed";
        Play.Run("frames 200");
        Assert.True(Play.Count("Block plays knock") > 0);
        Assert.False(Play.Get<Block>("Block").isLit());
        Assert.Equal(new Color(1f, 1f, 1f, 1f), Play.Get<SpriteRenderer>("Block").color);
        Assert.Equal(0, Play.Count("GoalBlue plays activate"));
    }

    [Fact]
    public void AFadedBlockClosesTheGoalAndAClosedGoalIgnoresBalls()
    {
        Play.Start("Level1");
        Spawner spawner = Play.Get<Spawner>("Spawner");
        Play.Run("frames 80");
        Assert.Equal(1, Play.Count("GoalBlue plays activate"));
        // With the spawner off, within 200 frames the goal logs one deactivate and hides its
        // sprite.
        spawner.enabled = false;
        Play.Run("frames 200");
        Assert.Equal(1, Play.Count("GoalBlue plays deactivate"));
        Assert.False(Play.Get<SpriteRenderer>("GoalBlue").enabled);

        spawner.enabled = true;
        // With the block moved to (5, 1), the closed goal must log no new ballHit beyond the count
        // taken here and must stay not done, while a Death effect appears.
        Play.Get<Block>("Block").transform.position = new Vector3(5f, 1f, 0f);
        int hits = Play.Count("GoalBlue plays ballHit");
        Play.Run("frames 200");
        Assert.NotNull(GameObject.Find("Death(Clone)"));
        Assert.Equal(hits, Play.Count("GoalBlue plays ballHit"));
        Assert.False(Play.Get<Goal>("GoalBlue").done);
    }

    [Fact]
    public void FallenBallsAndSpentEffectsAreRemoved()
    {
        Play.Start("Level1");
        Play.Run("frames 80");
        Ball ball = Object.FindObjectOfType<Ball>();
        // A still ball set just above y = -50 survives one frame and is gone within ten.
        ball.transform.position = new Vector3(20f, -49.95f, 0f);
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        Play.Run("frames 1");
        // Unity's overloaded bool and == null treat a destroyed object as missing, so these checks
        // see the destruction even though the C# reference remains.
        Assert.True(ball);
        Play.Run("frames 10");
        Assert.True(ball == null);

        GameObject bounce = GameObject.Find("Bounce(Clone)");
        // A Bounce effect draws on the Effects sorting layer at order 2 and is destroyed within 30
        // more frames.
        Assert.Equal(2, bounce.GetComponent<Renderer>().sortingOrder);
        Assert.Equal("Effects", bounce.GetComponent<Renderer>().sortingLayerName);
        Play.Run("frames 30");
        Assert.True(bounce == null);
    }
}
