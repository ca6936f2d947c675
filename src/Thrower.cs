/*
 * Moves the object along its negative local right axis at a speed picked once between minSpeed and
 * maxSpeed. After 0.3 seconds it starts a one-time throw: the "throw" animation plays, and half a
 * second later a pill spawns one unit left and one unit up from the thrower's position at that
 * moment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Thrower : MonoBehaviour
{
    public GameObject pill;
    public float minSpeed = 7.5f;
    public float maxSpeed = 12f;
    private Animator anim;
    private float speed;
    private float throwTime;
    private bool thrown;
    // Start is called before the first frame update
    void Start()
    {
        speed = Random.Range(minSpeed, maxSpeed);
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.position -= transform.right * speed * Time.deltaTime;
        throwTime += Time.deltaTime;
        if (throwTime >= 0.3f && thrown == false)
        {
            // Setting the flag before starting the coroutine keeps later frames from starting
            // another throw.
            thrown = true;
            StartCoroutine(throwPill());
        }
    }

    IEnumerator throwPill()
    {
        anim.SetTrigger("throw");
        float timer = 0.5f;
        while (timer >0)
        {
            timer -= Time.deltaTime;
            yield return null;
        }
        Instantiate(pill, transform.position - Vector3.right + Vector3.up, Quaternion.identity);
    }
}
