/*
 * Drives a scrolling level: while spawning is on, each frame advances timers that fire an obstacle
 * on a fixed interval, trigger the shooter's animation half a second before each obstacle, and
 * emit pairs of border pieces at the top and bottom spawn points. Each border's vertical offset
 * drifts slowly and is re-randomized when it leaves ±0.5. The animateEndPhase coroutine stops all
 * of this, fades and freezes the shared Player, and then hands control to Game.game.nextPhase().
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sky : MonoBehaviour
{
    public GameObject[] obstacles;
    public GameObject pickups;
    public GameObject borderObj;
    public GameObject spawnSpot;
    public GameObject fireDad;
    public Transform topSpawnSpot;
    public Transform botSpawnSpot;
    private float obsTimer;
    private float spawnTimer;
    /// <summary>
    /// Set in Start; compared against spawnTimer to time border spawns.
    /// </summary>
    private float spawnTimeInverse; //lower this to increase spawns
    public float obsSpawnTime = 1.5f;
    /// <summary>
    /// Guards the "Shoot" trigger so it fires once per obstacle cycle; reset after each obstacle
    /// spawns.
    /// </summary>
    private bool animate = true;
    public float spawnTime = 7.5f;
    private float spawnDisplacement;
    private float spawnDisplacement2;
    private bool goUp = true;
    private bool goUp2 = true;
    /// <summary>
    /// Cleared by animateEndPhase; nothing in this class sets it back to true.
    /// </summary>
    private bool spawn = true;
    // Start is called before the first frame update
    void Start()
    {
        spawnDisplacement = Random.Range(-0.5f, 0.5f);
        spawnDisplacement2 = Random.Range(-0.5f, 0.5f);
        // Border pieces spawn every 1/spawnTime s (about 0.133 s, 7.5 per second by default).
        spawnTimeInverse = 1f / spawnTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (spawn)
        {
            obsTimer += Time.deltaTime;
            // With the default obsSpawnTime of 1.5, the trigger fires when obsTimer reaches 1.0
            // and the obstacle appears at 1.5.
            if (obsTimer >= obsSpawnTime - 0.5f && animate == true) //call the animation half a second ahead of time
            {
                fireDad.GetComponent<Animator>().SetTrigger("Shoot");
                animate = false;
            }
            if (obsTimer >= obsSpawnTime)
            {
                obsTimer = 0;
                // Only the first obstacles entry is used, placed 3 units left of spawnSpot at a
                // random height from spawnSpot's y up to 4 units above it.
                Instantiate(obstacles[0], new Vector2(spawnSpot.transform.position.x - 3, Random.Range(spawnSpot.transform.position.y, spawnSpot.transform.position.y + 4)), Quaternion.identity);
                animate = true;
            }
            spawnTimer += Time.deltaTime;
            if (spawnTimer >= spawnTimeInverse)
            {
                // The displacement is subtracted, so a positive value places the piece below the
                // spawn point.
                Instantiate(borderObj, new Vector2(topSpawnSpot.position.x, topSpawnSpot.position.y - spawnDisplacement), Quaternion.identity);
                Instantiate(borderObj, new Vector2(botSpawnSpot.position.x, botSpawnSpot.position.y - spawnDisplacement2), Quaternion.identity);
                spawnTimer = 0;
            }
            // The offset drifts 0.2 units per second. For example, 0.3 moving up passes 0.5 after
            // just over one second.
            if (goUp == true)
            {
                spawnDisplacement += Time.deltaTime * 0.2f;
            }
            else
            {
                spawnDisplacement -= Time.deltaTime * 0.2f;
            }
            // Once the offset leaves the ±0.5 band, it jumps to a new random value in that band
            // and picks a new random direction.
            if (spawnDisplacement > 0.5f || spawnDisplacement < -0.5f)
            {
                spawnDisplacement = Random.Range(-0.5f, 0.5f);
                goUp = randomBool();
            }

            if (goUp2 == true)
            {
                spawnDisplacement2 += Time.deltaTime * 0.2f;
            }
            else
            {
                spawnDisplacement2 -= Time.deltaTime * 0.2f;
            }
            if (spawnDisplacement2 > 0.5f || spawnDisplacement2 < -0.5f)
            {
                spawnDisplacement2 = Random.Range(-0.5f, 0.5f);
                goUp2 = randomBool();
            }
        }
    }

    /// <summary>
    /// Has an effect only when run with StartCoroutine. The Player lifts 3 units above its start
    /// position, is made kinematic, and has its fire objects hidden while its first six children
    /// fade.
    /// </summary>
    public IEnumerator animateEndPhase()
    {
        spawn = false;
        Player.player.rb.isKinematic = true;
        Player.player.transform.position = new Vector3(Player.player.startPos.x, Player.player.startPos.y + 3, Player.player.startPos.z);
        Player.player.animating = true;
        Player.player.fireBod.SetActive(false);
        Player.player.fireHead.SetActive(false);

        float lerpTime = 0f;
        Color fadedColor = new Color(255, 255, 255, 0.65f);
        // The lerp factor reaches 1 at three seconds. Each child 0 to 5 must exist and have a
        // SpriteRenderer.
        while (lerpTime < 3f)
        {
            lerpTime += Time.deltaTime;
            Player.player.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, fadedColor, lerpTime / 3);
            Player.player.transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, fadedColor, lerpTime / 3);
            Player.player.transform.GetChild(2).GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, fadedColor, lerpTime / 3);
            Player.player.transform.GetChild(3).GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, fadedColor, lerpTime / 3);
            Player.player.transform.GetChild(4).GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, fadedColor, lerpTime / 3);
            Player.player.transform.GetChild(5).GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, fadedColor, lerpTime / 3);
            yield return null;
        }
        // Physics and input state are restored before the next phase begins.
        Player.player.rb.isKinematic = false;
        Player.player.animating = false;
        Game.game.nextPhase();
    }

    private bool randomBool()
    {
        // Returns true for roughly half of all calls.
        if (Random.value >= 0.5)
        {
            return true;
        }
        return false;
    }
}
