/*
 * Drives a hopping enemy. It makes two slow jumps, then either walks off with MoveAcrossScreen or
 * keeps making quicker jumps; which one is decided once at start with even odds. Update starts a
 * jump coroutine only while grounded and not already jumping. Each coroutine adds to jumpCount
 * when it finishes.
 */
using UnityEngine;
using System.Collections;

public class Jumper : MonoBehaviour {
    public Transform ground;
    public bool grounded;
    public float jumpHeight = 25;
    public bool jumping;
    public AudioSource jumpSound;
    private Rigidbody2D rb;
    private Animator anim;
    private MoveAcrossScreen move;
    private bool willWalk;
    private int jumpCount;
	// Use this for initialization
	void Start () {
        move = GetComponent<MoveAcrossScreen>();
        // Stays disabled until the walk branch turns it on after two jumps.
        move.enabled = false;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();       
        // The int Random.Range excludes its upper bound, so this returns 0 or 1.
        if(Random.Range(0, 2) > 0)
        {
            willWalk = true;
        }
        else
        {
            willWalk = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Grounded when a line from this object to the ground child hits a collider on the ground
        // layer.
        grounded = Physics2D.Linecast(transform.position, ground.position, 1 << LayerMask.NameToLayer("ground"));
        // This check comes first, so a walker stops jumping once it has made two jumps and landed.
        if(grounded && willWalk && jumpCount >= 2)
        {
            move.enabled = true;
        }
        else if(grounded && !jumping && jumpCount < 2)
        {
            jumping = true;
            StartCoroutine(jump());
            
        }
        else if(grounded && !jumping && jumpCount >= 2)
        {
            jumping = true;
            StartCoroutine(jumpQuick());
        }
    }

    IEnumerator jump()
    {
        float counter = 0f;
        anim.SetTrigger("jump");
        while(counter < 0.5f)
        {
            counter += Time.deltaTime;
            yield return null;
        }
        // With the default jumpHeight the launch velocity is (-1.2, 4) × 25 = (-30, 100).
        rb.velocity = (Vector2.up + new Vector2(-1.2f, 3f)) * jumpHeight;
        jumpSound.Play();
        // counter keeps running from the wind-up, so this waits until 0.7 s in total before
        // jumping is cleared.
        while (counter < 0.7f)
        {
            counter += Time.deltaTime;
            yield return null;
        }
        jumping = false; 
        jumpCount++;
    }

    IEnumerator jumpQuick()
    {
        float counter = 0f;
        anim.SetTrigger("jump");
        while (counter < 0.25f)
        {
            counter += Time.deltaTime;
            yield return null;
        }
        // Gives (-2, 4) × 25 = (-50, 100): a flatter, faster jump after a wind-up half as long.
        rb.velocity = (Vector2.up + new Vector2(-2f, 3f)) * jumpHeight;
        jumpSound.Play();
        while (counter < 0.45f)
        {
            counter += Time.deltaTime;
            yield return null;
        }
        jumping = false;
        jumpCount++;
    }
}
