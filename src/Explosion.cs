/*
 * Plays the explosion sound, grows the object each frame for about one second, then destroys it.
 */
using UnityEngine;
using System.Collections;

public class Explosion : MonoBehaviour {

    public AudioSource explosion;
	// Use this for initialization
	void Start () {
        StartCoroutine(grow());
	}
	
    IEnumerator grow()
    {
        float timer = 0f;
        explosion.Play();
        while(timer < 1)
        {
            // Growth is 5% per frame, so the final size depends on frame rate: at 60 fps the scale
            // ends about 18.7 times larger.
            transform.localScale = 1.05f * transform.localScale;
            timer += Time.deltaTime;
            yield return null;
        }
        Destroy(gameObject);
    }
}
