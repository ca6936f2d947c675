/*
 * Moves the object along its negative right axis at a speed drawn once from 7.5 to 12 units per
 * second; a speed of 10 covers 10 units each second whatever the frame rate.
 */
using UnityEngine;

public class MoveAcrossScreen : MonoBehaviour {
    public float minSpeed = 7.5f;
    public float maxSpeed = 12f;
    private float speed;
	
	void Start () {
        speed = Random.Range(minSpeed, maxSpeed); 
    }
	
	// Update is called once per frame
	void Update () {
        transform.position -= (transform.right * speed * Time.deltaTime);
	}
}
