/*
 * Dresses the menu character every frame from saved preferences: the hat sprite and colour, and
 * the sunglasses sprite and colour.
 */
using UnityEngine;

public class MenuBaby : MonoBehaviour {
    public Sprite[] hats;
    public SpriteRenderer hat;

    public Sprite[] sunglasses;
    public SpriteRenderer sunglass;

    public Color[] colors = { Color.white, Color.blue, Color.cyan, Color.green, Color.magenta, Color.red, Color.yellow };

    void Update()
    {
        // Stored indices must lie within the sprite and colour arrays; a missing key reads as 0,
        // which picks the first entry.
        hat.sprite = hats[PlayerPrefs.GetInt("CurrentHat")];
        hat.color = getColor();
        sunglass.sprite = sunglasses[PlayerPrefs.GetInt("CurrentSunglasses")];
        sunglass.color = colors[PlayerPrefs.GetInt("SelectedSunglassColor")];
    }

    public Color getColor()
    {
        return colors[PlayerPrefs.GetInt("SelectedColor")];
    }
}
