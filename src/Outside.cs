/*
 * Spawns outside obstacles and pickups on two separate random timers, and plays the scripted end
 * of the phase. Game.makeTransition starts animateEndPhase. That coroutine stops spawning, freezes
 * the scrollers and makes the player's rigidbody kinematic while the Phase1 animation plays. It
 * then drops a water splash at the player's fourth child, restores physics and calls
 * Game.nextPhase.
 */
using UnityEngine;
using System.Collections;

public class Outside : MonoBehaviour {
    public GameObject[] obstacles;
    public GameObject[] pickups;
    public GameObject backgroundScroller;
    public GameObject groundScroller;
    public GameObject waterSplash;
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

    void Start()
    {
        spawnTime = Random.Range(minSpawnTime, maxSpawnTime);
        pickUpTime = Random.Range(minPickUpSpawn, maxPickUpSpawn);
        startPos = backgroundScroller.transform.position;
    }

    void Update()
    {
        if (spawn)
        {
            timer += Time.deltaTime;
            if (timer >= spawnTime)
            {
                // The int Random.Range excludes its upper bound, so any obstacle prefab can be
                // chosen.
                Instantiate(obstacles[Random.Range(0, obstacles.Length)], spawnSpot.position, Quaternion.identity);
                spawnTime = Random.Range(minSpawnTime, maxSpawnTime);
                timer = 0;
            }

            pickUpTimer += Time.deltaTime;
            if (pickUpTimer >= pickUpTime)
            {
                // Pickups appear at a random height from the spawn spot up to 4 units above it.
                Instantiate(pickups[0], new Vector3(spawnSpot.position.x, Random.Range(spawnSpot.position.y, (spawnSpot.position.y + 4f)), spawnSpot.position.z), Quaternion.identity);
                pickUpTime = Random.Range(minPickUpSpawn, maxPickUpSpawn);
                pickUpTimer = 0;
            }

        }
    }

    public IEnumerator animateEndPhase()
    {
        spawn = false;
        Player.player.animating = true;
        backgroundScroller.GetComponent<Scroller>().enabled = false;
        groundScroller.GetComponent<Scroller>().enabled = false;
        backgroundScroller.transform.position = startPos;
        float lerpTime = 0;
        // These waits use scaled time: 1 s idle, 1.9 s of the Phase1 animation, then 1 s after the
        // splash.
        while (lerpTime < 1)
        {
            lerpTime += Time.deltaTime;
            yield return null;
        }
        lerpTime = 0;
        // Kinematic, so gravity and collisions cannot move the player during the scripted
        // animation; physics is restored before nextPhase moves the player.
        Player.player.rb.isKinematic = true;
        Player.player.anim.SetTrigger("Phase1");
        while (lerpTime < 1.9f)
        {
            lerpTime += Time.deltaTime;
            yield return null;
        }
        // Disabling the animator holds the last animation frame while the splash plays.
        Player.player.anim.enabled = false;
        Instantiate(waterSplash, Player.player.transform.GetChild(3).position, Quaternion.identity);
        lerpTime = 0;
        while (lerpTime < 1)
        {
            lerpTime += Time.deltaTime;
            yield return null;
        }
        Player.player.rb.isKinematic = false;
        Player.player.anim.enabled = true;
        Game.game.nextPhase();
        Player.player.animating = false;
    }
}
