/*
 * Handles menu and lose-screen buttons across scenes: scene loading, the ad panels, a one-time
 * social reward and the mute option. Start sets up whichever UI fields the current scene has
 * assigned. Update applies the saved mute setting to the global audio volume every frame. The
 * level buttons hand control back to Game: with lives left they restart the current phase,
 * otherwise they reload the main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
    public Text highScore;
    public Text babyKeys;
    public GameObject WYDadHome;
    public GameObject WYDadLevel;
    public GameObject loseScreen;
    public GameObject fbCheck;
    public GameObject optionsMenu;
    public Toggle toggle;
	// Use this for initialization
	void Start () {
        // Each field is optional per scene; unassigned references test false, so their setup is
        // skipped.
        if(WYDadHome && WYDadLevel)
        {
            WYDadHome.SetActive(false);
            WYDadLevel.SetActive(false);
        }
        if(highScore)
        {
            highScore.text = "Highscore\n " + PlayerPrefs.GetInt("highscore");
        }
        if(babyKeys)
        {
            babyKeys.text = "" + PlayerPrefs.GetInt("babykeys");
        }
        // Hides the reward button once the reward has been claimed.
        if(PlayerPrefs.GetInt("CheckedFacebook") == 1 && fbCheck)
        {
            fbCheck.SetActive(false);
        }
        if(optionsMenu)
        {
            optionsMenu.SetActive(false);
        }
        if(toggle)
        {
            // Only turns the toggle on; a stored 0 leaves the toggle as the scene sets it.
            if(PlayerPrefs.GetInt("mute") == 1)
            {
                toggle.isOn = true;
            }
        }
	}

    void Update()
    {
        // Because the preference is read every frame, a change made by muteSound takes effect on
        // the next frame.
        if (PlayerPrefs.GetInt("mute") == 1)
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
    }
	
    public void loadMain()
    {
        SceneManager.LoadScene("main");
    }

    public void loadHome()
    {
        SceneManager.LoadScene("Home");
    }
    public void loadShop()
    {
        SceneManager.LoadScene("Shop");
    }

    /// <summary>
    /// Zero lives means a full restart by reloading the main scene.
    /// </summary>
    public void loadLevel()
    {
        if (Game.game.lives == 0)
        {
            loadMain();
        }
        else
        {
            Game.game.restartCurrentPhase();
        }
    }

    public void ShowAdloadHome()
    {
        // When BoughtShop is 0, the WYDadHome panel replaces the lose screen; otherwise the button
        // goes straight to Home.
        if (PlayerPrefs.GetInt("BoughtShop") == 0)
        {
            loseScreen.SetActive(false);
            WYDadHome.SetActive(true);
        }
        else
        {
            SceneManager.LoadScene("Home");
        }
    }
    public void ShowAdloadLevel()
    {
        // Follows the same rule as loadLevel, but shows the WYDadLevel panel first when BoughtShop
        // is 0.
        if (Game.game.lives == 0)
        {
            if (PlayerPrefs.GetInt("BoughtShop") == 0)
            {
                loseScreen.SetActive(false);
                WYDadLevel.SetActive(true);
            }
            else
            {
                loadMain();
            }
        }
        else
        {
            Game.game.restartCurrentPhase();
        }
    }

    public void closeAdHome()
    {
        SceneManager.LoadScene("Home");       
    }
    public void closeAdLevel()
    {
        loadMain();
    }

    public void loadWYD()
    {
        // Opens an external store page in the system browser.
        Application.OpenURL("http://store.steampowered.com/app/000000/");
    }

    public void shareToFB()
    {
        Application.OpenURL("http://www.facebook.com/sharer.php?u=https://www.facebook.com/example-game-page/?fref=ts");
    }

    public void checkFaceBookPage()
    {
        // The reward is granted only once: the flag is stored, 10 keys are added, the page opens
        // and the button is hidden.
        if(PlayerPrefs.GetInt("CheckedFacebook") != 1)
        {
            PlayerPrefs.SetInt("CheckedFacebook", 1);
            int keys = PlayerPrefs.GetInt("babykeys");
            keys += 10;
            PlayerPrefs.SetInt("babykeys", keys);
            babyKeys.text = "" + PlayerPrefs.GetInt("babykeys");
            Application.OpenURL("https://www.facebook.com/example-game-page/?fref=ts");
            fbCheck.SetActive(false);
        }
    }

    public void openOptions()
    {
        optionsMenu.SetActive(true);
    }

    public void closeOptions()
    {
        optionsMenu.SetActive(false);
    }

    public void muteSound()
    {
        // Only stores the choice; Update applies it.
        if(toggle.isOn)
        {
            PlayerPrefs.SetInt("mute", 1);
        }
        else
        {
            PlayerPrefs.SetInt("mute", 0);
        }
    }
}
