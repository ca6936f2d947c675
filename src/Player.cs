/*
 * Runs the single player character: Awake caches the rigidbody and animator, records the start
 * position, keeps the first instance in the static `player` and destroys later ones, and dresses
 * the hat and sunglasses from saved PlayerPrefs indexes. Each frame, unless `animating` is set or
 * the game is paused, the first true flag among jumping, swimming, flying and ghost decides how a
 * mouse click moves the rigidbody and what gravity applies. Swimming and flying also drain health.
 * Trigger contacts play a sound for pickups or end the game on obstacles. Pool drives this object
 * through the static instance during its end sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour {

    public GameObject fireHead, fireBod;
    public Transform ground;
    /// <summary>
    /// Set only by the linecast on a jump click, so it reflects ground contact at the moment of the
    /// last click.
    /// </summary>
    private bool grounded;
    public Animator anim;
    /// <summary>
    /// Checked in this order in Update, so jumping wins if more than one flag is true.
    /// </summary>
    public bool swimming, flying, ghost;
    public Rigidbody2D rb;
    /// <summary>
    /// While true, Update ignores all input; Pool sets it for the length of its end sequence.
    /// </summary>
    public bool animating;

    public float speed = 10;
    public float health = 100;

    public bool jumping = true;
    public static Player player = null;

    public Vector3 startPos;
    public AudioSource jump, eat, swim, fly, gravShift;

    public Sprite[] hats;
    public SpriteRenderer hat;
    public Sprite[] sunglasses;
    public SpriteRenderer sunglass;

	// Use this for initialization
	void Awake () {
        rb = GetComponent<Rigidbody2D>();
        fireHead.SetActive(false);
        fireBod.SetActive(false);
        anim = GetComponent<Animator>();
        anim.SetBool("walking", true);
        startPos = transform.position;
        // The first instance is kept; a duplicate is destroyed, but Destroy takes effect at the
        // end of the frame, so the rest of Awake still runs for it.
        if (player == null)
            player = this;
        else if (player != this)
            Destroy(gameObject);
        // Item 0 is always marked as owned, and GetInt returns 0 for a missing key, so a fresh
        // save equips an item the shop also shows as owned.
        PlayerPrefs.SetInt("HasHat0", 1);
        PlayerPrefs.SetInt("HasSunglasses0", 1);
        hat.sprite = hats[PlayerPrefs.GetInt("CurrentHat")];
        sunglass.sprite = sunglasses[PlayerPrefs.GetInt("CurrentSunglasses")];
        
    }

    private void Start() {
        hat.color = Game.game.getColor();
        sunglass.color = Game.game.getSunglassColor();
    }

    // Update is called once per frame
    void Update() {
        if (!animating && !Game.game.paused) {

            if (jumping) {
                rb.gravityScale = 5;
                if (Input.GetMouseButtonDown(0)) {
                    // 1 << layer builds a mask with only the ground layer bit, e.g. layer 8 gives
                    // 256; the line runs from the player's centre to the ground marker transform.
                    grounded = Physics2D.Linecast(transform.position, ground.position, 1 << LayerMask.NameToLayer("ground"));

                    if (grounded) {
                        // Velocity is replaced, not added, so any fall speed is cancelled; with
                        // speed 10 the launch is 10 units per second upward.
                        rb.velocity = Vector2.up * speed;
                        jump.Play();
                    }
                        
                }
            }
            else if (swimming) {
                rb.gravityScale = 4f;
                // Drains 1.4 health per second, so a full 100 lasts about 71 seconds.
                health -= Time.deltaTime * 1.4f;
                Game.game.updateHealth();
                if (Input.GetMouseButtonDown(0)) {
                    anim.SetTrigger("swim");
                    swim.Play();
                    // A tap sets 0.6 × 10 = 6 units per second upward, once per click.
                    rb.velocity = Vector2.up * speed * 0.6f;
                }
            }
            else if (flying) {
                rb.gravityScale = 5f;
                health -= Time.deltaTime * 1.4f;
                Game.game.updateHealth();
                // GetMouseButton is true while held, so the player rises at a steady 0.35 × 10 =
                // 3.5 units per second.
                if (Input.GetMouseButton(0)) {
                    if(!fly.isPlaying)
                        fly.Play();
                    rb.velocity = Vector2.up * speed * 0.35f;
                } else {
                    fly.Stop();
                }
            }
            else if (ghost) {
                // This branch never sets gravityScale, so it keeps the value left by the previous
                // mode and only flips its sign on each click.
                if (Input.GetMouseButtonDown(0)) {
                    gravShift.Play();
                    // A 180° turn about X flips the sprite upside down to match the reversed
                    // gravity.
                    this.transform.Rotate(new Vector3(180, 0, 0));
                    rb.gravityScale = -rb.gravityScale;
                }
            }
        }
    }

    /// <summary>
    /// Only the upper bound is clamped at 100; a negative amount is applied as given.
    /// </summary>
    public void changeHealth(int amount) {
        health += amount;
        if (health > 100) {
            health = 100;
        }
        Game.game.updateHealth();
    }

    public void OnTriggerEnter2D(Collider2D other) {
        if(other.tag == "pickup") {
            eat.Play();
        } else if (other.tag == "obstacle" || other.tag == "obstacleBorder") {
            Game.game.destroyObsAndPicks();
            Game.game.endGame();
        }

        
    }

    /// <summary>
    /// Raises the player at 2 units per second over two timed loops of 0.5 s and 1 s, about 3 units
    /// in all, and leaves animating set to true afterwards.
    /// </summary>
    IEnumerator deathAnim() {
        animating = true;
        float timer = 0;
        while (timer < 0.5f) {
            transform.position += Vector3.up * Time.deltaTime * 2;
            timer += Time.deltaTime;
            yield return null;
        }
        timer = 0;
        while (timer < 1f) {
            transform.position += Vector3.up * Time.deltaTime * 2;
            timer += Time.deltaTime;
            yield return null;
        }
    }
}
