/*
 * Spawns graveyard obstacles at random intervals. Each one is placed either on the floor at the
 * spawn spot or upside down near the ceiling.
 */
using UnityEngine;

public class Graveyard : MonoBehaviour {
    public GameObject[] obstacles;
    public GameObject[] pickups;
    public Transform spawnSpot;
    private float spawnTime;
    private float timer;
    public float minSpawnTime = 2f;
    public float maxSpawnTime = 6f;
    private bool spawn = true;

    void Start()
    {
        // The first gap is drawn between minSpawnTime and maxSpawnTime seconds, 2 to 6 by default,
        // and a new gap is drawn after each spawn.
        spawnTime = Random.Range(minSpawnTime, maxSpawnTime);
    }

    // Update is called once per frame
    void Update()
    {
        if (spawn)
        {
            timer += Time.deltaTime;
            if (timer >= spawnTime)
            {
                // Floor and ceiling placement have even odds.
                if (randomBool())
                {
                    Instantiate(obstacles[0], spawnSpot.position, Quaternion.identity);
                }
                else
                {
                    // Placed 4.75 units higher and rotated 180° about Y and Z, which together turn
                    // the obstacle upside down.
                    Instantiate(obstacles[0], new Vector3(spawnSpot.position.x, spawnSpot.position.y + 4.75f, spawnSpot.position.z), Quaternion.Euler(0, 180f, 180f));
                }
                spawnTime = Random.Range(minSpawnTime, maxSpawnTime);
                timer = 0;
            }
        }
    }

    private bool randomBool()
    {
        if (Random.value >= 0.5f)
        {
            return true;
        }
        return false;
    }
}
