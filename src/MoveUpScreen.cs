/*
 * Moves the object along its own up axis at a random speed, 4.5 to 12 units per second by default.
 * It destroys the object once deathTimer seconds have passed.
 */
using UnityEngine;

public class MoveUpScreen : MonoBehaviour {
    public float minSpeed = 4.5f;
    public float maxSpeed = 12f;
    public float deathTimer = 3f;
    /// <summary>
    /// Public, so a starting value set in the editor shortens the object's life.
    /// </summary>
    public float timer;
    private float speed;

    // Use this for initialization
    void Start () {
        speed = Random.Range(minSpeed, maxSpeed);
    }
	
	// Update is called once per frame
	void Update () {
        transform.position += (transform.up * speed * Time.deltaTime);
        timer += Time.deltaTime;
        if(timer >= deathTimer)
        {
            Destroy(gameObject);
        }
	}
}
