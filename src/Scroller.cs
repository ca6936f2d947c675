using UnityEngine;

public class Scroller : MonoBehaviour {

    public float scrollSpeed;
    public float tileSize;
    public bool stopScroll;
    Vector3 startPos;

	// Use this for initialization
	void Start () {
        startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // Repeat wraps the offset into [0, tileSize). For example, speed 2 and tile 10 at t = 6
        // give an offset of 2.
        float newPos = Mathf.Repeat(Time.time * scrollSpeed, tileSize);
        transform.position = startPos - Vector3.right * newPos;
    }
}
