/*
 * Plays through the phases in order and checks each one's transition effect, pause screen and
 * movement mode, then checks that finishing a phase gives back a life and that Retry after a loss
 * replays the phase that was lost. "key n" is the input used to end the current phase, followed by
 * waits for the transition to finish. The helper inPlay finds spawned copies by the "(Clone)"
 * suffix Unity adds on Instantiate. The helper phase finds a scene object by its exact name.
 */
using UnityEngine;
using Xunit;

public class PhaseTests
{
    static bool inPlay(string name)
    {
        return Engine.objects.Exists(obj => obj.name == name + "(Clone)");
    }

    static GameObject phase(string name)
    {
        return Engine.objects.Find(obj => obj.name == name);
    }

    [Fact]
    public void eachPhaseEndsIntoTheNextWithItsOwnMovement()
    {
        // Two Play taps reach the first phase; 3.95 seconds after ending it the explosion is
        // present, and one more second lands on the Outside pause.
        Play.start("wait 6.5", "tap Play", "tap Play", "key n", "wait 3.95");
        Assert.True(inPlay("Explosion"));
        string output = Play.run("wait 1");
        Assert.Contains("Paused: Outside", Play.last(output));
        Assert.True(Player.player.jumping);

        Play.run("tap Play");
        // Polls in 0.1 second steps until either a Frog or a Thrower has spawned.
        while (!inPlay("Frog") && !inPlay("Thrower"))
        {
            Play.run("wait 0.1");
        }
        output = Play.run("key n", "wait 4");
        Assert.True(inPlay("Splash"));
        Assert.Contains("Paused: Pool", Play.last(output));
        // Paused in the pool, the player is at x -5, y 0, swimming, with the bottom collider off.
        Assert.Contains("player (-5.00, 0.00)", Play.last(output));
        Assert.True(Player.player.swimming);
        Assert.False(Game.game.botCollider.activeSelf);

        output = Play.run("tap Play", "wait 1");
        // Within a second of unpausing, the player is at y -3 and has lost health.
        Assert.Contains("player (-5.00, -3.00)", Play.last(output));
        Assert.True(Player.player.health < 100);
        Assert.True(inPlay("Bubble"));
        Assert.Contains("sound: swim", Play.run("click"));
        output = Play.run("key n", "wait 3");
        // Ending the pool phase shows the grill scene with the fire head on and a scream; two
        // seconds later the Sky pause appears.
        Assert.True(phase("GrillScene").activeInHierarchy);
        Assert.True(Player.player.fireHead.activeSelf);
        Assert.Contains("sound: scream", output);
        output = Play.run("wait 2");
        Assert.Contains("Paused: Sky", Play.last(output));
        Assert.True(Player.player.flying);

        Play.run("tap Play");
        Assert.Contains("sound: fly", Play.run("hold 0.5"));
        Assert.True(Player.player.transform.position.y > 1);
        Assert.True(Engine.objects.Exists(obj => obj.tag == "obstacleBorder"));
        // Leaving Sky recolors the hat away from white, then Graveyard turns on ghost mode and the
        // top collider.
        output = Play.run("key n", "wait 3.1");
        Assert.NotEqual(Color.white, Player.player.hat.color);
        Assert.Contains("Paused: Graveyard", Play.last(output));
        Assert.True(Player.player.ghost);
        Assert.True(Game.game.topCollider.activeSelf);

        Play.run("tap Play", "wait 1");
        // Compared to two decimals; a click flips the player from y -3 to y 3 within a second.
        Assert.Equal(-3, Player.player.transform.position.y, 2);
        Assert.Contains("sound: gravity shift", Play.run("click", "wait 1"));
        Assert.Equal(3, Player.player.transform.position.y, 2);
    }

    [Fact]
    public void aFinishedPhaseGivesALifeBackAndALossReplaysThePhase()
    {
        // Eight seconds without input end with 2 lives.
        Play.start("wait 6.5", "tap Play", "tap Play", "wait 8");
        Assert.Equal(2, Game.game.lives);
        Play.run("tap Retry", "wait 0.1");
        Assert.True(phase("Kitchen").activeSelf);
        Assert.False(phase("Graveyard").activeSelf);
        // Retry must leave time running at normal speed.
        Assert.Equal(1, Time.timeScale);
        string output = Play.run("key n", "wait 5");
        // Finishing the Kitchen phase raises the count to 3, which the screen shows as Life3.
        Assert.Equal(3, Game.game.lives);
        Assert.Contains("Life3", Play.last(output));
        Play.run("tap Play");
        // Waits at most 60 half-second steps, 30 seconds, for the lose screen.
        for (int i = 0; i < 60 && !Game.game.loseScreen.activeSelf; i++)
        {
            Play.run("wait 0.5");
        }
        Play.run("tap Retry", "wait 0.1");
        // The loss came in Outside, so Retry reopens Outside and leaves Kitchen off.
        Assert.True(phase("Outside").activeSelf);
        Assert.False(phase("Kitchen").activeSelf);
    }
}
