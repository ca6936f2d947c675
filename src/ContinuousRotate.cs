/*
 * Spins the object about its own forward axis at rotateSpeed degrees per second.
 */
using UnityEngine;

public class ContinuousRotate : MonoBehaviour
{
    public float rotateSpeed = 500f;

    void Update()
    {
        // Scaled by frame time so the spin rate does not depend on frame rate; the default 500
        // gives about 1.4 turns per second.
        transform.RotateAround(transform.position, transform.forward, Time.deltaTime * rotateSpeed);
    }
}
