/*
 * When the player touches it, passes healthChangeToPlayer to Player.changeHealth and removes the
 * pickup.
 */
using UnityEngine;

public class PickUp : MonoBehaviour {
    public int healthChangeToPlayer;   
	
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag.Equals("Player"))
        {
            Player.player.changeHealth(healthChangeToPlayer);
            Destroy(gameObject);
        }
    }
}
