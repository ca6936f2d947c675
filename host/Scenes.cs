// The game's scenes, built from the real classes of src/ as a Unity scene holds them, in build order.
// The art is placeholder: a sprite is only its name.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Build index of main: register adds Unity, Logo, Home, Shop and main in that order, so main
    /// is 4.
    /// </summary>
    public const int MAIN = 4;

    // One list each, worn by the menu baby and the player and sold in the shop; entry 0 is "none".
    public static Sprite[] hats = sprites("none", "Beanie", "Top Hat", "Party Hat", "Crown");
    /// <summary>
    /// Prices run alongside the sprites: hatPrices[i] is the price of hats[i], and "none" costs 0.
    /// </summary>
    public static int[] hatPrices = { 0, 5, 10, 15, 30 };
    public static Sprite[] sunglasses = sprites("none", "Round Shades", "Star Shades", "Aviators");
    public static int[] sunglassPrices = { 0, 5, 10, 20 };

    /// <summary>
    /// The order of these calls sets the build index; index 0, the Unity splash, is the one
    /// Host.start loads.
    /// </summary>
    public static void register()
    {
        SceneManager.register("Unity", unity);
        SceneManager.register("Logo", logo);
        SceneManager.register("Home", home);
        SceneManager.register("Shop", shop);
        SceneManager.register("main", main);
    }

    static void unity()
    {
        make("Unity Splash").AddComponent<UnityScene>();
    }

    static void logo()
    {
        GameObject screen = make("Logo Screen");
        sprite(make("Logo", screen), "logo");
        Image fade = make("Fade", screen).AddComponent<Image>();
        // The fade starts as fully transparent black.
        fade.color = new Color(0, 0, 0, 0);
        screen.AddComponent<LogoScreen>().img = fade;
    }

    static void home()
    {
        MenuManager menu = make("Menu").AddComponent<MenuManager>();
        menu.highScore = text("HighScore");
        menu.babyKeys = text("Keys");
        button("Play", null, menu.loadMain);
        button("Shop", null, menu.loadShop);
        button("Options", null, menu.openOptions);
        button("Share", null, menu.shareToFB);
        menu.fbCheck = button("Facebook", null, menu.checkFaceBookPage).gameObject;
        menu.optionsMenu = make("Options Menu");
        menu.toggle = make("Mute", menu.optionsMenu).AddComponent<Toggle>();
        // The toggle's listener takes no argument; Host.tap flips isOn before invoking it.
        menu.toggle.onValueChanged.AddListener(menu.muteSound);
        button("Close", menu.optionsMenu, menu.closeOptions);
        MenuBaby baby = make("Menu Baby").AddComponent<MenuBaby>();
        // The menu baby, the player and the shop are given the same arrays, not copies, so an
        // index means the same item in each.
        baby.hats = hats;
        baby.sunglasses = sunglasses;
        baby.hat = sprite(make("Baby Hat", baby.gameObject), null);
        baby.sunglass = sprite(make("Baby Sunglasses", baby.gameObject), null);
    }

    static void shop()
    {
        GameObject screen = make("Shop");
        ShopManager shop = screen.AddComponent<ShopManager>();
        Purchaser purchaser = screen.AddComponent<Purchaser>();
        // A MenuManager is added to the shop only to give Back its loadHome.
        button("Back", null, screen.AddComponent<MenuManager>().loadHome);
        shop.babyKeys = text("Keys");
        shop.characterDisplay = image("Baby", "baby");
        shop.costumes = hats;
        shop.costumePrices = hatPrices;
        shop.costumeDisplay = image("Hat", null);
        shop.costumeDisplayText = text("HatName");
        shop.colorDisplay = image("HatColor", "swatch");
        button("NextHat", null, shop.nextCostume);
        button("PrevHat", null, shop.prevCostume);
        button("NextColor", null, shop.nextColor);
        button("PrevColor", null, shop.prevColor);
        button("SelectColor", null, shop.selectColor);
        // The buy buttons carry a Text that the shop can relabel.
        shop.purchaseButt = button("BuyHat", null, shop.purchaseOrEquipCostume).gameObject.AddComponent<Text>();
        shop.sunglasses = sunglasses;
        shop.sunglassPrices = sunglassPrices;
        shop.sunglassDisplay = image("Sunglasses", null);
        shop.sunglassDisplayText = text("SunglassesName");
        shop.sunglassColorDisplay = image("SunglassColor", "swatch");
        button("NextSunglasses", null, shop.nextSunglass);
        button("PrevSunglasses", null, shop.prevSunglasses);
        button("NextSunglassColor", null, shop.nextSunglassColor);
        button("PrevSunglassColor", null, shop.prevSunglassColor);
        shop.purchaseSunglassButtText = button("BuySunglasses", null, shop.purchaseOrEquipSunglasses).gameObject.AddComponent<Text>();
        shop.watchAd = button("WatchAd", null, shop.ShowRewardedAd);
        shop.buyShop = button("BuyShop", null, purchaser.BuyNonConsumable);
        button("BuyKeys", null, purchaser.BuyConsumable);
        button("Subscribe", null, purchaser.BuySubscription);
        button("Restore", null, purchaser.RestorePurchases);
    }

    static Sprite[] sprites(params string[] names)
    {
        // One new Sprite is made per name, in the same order, and each sprite holds only its name.
        Sprite[] list = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            list[i] = new Sprite();
            list[i].name = names[i];
        }
        return list;
    }

    /// <summary>
    /// The parent is set before the position, and the position is a world position. With no
    /// optional arguments, an object has no parent and sits at the origin.
    /// </summary>
    static GameObject make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
        {
            obj.transform.parent = parent.transform;
        }
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    static Text text(string name, GameObject parent = null)
    {
        return make(name, parent).AddComponent<Text>();
    }

    static Button button(string name, GameObject parent, Action handler)
    {
        Button button = make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(handler);
        return button;
    }

    /// <summary>
    /// Images are always made at the top level, without a parent. With a null name they get no
    /// sprite, and Host.show then skips them.
    /// </summary>
    static Image image(string name, string spriteName)
    {
        Image image = make(name).AddComponent<Image>();
        if (spriteName != null)
        {
            // Each call makes a new Sprite, so two images with the same name still hold different
            // Sprite objects.
            image.sprite = sprites(spriteName)[0];
        }
        return image;
    }

    static SpriteRenderer sprite(GameObject obj, string name)
    {
        SpriteRenderer renderer = obj.AddComponent<SpriteRenderer>();
        if (name != null)
        {
            renderer.sprite = sprites(name)[0];
        }
        return renderer;
    }

    static Collider2D box(GameObject obj, float width, float height, bool trigger)
    {
        Collider2D collider = obj.AddComponent<Collider2D>();
        collider.size = new Vector2(width, height);
        // trigger chooses between a box that only overlaps and a solid one.
        collider.isTrigger = trigger;
        return collider;
    }

    static AudioSource sound(GameObject obj, string clip)
    {
        AudioSource source = obj.AddComponent<AudioSource>();
        // Here a clip is given by its name.
        source.clip = clip;
        return source;
    }
}
