/*
 * Checks single rules on their own. Each test sets state directly on Player or a Collectable, runs
 * frames through Line, and reads the result back from fields rather than the status text, so every
 * rule is pinned by frame counts.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on: coyote time, the oil rule, regrowth and death.</summary>
public class RuleTests : GameTest
{
    [Theory]
    [InlineData(1, true)]
    [InlineData(12, false)]
    public void CoyoteTimeLetsAJumpStartJustAfterLeavingTheGround(int framesLate, bool jumps)
    {
        Play();
        Stand(49.6f, 0);
        while (Controller.States.isGrounded) Line("D");
        Line("D x" + framesLate);
        Line("D Space");
        Assert.Equal(jumps, Controller.rb.velocity.y > 0);
    }

    [Fact]
    public void OilIsTakenOnlyByATorchThatStillHasFuel()
    {
        Play();
        var oil = GameObject.Find("Oils").transform.GetChild(0).GetComponent<Collectable>();
        Stand(oil.transform.position.x, 15);
        Line("E");
        Assert.Equal(0f, Player.torch);
        // With an empty torch, E leaves the oil collectable.
        Assert.True(oil.isCollectable);
        Player.torch = 10;
        Line("");
        Line("E");
        // With fuel at 10, the oil adds 20.
        Assert.Equal(30f, Player.torch, 0);
        Assert.False(oil.isCollectable);
    }

    [Fact]
    public void ItemsGrowBackOnlyWhilePlayingAndFlintNever()
    {
        Play();
        var root = GameObject.Find("Roots").transform.GetChild(0).GetComponent<Collectable>();
        Stand(root.transform.position.x, 3);
        Line("E");
        Assert.False(root.trigger.activeSelf);
        Line("Escape");
        Line(" x600");
        // The 600 paused frames must count for nothing toward regrowth.
        Line("Escape");
        Line(" x490");
        Assert.False(root.isCollectable);
        Line(" x20");
        // Regrowth finishes between 490 and 510 frames of play, and the trigger comes back with
        // it.
        Assert.True(root.isCollectable);
        Assert.True(root.trigger.activeSelf);

        var flint = GameObject.Find("Flints").transform.GetChild(0).GetComponent<Collectable>();
        Stand(flint.transform.position.x, 19);
        Line("E");
        Line(" x600");
        // Flint is still gone after 600 frames.
        Assert.False(flint.isCollectable);

        // A harvest that takes longer than the bush's own regrowth is not cut short.
        Play();
        Line("cheats");
        var bush = Find<Collectable>("bush0");
        bush._regrowthHarvestTime = 2 * bush._regrowthTime;
        Stand(-1, 11);
        Line("F");
        Line("");
        Line("F");
        // At 60 frames a second this waits exactly _regrowthTime, which is half of the harvest
        // time set above.
        Line(" x" + (int)(60 * bush._regrowthTime));
        Assert.False(bush.isCollectable);
    }

    [Theory]
    [InlineData("cold", true)]
    [InlineData("hunger", true)]
    [InlineData("spikes", false)]
    [InlineData("marked spikes", true)]
    public void DeathRules(string cause, bool dies)
    {
        Play();
        switch (cause)
        {
            case "cold": Player.warm = 0.01f; break;
            case "hunger": Player.hunger = 0.01f; break;
            case "marked spikes": Player.dieOnLand = true; Stand(27, -3.7f, 5, 1); break;
            // Landing from 5 high on the spikes at (27, -3.7) kills only when dieOnLand was
            // already set.
            case "spikes": Stand(27, -3.7f, 5, 1); break;
        }
        Line(" x80");
        Assert.Equal(dies ? GameStates.ended : GameStates.playing, Stats.gameState);
        // The endPanel exists exactly when the run has ended.
        Assert.Equal(dies, GameObject.Find("endPanel") != null);
    }
}
