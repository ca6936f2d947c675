/*
 * Drives the menu through Play's text commands and checks the printed screens: the splash and logo
 * timing into Home, the stored high score and keys on Home, mute kept across restarts, the
 * one-time Facebook key reward, and the menu baby's stored outfit. Tests that need given stored
 * values clear PlayerPrefs and set them before calling restart, because restart keeps the store
 * while start empties it.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void splashAndLogoLeadHome()
    {
        string output = Play.start("wait 3");
        Assert.Contains("== Logo", output);
        Assert.DoesNotContain("== Home", output);
        // After 6.1 seconds in all, Home is the last screen, so the switch falls between 3 and 6.1
        // seconds; the other tests wait 6.5 to be sure of reaching Home.
        output = Play.run("wait 3.1");
        Assert.StartsWith("== Home", Play.last(output));
    }

    [Fact]
    public void homeShowsHighScoreAndKeys()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("highscore", 7);
        PlayerPrefs.SetInt("babykeys", 3);
        string output = Play.last(Play.restart("wait 6.5"));
        // The doubled backslash matches a literal backslash and n in the printed label, not a line
        // break.
        Assert.Contains("HighScore: Highscore\\n 7", output);
        Assert.Contains("Keys: 3", output);
    }

    [Fact]
    public void muteIsStoredAndShownAgain()
    {
        string output = Play.start("wait 6.5", "tap Options");
        Assert.Contains("Mute [off], Close", output);
        // Once Close is tapped, the last screen no longer lists Close, so the options panel has
        // closed.
        Assert.DoesNotContain("Close", Play.last(Play.run("tap Mute", "tap Close")));
        Assert.Equal(1, PlayerPrefs.GetInt("mute"));
        Assert.Equal(0, AudioListener.volume);
        // restart keeps the store, so the stored mute comes back as on.
        Assert.Contains("Mute [on]", Play.last(Play.restart("wait 6.5", "tap Options")));
        // While muted, the click prints no sound line, yet a vertical velocity of 10 shows it
        // still made the baby jump.
        Assert.DoesNotContain("sound:", Play.run("tap Close", "tap Play", "tap Play", "click"));
        Assert.Equal(10, Player.player.rb.velocity.y);
    }

    [Fact]
    public void facebookRewardsOnce()
    {
        string output = Play.start("wait 6.5", "tap Facebook");
        Assert.Contains("open: https://www.facebook.com/", output);
        Assert.Contains("Keys: 10", Play.last(output));
        Assert.DoesNotContain("Facebook", Play.last(output));
        // The reward was stored by the first run, so after restart the Facebook button is gone,
        // Share still opens its link, and keys stay at 10.
        output = Play.restart("wait 6.5", "tap Facebook", "tap Share");
        Assert.Contains("no Facebook to tap here", output);
        Assert.Contains("open: http://www.facebook.com/sharer.php", output);
        Assert.Equal(10, PlayerPrefs.GetInt("babykeys"));
    }

    [Fact]
    public void menuBabyWearsTheStoredChoice()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("CurrentHat", 2);
        PlayerPrefs.SetInt("SelectedColor", 3);
        PlayerPrefs.SetInt("CurrentSunglasses", 1);
        PlayerPrefs.SetInt("SelectedSunglassColor", 5);
        // Each stored index is expected to show as the named hat, sunglasses and colors.
        string output = Play.last(Play.restart("wait 6.5"));
        Assert.Contains("Baby Hat: Top Hat green", output);
        Assert.Contains("Baby Sunglasses: Round Shades red", output);
    }
}
