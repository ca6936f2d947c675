/*
 * When the player touches it, adds one to the saved babykeys count and removes the key object.
 */
using UnityEngine;

public class BabyKey : MonoBehaviour {


    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag.Equals("Player"))
        {
            int keys = PlayerPrefs.GetInt("babykeys");
            keys++;
            PlayerPrefs.SetInt("babykeys", keys);
            Destroy(gameObject);
        }
    }
}
