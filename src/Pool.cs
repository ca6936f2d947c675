/*
 * Spawns obstacles at random intervals and bubbles every 0.5 seconds while `spawn` is true, then
 * runs a scripted end sequence as a coroutine. animateEndPhase stops spawning, takes control of
 * Player.player by setting `animating` and making its rigidbody kinematic, and plays the swim-out
 * and fire animations. Between its waits it shows the grill scene, turns on the player's fire
 * objects and plays a scream. It then restores physics and the animator and calls
 * Game.game.nextPhase before handing input back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pool : MonoBehaviour {

    
    public GameObject[] obstacles;
    public GameObject bubble, grillScene;
    /// <summary>
    /// With both values at 3 every obstacle interval is exactly 3 seconds; a wider range gives a
    /// new random interval after each spawn.
    /// </summary>
    public float minSpawnTime = 3, maxSpawnTime = 3;
    private float bubbleTimer, bubbleSpawn = 0.5f;
    private float spawnTime, timer;
    public float spawnYRange = 5;
    /// <summary>
    /// Only animateEndPhase clears this; nothing in this class sets it back to true.
    /// </summary>
    bool spawn = true;
    public Transform spawnSpot;
    public AudioSource scream;

    // Use this for initialization
    void Start () {
        spawnTime = Random.Range(minSpawnTime, maxSpawnTime);
        grillScene.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        if (spawn) {
            timer += Time.deltaTime;
            if (timer >= spawnTime) {
                // The integer Random.Range excludes its upper bound, so every prefab can be
                // picked; y is chosen between spawnSpot.y and spawnSpot.y + spawnYRange, e.g. 0 to
                // 5.
                Instantiate(obstacles[Random.Range(0, obstacles.Length)], new Vector2(spawnSpot.position.x, Random.Range(spawnSpot.position.y, spawnSpot.position.y + spawnYRange)), Quaternion.identity);
                spawnTime = Random.Range(minSpawnTime, maxSpawnTime);
                timer = 0;
            }
            bubbleTimer += Time.deltaTime;
            if (bubbleTimer >= bubbleSpawn) {
                // Assumes spawnSpot sits right of centre: x = 9 gives bubbles between −8 and 8,
                // two units below the spawn spot.
                Instantiate(bubble, new Vector2(Random.Range(-spawnSpot.position.x + 1, spawnSpot.position.x - 1), spawnSpot.position.y - 2), Quaternion.identity);
                bubbleTimer = 0;
            }
        }

        
    }

    /// <summary>
    /// The waits are 1 s, 1.9 s and 2 s, so the sequence takes about 4.9 seconds.
    /// </summary>
    public IEnumerator animateEndPhase() {
        spawn = false;
        Player.player.transform.position = Player.player.startPos;
        Player.player.animating = true;
        // Kinematic stops gravity and collisions from moving the player while animations play.
        Player.player.rb.isKinematic = true;
        Player.player.anim.SetTrigger("Swimout");
        float lerpTime = 0;
        while(lerpTime < 1) {
            lerpTime += Time.deltaTime;
            yield return null;
        }

        grillScene.SetActive(true);
        lerpTime = 0;
        Player.player.transform.position = Player.player.startPos;
        Player.player.anim.SetTrigger("SetFire");
        while(lerpTime < 1.9f) {
            lerpTime += Time.deltaTime;
            yield return null;
        }

        // The animator is switched off before the fire objects are shown and switched back on only
        // at the end.
        Player.player.anim.enabled = false;

        Player.player.fireHead.SetActive(true);
        Player.player.fireBod.SetActive(true);
        scream.Play();

        lerpTime = 0;
        while (lerpTime < 2) {
            lerpTime += Time.deltaTime;
            yield return null;
        }
        Player.player.rb.isKinematic = false;
        Player.player.anim.enabled = true;

        // nextPhase runs while animating is still true, so Update input stays off until this call
        // returns.
        Game.game.nextPhase();
        Player.player.animating = false;
    }
}
