using UnityEngine;

public class Destoryer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerExit2D(Collider2D other)
    {
        // Anything leaving this trigger is destroyed; only objects tagged "obstacle" also add a
        // point.
        Destroy(other.gameObject);
        if(other.tag.Equals("obstacle"))
        {
            Game.game.addToScore(1);
        }
    }
}
