/*
 * Drives a shop screen for hats and sunglasses. Both lists are browsed with wrapping indexes and
 * tinted from one shared colors palette. Items are bought with the "babykeys" count or equipped,
 * and everything is stored in PlayerPrefs under keys such as HasHat{i}, HasSunglasses{i},
 * CurrentHat, CurrentSunglasses, SelectedColor, SelectedSunglassColor and BoughtShop. The button
 * label is the state that links browsing to buying: updatePurchaseButtText and updateSunglassText
 * write "Equip" or a "Purchase" price from ownership, and the purchaseOrEquip methods branch on
 * that label's prefix. Purchaser unlocks every item through the static `shop`, and a finished
 * rewarded ad adds 4 keys.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour {

    /// <summary>
    /// Set to the first instance in Start; Purchaser calls unlockHatUnlocks through it when it is
    /// not null.
    /// </summary>
    public static ShopManager shop;
    
    public Sprite[] costumes;
    /// <summary>
    /// Parallel to costumes: the price at index i is the cost of the sprite at index i.
    /// </summary>
    public int[] costumePrices;
    public Image costumeDisplay;
    public Text costumeDisplayText;
    public Image characterDisplay;
    public Text purchaseButt;
    /// <summary>
    /// Index of the hat being shown, which may differ from the equipped one; only an equip writes
    /// CurrentHat.
    /// </summary>
    private int currCostumeDisplay;

    public Image colorDisplay;
    private int currColorDisplay;
    public Text babyKeys;
    /// <summary>
    /// Saved color indexes point into this array, so reordering or shortening it changes or breaks
    /// colors saved earlier.
    /// </summary>
    public Color[] colors = { Color.white, Color.blue, Color.cyan, Color.green,
                                Color.magenta, Color.red, Color.yellow };

    public Button watchAd, buyShop;

    public Sprite[] sunglasses;
    public int[] sunglassPrices;
    public Image sunglassColorDisplay;
    public Image sunglassDisplay;
    public Text sunglassDisplayText;
    public Text purchaseSunglassButtText;
    private int currSunglassDisplay, currSunglassColorDisplay;

    // Use this for initialization
    void Start () {
        // A duplicate is destroyed at the end of the frame, so the rest of Start still runs for
        // it.
        if (shop == null)
            shop = this;
        else if (shop != this)
            Destroy(gameObject);

        // Missing keys read as 0, so a fresh save shows the first hat and the first color.
        currCostumeDisplay = PlayerPrefs.GetInt("CurrentHat");
        currColorDisplay = PlayerPrefs.GetInt("SelectedColor");
        costumeDisplay.sprite = costumes[currCostumeDisplay];
        colorDisplay.color = colors[currColorDisplay];
        costumeDisplay.color = colors[currColorDisplay];
        costumeDisplayText.text = costumes[currCostumeDisplay].name;
        // Runs after the index is set, because the label depends on ownership of the shown hat.
        updatePurchaseButtText();

        currSunglassDisplay = PlayerPrefs.GetInt("CurrentSunglasses");
        currSunglassColorDisplay = PlayerPrefs.GetInt("SelectedSunglassColor");
        sunglassDisplay.sprite = sunglasses[currSunglassDisplay];
        sunglassDisplay.color = colors[currSunglassColorDisplay];
        sunglassColorDisplay.color = colors[currSunglassColorDisplay];
        sunglassDisplayText.text = sunglasses[currSunglassDisplay].name;
        updateSunglassText();

        // Concatenating with "" turns the integer count into text.
        babyKeys.text = PlayerPrefs.GetInt("babykeys") + "";
        // Unlocks are written again on every Start after the shop purchase, and the ad and
        // shop-purchase buttons are hidden.
        if (PlayerPrefs.GetInt("BoughtShop") == 1) {
            unlockHatUnlocks();
            watchAd.gameObject.SetActive(false);
            buyShop.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// With 7 colors the index goes 6 → 7 → 0; unlike hats, the color is saved at once, with no
    /// equip step.
    /// </summary>
    public void nextColor() {
        currColorDisplay++;
        if (currColorDisplay >= colors.Length) {
            currColorDisplay = 0;
            colorDisplay.color = colors[currColorDisplay];
        } else {
            colorDisplay.color = colors[currColorDisplay];
        }
        PlayerPrefs.SetInt("SelectedColor", currColorDisplay);
        costumeDisplay.color = colors[currColorDisplay];
    }

    public void nextSunglassColor() {
        currSunglassColorDisplay++;
        if (currSunglassColorDisplay >= colors.Length) {
            currSunglassColorDisplay = 0;
            sunglassColorDisplay.color = colors[currSunglassColorDisplay];
        } else {
            sunglassColorDisplay.color = colors[currSunglassColorDisplay];
        }
        PlayerPrefs.SetInt("SelectedSunglassColor", currSunglassColorDisplay);
        sunglassDisplay.color = colors[currSunglassColorDisplay];
    }

    /// <summary>
    /// Wraps the other way: 0 → −1 → last index (6 with 7 colors).
    /// </summary>
    public void prevColor() {
        currColorDisplay--;
        if (currColorDisplay < 0) {
            currColorDisplay = colors.Length - 1;
            colorDisplay.color = colors[currColorDisplay];
        } else {
            colorDisplay.color = colors[currColorDisplay];
        }
        PlayerPrefs.SetInt("SelectedColor", currColorDisplay);
        costumeDisplay.color = colors[currColorDisplay];
    }

    public void prevSunglassColor() {
        currSunglassColorDisplay--;
        if (currSunglassColorDisplay < 0) {
            currSunglassColorDisplay = colors.Length - 1;
            sunglassColorDisplay.color = colors[currSunglassColorDisplay];
        } else {
            sunglassColorDisplay.color = colors[currSunglassColorDisplay];
        }
        PlayerPrefs.SetInt("SelectedSunglassColor", currSunglassColorDisplay);
        sunglassDisplay.color = colors[currSunglassColorDisplay];
    }

    public void selectColor() {
        PlayerPrefs.SetInt("SelectedColor", currColorDisplay);
    }

    /// <summary>
    /// Reads the saved index, not currColorDisplay, so it returns the last stored selection.
    /// </summary>
    public Color getColor() {
        return colors[PlayerPrefs.GetInt("SelectedColor")];
    }

    /// <summary>
    /// Browsing only changes the displayed hat and its label; CurrentHat stays as it was.
    /// </summary>
    public void nextCostume() {
        currCostumeDisplay++;
        if (currCostumeDisplay >= costumes.Length) {
            currCostumeDisplay = 0;
            costumeDisplay.sprite = costumes[currCostumeDisplay];
        } else {
            costumeDisplay.sprite = costumes[currCostumeDisplay];
        }
        costumeDisplayText.text = costumes[currCostumeDisplay].name;
        updatePurchaseButtText();
    }

    public void nextSunglass() {
        currSunglassDisplay++;
        if (currSunglassDisplay >= sunglasses.Length) {
            currSunglassDisplay = 0;
            sunglassDisplay.sprite = sunglasses[currSunglassDisplay];
        } else {
            sunglassDisplay.sprite = sunglasses[currSunglassDisplay];
        }
        sunglassDisplayText.text = sunglasses[currSunglassDisplay].name;
        updateSunglassText();
    }

    /// <summary>
    /// Wraps from 0 to the last hat.
    /// </summary>
    public void prevCostume() {
        currCostumeDisplay--;
        if (currCostumeDisplay < 0) {
            currCostumeDisplay = costumes.Length - 1;
            costumeDisplay.sprite = costumes[currCostumeDisplay];
        } else {
            costumeDisplay.sprite = costumes[currCostumeDisplay];
        }
        costumeDisplayText.text = costumes[currCostumeDisplay].name;
        updatePurchaseButtText();
    }

    public void prevSunglasses() {
        currSunglassDisplay--;
        if (currSunglassDisplay < 0) {
            currSunglassDisplay = sunglasses.Length - 1;
            sunglassDisplay.sprite = sunglasses[currSunglassDisplay];
        } else {
            sunglassDisplay.sprite = sunglasses[currSunglassDisplay];
        }
        sunglassDisplayText.text = sunglasses[currSunglassDisplay].name;
        updateSunglassText();
    }

    /// <summary>
    /// "Equip" is only 5 characters, so it is tested first; the 8-character "Purchase" check runs
    /// only when that test fails.
    /// </summary>
    public void purchaseOrEquipCostume() {
        if (purchaseButt.text.Substring(0, 5) == "Equip") {
            PlayerPrefs.SetInt("CurrentHat", currCostumeDisplay);
        } else if (purchaseButt.text.Substring(0, 8) == "Purchase") {
            // E.g. with 12 keys and a price of 10 the hat is owned and 2 keys remain; the hat is
            // not equipped until the next click.
            if (PlayerPrefs.GetInt("babykeys") >= costumePrices[currCostumeDisplay]) {
                PlayerPrefs.SetInt("HasHat" + currCostumeDisplay, 1);
                int val = PlayerPrefs.GetInt("babykeys");
                val -= costumePrices[currCostumeDisplay];
                PlayerPrefs.SetInt("babykeys", val);
            } else {
                Debug.Log("not enough keys");
            }
        }
        // Refreshing the label after a purchase turns it into "Equip", so the next click equips
        // the hat.
        updatePurchaseButtText();
        babyKeys.text = PlayerPrefs.GetInt("babykeys") + "";
    }

    public void purchaseOrEquipSunglasses() {
        if (purchaseSunglassButtText.text.Substring(0, 5) == "Equip") {
            PlayerPrefs.SetInt("CurrentSunglasses", currSunglassDisplay);
        } else if (purchaseSunglassButtText.text.Substring(0, 8) == "Purchase") {
            if (PlayerPrefs.GetInt("babykeys") >= sunglassPrices[currSunglassDisplay]) {
                PlayerPrefs.SetInt("HasSunglasses" + currSunglassDisplay, 1);
                int val = PlayerPrefs.GetInt("babykeys");
                val -= sunglassPrices[currSunglassDisplay];
                PlayerPrefs.SetInt("babykeys", val);
            } else {
                Debug.Log("not enough keys");
            }
        }
        updateSunglassText();
        babyKeys.text = PlayerPrefs.GetInt("babykeys") + "";
    }

    /// <summary>
    /// The "Equip" and "Purchase" prefixes written here are what purchaseOrEquipCostume tests.
    /// </summary>
    void updatePurchaseButtText() {
        if (PlayerPrefs.GetInt("HasHat" + currCostumeDisplay) == 1) {
            purchaseButt.text = "Equip";
        } else {
            purchaseButt.text = "Purchase\n" + costumePrices[currCostumeDisplay] + " Keys";
        }
    }

    void updateSunglassText() {
        if (PlayerPrefs.GetInt("HasSunglasses" + currSunglassDisplay) == 1) {
            purchaseSunglassButtText.text = "Equip";
        } else {
            purchaseSunglassButtText.text = "Purchase\n" + sunglassPrices[currSunglassDisplay] + " Keys";
        }
    }

    /// <summary>
    /// The loops start at 1, so item 0 stays owned; the equipped hat and sunglasses return to index
    /// 0.
    /// </summary>
    void resetHatUnlocks() {
        PlayerPrefs.SetInt("CurrentHat", 0);
        PlayerPrefs.SetInt("CurrentSunglasses", 0);
        PlayerPrefs.SetInt("BoughtShop", 0);
        for (int i = 1; i < costumes.Length; i++) {
            PlayerPrefs.SetInt("HasHat" + i, 0);
        }
        for(int i = 1; i < sunglasses.Length; i++) {
            PlayerPrefs.SetInt("HasSunglasses" + i, 0);
        }
    }

    /// <summary>
    /// Starts at 1 because Player.Awake already marks item 0 as owned.
    /// </summary>
    public void unlockHatUnlocks() {
        for (int i = 1; i < costumes.Length; i++) {
            PlayerPrefs.SetInt("HasHat" + i, 1);
        }
        for (int i = 1; i < sunglasses.Length; i++) {
            PlayerPrefs.SetInt("HasSunglasses" + i, 1);
        }
    }

    /// <summary>
    /// When no rewarded video is ready, nothing is shown and no reward is given.
    /// </summary>
    public void ShowRewardedAd() {
        Debug.Log("here");
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult};
            Advertisement.Show("rewardedVideo", options);
        }
    }

    /// <summary>
    /// Only a finished ad rewards the player, e.g. 10 keys become 14; a skipped or failed ad only
    /// logs.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Reward the player with 4 keys.
                int val = PlayerPrefs.GetInt("babykeys");
                val += 4;
                PlayerPrefs.SetInt("babykeys", val);
                babyKeys.text = PlayerPrefs.GetInt("babykeys") + "";
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
