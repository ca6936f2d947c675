/*
 * Drives the game through the Play class with scripted steps (waits, taps, clicks and keys) and
 * checks the printed output along with the state left in Game, Player, Time and PlayerPrefs. Every
 * test begins with main, which runs "wait 6.5" and then "tap Play", and every test later taps Play
 * again to begin a run. The helpers act between steps: find looks an object up by name, jumpOver
 * times a click against the next obstacle, and touch drops a prefab copy onto the player. Objects
 * are read straight from Engine.objects, so each check sees what the last step left.
 */
using UnityEngine;
using Xunit;

public class MainTests
{
    static string main()
    {
        return Play.start("wait 6.5", "tap Play");
    }

    /// <summary>
    /// Gives the first object in Engine.objects with exactly that name, or null when none matches.
    /// </summary>
    static GameObject find(string name)
    {
        return Engine.objects.Find(obj => obj.name == name);
    }

    // Clicks when the next obstacle is far enough ahead for the jump to clear it.
    static string jumpOver()
    {
        GameObject obstacle = null;
        while (obstacle == null)
        {
            Play.run("wait 0.02");
            // Only clones count, so the obstacle prefab itself is never picked, and only one still
            // right of x = -4, so an obstacle already past the player is skipped.
            obstacle = Engine.objects.Find(obj => obj.tag == "obstacle" && obj.name.EndsWith("(Clone)") && obj.transform.position.x > -4);
        }
        float x = obstacle.transform.position.x;
        Play.run("wait 0.02");
        // Speed is how far the obstacle moved over one 0.02 wait, times 60; a move of 0.1 gives 6.
        float speed = (x - obstacle.transform.position.x) * 60;
        // Waits until the obstacle is at most 0.2 × speed beyond x = -5, where the test below
        // expects the player to stand; at a speed of 6 the click comes once x ≤ -3.8.
        while (obstacle.transform.position.x + 5 > 0.2f * speed)
        {
            Play.run("wait 0.02");
        }
        return Play.run("click");
    }

    static void touch(GameObject prefab)
    {
        // Places a copy of the prefab on the player so that the two boxes overlap and the trigger
        // fires during the following wait.
        Object.Instantiate(prefab, Player.player.transform.position, Quaternion.identity);
        Play.run("wait 0.05");
    }

    [Fact]
    public void mainOpensPausedAndPStartsAndPauses()
    {
        Assert.Contains("Paused: Kitchen", Play.last(main()));
        Vector3 background = find("KitchenBackground").transform.position;
        Play.run("wait 1");
        Assert.Equal(background, find("KitchenBackground").transform.position);
        Assert.DoesNotContain("Paused", Play.last(Play.run("tap Play", "wait 1")));
        Assert.NotEqual(background, find("KitchenBackground").transform.position);
        Assert.Contains("Paused: Kitchen", Play.last(Play.run("key p")));
        Assert.True(Game.game.paused);
        Play.run("key p");
        Assert.False(Game.game.paused);
    }

    [Fact]
    public void jumpingOverAnObstacleScores()
    {
        main();
        Play.run("tap Play");
        Assert.Contains("sound: jump", jumpOver());
        Play.run("wait 0.2");
        Assert.True(Player.player.transform.position.y > -2.5f);
        string output = Play.last(Play.run("wait 3"));
        Assert.Contains("Score: 1", output);
        Assert.Contains("player (-5.00, -3.00)", output);
    }

    [Fact]
    public void pickupsChangeHealthAndTheBarColour()
    {
        main();
        GameObject cookie = find("Kitchen").GetComponent<Kitchen>().pickups[0];
        Play.run("tap Play");
        touch(cookie);
        Assert.Equal(75, Player.player.health);
        Assert.Equal(Color.green, Game.game.healthBar.color);
        touch(cookie);
        Assert.Equal(Color.yellow, Game.game.healthBar.color);
        Assert.Equal(0.5f, Game.game.healthBar.fillAmount);
        touch(cookie);
        Assert.Equal(Color.red, Game.game.healthBar.color);
        // Changing the prefab's field reaches the next copy too, because Instantiate clones its
        // components field by field; the expected 100 shows that 25 + 100 is held at 100.
        cookie.GetComponent<PickUp>().healthChangeToPlayer = 100;
        touch(cookie);
        Assert.Equal(100, Player.player.health);
        Assert.Equal(Color.green, Game.game.healthBar.color);
        cookie.GetComponent<PickUp>().healthChangeToPlayer = -100;
        touch(cookie);
        Assert.True(Player.player.animating);
    }

    [Fact]
    public void touchingAKeyAddsOne()
    {
        main();
        // Stored values last between runs in a file, so the test sets the count it measures from.
        PlayerPrefs.SetInt("babykeys", 4);
        Play.run("tap Play");
        touch(Game.game.babyKey);
        Assert.Equal(5, PlayerPrefs.GetInt("babykeys"));
    }

    [Fact]
    public void losingShowsTheLosePanelAndRetryReplaysFromTheStartScore()
    {
        main();
        PlayerPrefs.SetInt("highscore", 5);
        Play.run("tap Play");
        jumpOver();
        string output = Play.last(Play.run("wait 8"));
        Assert.Contains("LoseScore: Score: 1\\n\\nHigh Score: 5", output);
        Assert.Contains("LivesLeft: Lives Left: 2", output);
        Assert.DoesNotContain("Life3", output);
        Assert.Contains("Score: 0", Play.last(Play.run("tap Retry")));
        Assert.Equal(5, PlayerPrefs.GetInt("highscore"));
        Assert.Equal(1, Time.timeScale);
        // Resetting the high score lets the next loss show whether a score of 1 is saved as the
        // new best.
        PlayerPrefs.SetInt("highscore", 0);
        jumpOver();
        Play.run("wait 8");
        Assert.Equal(1, PlayerPrefs.GetInt("highscore"));
    }

    [Fact]
    public void atNoLivesTheGameRestartsThroughTheHouseAd()
    {
        main();
        Play.run("tap Play", "wait 8", "tap Play", "wait 8", "tap Play");
        string output = Play.last(Play.run("wait 8"));
        Assert.Contains("Play: Restart Game", output);
        Assert.Contains("ad: shown", Play.run("tap Ad"));
        Assert.Contains("buttons: Get, Close", Play.last(Play.run("tap Play")));
        Assert.Contains("open: http://store.steampowered.com/", Play.run("tap Get"));
        output = Play.last(Play.run("tap Close"));
        Assert.Contains("Life3", output);
        Assert.Equal(3, Game.game.lives);
        PlayerPrefs.SetInt("BoughtShop", 1);
        Play.run("tap Play", "wait 8");
        Assert.StartsWith("== Home", Play.last(Play.run("tap Home")));
    }
}
