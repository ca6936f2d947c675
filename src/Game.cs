/*
 * Runs a level as a chain of phases (kitchen, outside, pool, sky and graveyard, indices 0 to 4),
 * and keeps score, the health bar, lives, pausing and the lose screen. Other scripts reach it
 * through the static game field: Destoryer calls addToScore, the phase scripts call nextPhase, and
 * MenuManager calls restartCurrentPhase. When health reaches zero, makeTransition starts the
 * current phase's end animation, and that animation calls nextPhase. nextPhase activates the next
 * phase, sets up the player for it and pauses on its intro screen. Baby keys spawn on a separate
 * random timer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Game : MonoBehaviour {
    private const int KITCHEN = 0;
    private const int OUTSIDE = 1;
    private const int POOL = 2;
    private const int SKY = 3;
    private const int GRAVEYARD = 4;
    /// <summary>
    /// Shared handle to the level controller; Awake keeps the first instance and destroys any later
    /// Game object.
    /// </summary>
    public static Game game = null;
    public GameObject topCollider, botCollider;
    public GameObject[] phases;
    /// <summary>
    /// Index into both phases and pauseScreens, so both arrays must be ordered like the phase
    /// constants.
    /// </summary>
    private int currentPhase;
    public Image healthBar;
    public int score;
    public Text scoreBox;
    public Text babyKeys;
    private Animator scoreAnim;
    public bool paused;
    public GameObject[] pauseScreens;
    public GameObject loseScreen;
    public Text scoreText;
    public Transform spawnSpot;
    public GameObject babyKey;
    private bool spawnKey;
    /// <summary>
    /// Seconds until the next baby key appears, drawn from 1 to 180 and drawn again after each
    /// spawn.
    /// </summary>
    private float spawnTime;
    private float timer;
    public int lives = 3;
    public Image[] livesSprites;
    public Text playButton;
    public Text livesLeft;
    /// <summary>
    /// Score when the last phase transition began; restartCurrentPhase sets the score back to it.
    /// </summary>
    private int prevScore;

    /// <summary>
    /// Colours indexed by the SelectedColor and SelectedSunglassColor preferences; a missing key
    /// reads as 0, which gives white.
    /// </summary>
    public Color[] colors = { Color.white, Color.blue, Color.cyan, Color.green, Color.magenta, Color.red, Color.yellow };

    public AudioSource gg;

    void Awake()
    {
        if (game == null)
        {
            game = this;
        }
        else if (game != this)
        {
            Destroy(gameObject);
        }     
        // initGame runs before pauseGame, so currentPhase is KITCHEN when the pause screen is
        // chosen.
        initGame();
        scoreAnim = scoreBox.GetComponent<Animator>();
        healthBar.color = Color.green;
        loseScreen.SetActive(false);
        spawnKey = true;
        spawnTime = Random.Range(1f, 180f);
        // paused starts false, so this toggle freezes time and shows the kitchen pause screen
        // before play begins.
        pauseGame();
    }

    public Color getColor()
    {
        return colors[PlayerPrefs.GetInt("SelectedColor")];
    }

    public Color getSunglassColor()
    {
        return colors[PlayerPrefs.GetInt("SelectedSunglassColor")];
    }

    private bool randomBool()
    {
        if(Random.value >= .5)
        {
            return true;
        }
        return false;
    }

    private void initGame()
    {
        currentPhase = KITCHEN;
        topCollider.SetActive(false);
        // Starts at 1, so phase 0 (the kitchen) keeps the active state it has in the scene.
        for(int i = 1; i < phases.Length; i++)
        {
            phases[i].SetActive(false);
        }
    }

    void Update()
    {
        // Once the game has ended (lose screen or house ad) no pause screen is shown and p does nothing.
        if (Input.GetKeyDown("p") && (!paused || pauseScreens[currentPhase].activeSelf))
        {
            pauseGame();
        }
        // The n key forces the end of the current phase, as if health had run out.
        if(Input.GetKeyDown("n"))
        {
            makeTransition();
        }
             

        // Uses scaled frame time, so the key timer stops while timeScale is 0.
        timer += Time.deltaTime;
        if (spawnKey && timer >= spawnTime)
        {
            // The key appears at the spawn spot's x and z, at a random height from the spot's y up
            // to 4 units above it.
            Instantiate(babyKey, new Vector3(spawnSpot.position.x, Random.Range(spawnSpot.position.y, (spawnSpot.position.y + 4f)), spawnSpot.position.z), Quaternion.identity);
            timer = 0f;
            spawnTime = Random.Range(1f, 180f);
        }
    }

   

    public void addToScore(int amount)
    {
        score += amount;
        scoreBox.text = "" + score;
        // Fires the Scored animation trigger on every call, even when the amount is zero.
        scoreAnim.SetTrigger("Scored");

    }

    public void updateHealth()
    {
        float health = Player.player.health;
        // Health is read as a value from 0 to 100; for example, 75 fills the bar to 0.75.
        healthBar.fillAmount = Player.player.health * .01f;
        // Colour bands: above 25 up to 50 is yellow, above 0 up to 25 is red, and anything above
        // 50 is green (so 40 gives yellow and 10 gives red). At zero or below the bar is not
        // recoloured; the phase ends instead.
        if (health > 25 && health <= 50)
        {
            healthBar.color = Color.yellow;
        }
        else if (health > 0 && health <= 25)
        {
            healthBar.color = Color.red;
        }
        else if (health <= 0)
        {
            makeTransition();
        }
        else
        {
            healthBar.color = Color.green;
        }
    }

    public void nextPhase()
    {
        // Moves on one phase and wraps to KITCHEN after the last one; with five phases, index 4
        // leads back to 0. Every phase is switched off first, so only the new one stays active.
        if (currentPhase + 1 < phases.Length)
        {
            for (int i = 0; i < phases.Length; i++)
            {
                phases[i].SetActive(false);
            }
            currentPhase++;
            phases[currentPhase].SetActive(true);
        }
        else
        {
            for (int i = 0; i < phases.Length; i++)
            {
                phases[i].SetActive(false);
            }
            currentPhase = KITCHEN;
            phases[currentPhase].SetActive(true);
        }
        // Each phase moves the player and sets its movement flags. Kitchen and outside put the
        // player back at startPos with jumping on.
        if (currentPhase == KITCHEN)
        {
            Player.player.transform.position = Player.player.startPos;
            Player.player.jumping = true;
            Player.player.swimming = false;
        }
        else if(currentPhase == OUTSIDE)
        {
            Player.player.transform.position = Player.player.startPos;
            Player.player.jumping = true;
            Player.player.swimming = false;
        }
        else if(currentPhase == POOL)
        {
            // The pool and later phases start 3 units above startPos. The pool also turns off the
            // bottom collider, which only the graveyard turns back on.
            Player.player.transform.position = new Vector3(Player.player.startPos.x, Player.player.startPos.y + 3, Player.player.startPos.z);
            Player.player.anim.SetBool("walking", false);
            Player.player.jumping = false;
            Player.player.swimming = true;
            botCollider.SetActive(false);
        }
        else if(currentPhase == SKY)
        {
            Player.player.transform.position = new Vector3(Player.player.startPos.x, Player.player.startPos.y + 3, Player.player.startPos.z);
            Player.player.anim.SetBool("flying", true);
            Player.player.jumping = false;
            Player.player.swimming = false;
            Player.player.flying = true;           
        }
        else if(currentPhase == GRAVEYARD)
        {
            Player.player.transform.position = new Vector3(Player.player.startPos.x, Player.player.startPos.y + 3, Player.player.startPos.z);
            Player.player.anim.SetBool("flying", true);
            Player.player.anim.SetBool("walking", true);
            Player.player.jumping = false;
            Player.player.swimming = false;
            Player.player.flying = false;
            Player.player.ghost = true;
            botCollider.SetActive(true);
            topCollider.SetActive(true);
        }

        // Every phase starts at full health with a full green bar.
        Player.player.health = 100;
        healthBar.fillAmount = Player.player.health * .01f;
        healthBar.color = Color.green;
        // pauseGame toggles. Called during play after an end animation, this pauses the game;
        // called when paused is already true (as endGame leaves it, before restartCurrentPhase),
        // it resumes play.
        pauseGame();
    }

    private void makeTransition()
    {
        // Saved so that restartCurrentPhase can take away the points earned in the phase that
        // follows.
        prevScore = score;
        destroyObsAndPicks();
        // Finishing a phase gives back one life, up to three, and shows sprites 0 to lives-1; for
        // example, 1 life becomes 2 and sprites 0 and 1 show.
        if(lives < 3)
        {
            lives++;
            for(int i = 0; i < lives; i++)
            {
                livesSprites[i].enabled = true;
            }
        }
        if (currentPhase == KITCHEN)
        {
            // The coroutine runs on this Game component, so it keeps going after nextPhase
            // switches off the phase object that supplied it.
            StartCoroutine(phases[KITCHEN].GetComponent<Kitchen>().animateEndPhase());
        }
        else if (currentPhase == OUTSIDE)
        {
            StartCoroutine(phases[OUTSIDE].GetComponent<Outside>().animateEndPhase());
        }
        else if (currentPhase == POOL)
        {
            StartCoroutine(phases[POOL].GetComponent<Pool>().animateEndPhase());
        }
        else if (currentPhase == SKY)
        {
            StartCoroutine(phases[SKY].GetComponent<Sky>().animateEndPhase());
        }
        else if (currentPhase == GRAVEYARD)
        {
            
        }
    }

    public void destroyObsAndPicks()
    {
        // Only active objects with these tags are found, and each is destroyed at the end of the
        // frame.
        GameObject[] obs = GameObject.FindGameObjectsWithTag("obstacle");
        GameObject[] obsBorders = GameObject.FindGameObjectsWithTag("obstacleBorder");
        GameObject[] picks = GameObject.FindGameObjectsWithTag("pickup");
        for (int i = 0; i < obs.Length; i++)
        {
            Destroy(obs[i]);
        }
        for (int i = 0; i < picks.Length; i++)
        {
            Destroy(picks[i]);
        }
        for (int i = 0; i < obsBorders.Length; i++)
        {
            Destroy(obsBorders[i]);
        }
    }

    public void pauseGame()
    {
        paused = !paused;
        if (paused)
        {
            Time.timeScale = 0;
            // Only the current phase's pause screen is shown; all the others are hidden.
            for (int i = 0; i < pauseScreens.Length; i++)
            {
                if (i == currentPhase)
                {
                    pauseScreens[i].SetActive(true);
                }
                else
                {
                    pauseScreens[i].SetActive(false);
                }
            }
        }
        else
        {
            for(int i = 0; i < pauseScreens.Length; i++)
            {
                pauseScreens[i].SetActive(false);
            }
            Time.timeScale = 1;

        }
    }

    public void endGame()
    {
        gg.Play();
        // Sets paused directly instead of calling pauseGame, so the next pauseGame toggle, reached
        // through restartCurrentPhase and nextPhase, resumes play.
        paused = true;
        // Lives never drop below zero. The sprite at the new count is hidden, so going from 3
        // lives to 2 turns off livesSprites[2].
        if (lives > 0)
        {
            lives--;
        }
        
        livesSprites[lives].enabled = false;
        if(lives == 0)
        {
            // At zero lives this button leads to MenuManager.loadLevel, which reloads the main
            // scene instead of restarting the phase.
            playButton.text = "Restart Game";
        }
        livesLeft.text = "Lives Left: " + lives;
        for (int i = 0; i < pauseScreens.Length; i++)
        {
            pauseScreens[i].SetActive(false);
        }
        loseScreen.SetActive(true);
        if (score > PlayerPrefs.GetInt("highscore"))
        {
            PlayerPrefs.SetInt("highscore", score);
        }
        scoreText.text = "Score: " + score + "\n\nHigh Score: " + PlayerPrefs.GetInt("highscore");
        babyKeys.text = "" + PlayerPrefs.GetInt("babykeys");
        // Freezes all movement and timers that use scaled time while the lose screen is up.
        Time.timeScale = 0f;
    }

    public void showAd()
    {
        // Shows a Unity Ads advertisement only when one is ready; otherwise nothing happens.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void restartCurrentPhase()
    {
        score = prevScore;
        scoreBox.text = score + "";
        loseScreen.SetActive(false);
        // Stepping back one phase and then calling nextPhase re-enters the same phase with a fresh
        // setup; from KITCHEN this goes to -1 and back to 0.
        currentPhase--;
        nextPhase();
    }
}
