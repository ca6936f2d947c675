/*
 * Checks the shop: browsing hats, sunglasses and both color pickers with wraparound, buying and
 * equipping with keys, the ad reward, the store's answers when nothing is paid, and paid purchases
 * handed straight to the Purchaser. The shop helper empties the store and sets a key count. It
 * then restarts to Home, opens the shop, runs the given commands and returns only the last printed
 * screen. Later Play.run calls in a test act on that same running shop, so state carries over
 * between steps.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests
{
    static string shop(int keys, params string[] commands)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("babykeys", keys);
        // restart keeps the key count just set, and Play.last trims the output to the final
        // screen.
        return Play.last(Play.restart("wait 6.5", "tap Shop") + Play.run(commands));
    }

    [Fact]
    public void browsingStepsBothWaysAndWraps()
    {
        string output = shop(0, "tap NextHat");
        Assert.Contains("HatName: Beanie", output);
        Assert.Contains("BuyHat: Purchase\\n5 Keys", output);
        // Two steps back from Beanie reach Crown, so stepping back wraps from the start of the
        // list to its end.
        Assert.Contains("HatName: Crown", Play.run("tap PrevHat", "tap PrevHat"));
        Assert.Contains("SunglassesName: Aviators", Play.run("tap PrevSunglasses"));
        // Stepping back from none reaches Aviators, and stepping forward returns to none.
        Assert.Contains("SunglassesName: none", Play.run("tap NextSunglasses"));
        Assert.Contains("Hat: Crown yellow", Play.run("tap PrevColor"));
        Assert.Contains("Hat: Crown white", Play.run("tap NextColor"));
        // Stepping back from white gives yellow and forward returns to white, stored as index 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedColor"));
        Assert.Contains("Sunglasses: none yellow", Play.run("tap PrevSunglassColor"));
        Assert.Contains("SunglassColor: swatch white", Play.run("tap NextSunglassColor"));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedSunglassColor"));
    }

    [Fact]
    public void keysBuyAndEquipWhatTheMenuBabyThenWears()
    {
        // With 10 keys, Beanie costs 5, leaving 5 and turning the button into Equip.
        string output = shop(10, "tap NextHat", "tap BuyHat");
        Assert.Contains("BuyHat: Equip", output);
        Assert.Contains("Keys: 5", output);
        // The second tap equips; the next hat costs 10 keys, which 5 can't pay, so the count is
        // unchanged.
        output = Play.run("tap BuyHat", "tap NextHat", "tap BuyHat");
        Assert.Contains("log: not enough keys", output);
        Assert.Contains("BuyHat: Purchase\\n10 Keys", Play.last(output));
        Assert.Equal(5, PlayerPrefs.GetInt("babykeys"));
        // Round Shades costs the last 5 keys, the second tap equips them, and one NextColor step
        // is expected to make the hat blue.
        Play.run("tap NextSunglasses", "tap BuySunglasses", "tap BuySunglasses", "tap NextColor");
        Assert.Equal(0, PlayerPrefs.GetInt("babykeys"));
        output = Play.last(Play.run("tap Back"));
        Assert.Contains("Baby Hat: Beanie blue", output);
        Assert.Contains("Baby Sunglasses: Round Shades white", output);
        // Starting play puts the bought items on the player's hat and sunglass sprites.
        Play.run("tap Play");
        Assert.Equal("Beanie", Player.player.hat.sprite.name);
        Assert.Equal(Color.blue, Player.player.hat.color);
        Assert.Equal("Round Shades", Player.player.sunglass.sprite.name);
    }

    [Fact]
    public void finishedAdGivesFourKeys()
    {
        // Starting from 1 key, a finished ad adds 4 for a total of 5.
        string output = shop(1, "tap WatchAd");
        Assert.Contains("Keys: 5", output);
        Assert.Equal(5, PlayerPrefs.GetInt("babykeys"));
    }

    [Fact]
    public void storeAnswersUnpaidAndRestoreIsNotSupported()
    {
        shop(0);
        // With nothing paid, both purchases fail and restore is refused, so neither keys nor
        // BoughtShop change.
        string output = Play.run("tap BuyShop", "tap BuyKeys", "tap Subscribe", "tap Restore");
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'nonconsumable.buyshop'", output);
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'subscription'", output);
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", output);
        Assert.Equal(0, PlayerPrefs.GetInt("babykeys"));
        Assert.Equal(0, PlayerPrefs.GetInt("BoughtShop"));
    }

    [Fact]
    public void paidPurchasesGrantKeysOrTheWholeShop()
    {
        shop(0);
        Purchaser purchaser = Engine.objects.Find(obj => obj.name == "Shop").GetComponent<Purchaser>();
        // Calling ProcessPurchase directly acts as a paid purchase; "consumable" grants 10 keys.
        purchaser.ProcessPurchase(new PurchaseEventArgs(new Product("consumable")));
        Assert.Equal(10, PlayerPrefs.GetInt("babykeys"));
        purchaser.ProcessPurchase(new PurchaseEventArgs(new Product("nonconsumable.buyshop")));
        Assert.Equal(1, PlayerPrefs.GetInt("BoughtShop"));
        // Once BoughtShop is 1, reopening the shop offers Equip on hats without buying and hides
        // the ad and buy-shop buttons.
        string output = Play.last(Play.run("tap Back", "tap Shop", "tap PrevHat"));
        Assert.Contains("BuyHat: Equip", output);
        Assert.DoesNotContain("WatchAd", output);
        Assert.DoesNotContain("BuyShop", output);
    }
}
