/*
 * Spawns kitchen obstacles and health pickups on two separate random timers, and plays the
 * scripted end of the phase. Game.makeTransition starts animateEndPhase. That coroutine stops
 * spawning, freezes the scrollers and plays the player's Phase0 animation. It then drops an
 * explosion at the player's first child and finally calls Game.nextPhase.
 */
using UnityEngine;
using System.Collections;

public class Kitchen : MonoBehaviour {
    public GameObject[] obstacles;
    public GameObject[] pickups;
    public GameObject backgroundScroller;
    public GameObject groundScroller;
    public GameObject explosion;
    public Transform spawnSpot;
    private float spawnTime;
    private float timer;
    private float pickUpTime;
    private float pickUpTimer;
    private Vector3 startPos;
    public float minSpawnTime = 3f;
    public float maxSpawnTime = 5f;
    public float minPickUpSpawn = 7f;
    public float maxPickUpSpawn = 10f;
    private bool spawn = true;
    
	void Start () {
        // By default obstacles come every 3 to 5 s and pickups every 7 to 10 s; each gap is drawn
        // again after a spawn.
        spawnTime = Random.Range(minSpawnTime, maxSpawnTime); 
        pickUpTime = Random.Range(minPickUpSpawn, maxPickUpSpawn);
        startPos = backgroundScroller.transform.position;
    }
	
	void Update () {
        if (spawn)
        {
            timer += Time.deltaTime;
            if (timer >= spawnTime)
            {
                // The int Random.Range excludes its upper bound, so any obstacle prefab can be
                // picked.
                Instantiate(obstacles[Random.Range(0, obstacles.Length)], spawnSpot.position, Quaternion.identity);
                spawnTime = Random.Range(minSpawnTime, maxSpawnTime);
                timer = 0;
            }

            pickUpTimer += Time.deltaTime;
            if (pickUpTimer >= pickUpTime)
            {
                // Only the first pickup prefab is spawned.
                Instantiate(pickups[0], spawnSpot.position, Quaternion.identity);
                pickUpTime = Random.Range(minPickUpSpawn, maxPickUpSpawn);
                pickUpTimer = 0;
            }

        }
    }

    public IEnumerator animateEndPhase()
    {
        spawn = false;
        // The player stays marked as animating until after nextPhase has set it up for the next
        // phase.
        Player.player.animating = true;
        backgroundScroller.GetComponent<Scroller>().enabled = false;
        groundScroller.GetComponent<Scroller>().enabled = false;
        // The background snaps back to its starting position, so the animation plays against a
        // fixed backdrop.
        backgroundScroller.transform.position = startPos;
        float lerpTime = 0;
        // These waits use scaled time, so pausing stretches them: 2 s idle, 1.9 s of the Phase0
        // animation, then 1 s after the explosion.
        while(lerpTime < 2)
        {
            lerpTime += Time.deltaTime;
            yield return null;
        }
        lerpTime = 0;
        Player.player.anim.SetTrigger("Phase0");
        while(lerpTime < 1.9f)
        {
            lerpTime += Time.deltaTime;
            yield return null;
        }
        // Disabling the animator holds the player's last pose while the explosion plays.
        Player.player.anim.enabled = false;
        Instantiate(explosion, Player.player.transform.GetChild(0).position, Quaternion.identity);
        lerpTime = 0;
        while (lerpTime < 1)
        {
            lerpTime += Time.deltaTime;
            yield return null;
        }
        Player.player.anim.enabled = true;
        Game.game.nextPhase();
        Player.player.animating = false;
    }
}
