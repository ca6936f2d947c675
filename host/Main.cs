// The game scene "main": Game, its UI, the player, floor, ceiling, the Destoryer box round the screen and
// the five phases. The screen runs from x -12 to 12 and y -7 to 7; the floor's top is at y -3.5.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void main()
    {
        // Prefabs sit under an inactive holder: they never run and are never found by tag.
        GameObject prefabs = make("Prefabs");
        prefabs.SetActive(false);
        Game game = make("Game").AddComponent<Game>();
        MenuManager menu = game.gameObject.AddComponent<MenuManager>();
        game.gg = sound(game.gameObject, "game over");
        game.botCollider = solid("Floor", null, -4);
        game.topCollider = solid("Ceiling", null, 4);
        box(make("Destoryer"), 24, 14, true).gameObject.AddComponent<Destoryer>();
        game.scoreBox = text("Score");
        game.scoreBox.text = "0";
        game.scoreBox.gameObject.AddComponent<Animator>();
        game.healthBar = image("Health", null);
        game.livesSprites = new Image[] { image("Life1", "life"), image("Life2", "life"), image("Life3", "life") };
        game.spawnSpot = make("KeySpawn", null, 10, -3.2f).transform;
        game.babyKey = thing("Key", prefabs, "Untagged", 0.5f, 0.5f);
        game.babyKey.AddComponent<BabyKey>();

        string[] phaseNames = { "Kitchen", "Outside", "Pool", "Sky", "Graveyard" };
        game.pauseScreens = new GameObject[phaseNames.Length];
        for (int i = 0; i < phaseNames.Length; i++)
        {
            game.pauseScreens[i] = make(phaseNames[i] + "Pause");
            make("Paused", game.pauseScreens[i]).AddComponent<Text>().text = phaseNames[i];
            button("Play", game.pauseScreens[i], game.pauseGame);
        }

        GameObject lose = make("LoseScreen");
        menu.loseScreen = lose;
        game.loseScreen = lose;
        game.scoreText = text("LoseScore", lose);
        game.babyKeys = text("Keys", lose);
        game.livesLeft = text("LivesLeft", lose);
        game.playButton = button("Play", lose, menu.ShowAdloadLevel).gameObject.AddComponent<Text>();
        game.playButton.text = "Play";
        button("Retry", lose, menu.loadLevel);
        button("Home", lose, menu.ShowAdloadHome);
        button("Share", lose, menu.shareToFB);
        button("Ad", lose, game.showAd);
        menu.WYDadHome = make("HouseAdHome");
        button("Get", menu.WYDadHome, menu.loadWYD);
        button("Close", menu.WYDadHome, menu.closeAdHome);
        menu.WYDadLevel = make("HouseAdLevel");
        button("Get", menu.WYDadLevel, menu.loadWYD);
        button("Close", menu.WYDadLevel, menu.closeAdLevel);

        player();
        game.phases = new GameObject[] { kitchen(prefabs), make("Outside"), make("Pool"), make("Sky"), make("Graveyard") };
    }

    static void player()
    {
        GameObject body = make("Player", null, -5, -3);
        body.tag = "Player";
        Player player = body.AddComponent<Player>();
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Animator>();
        box(body, 0.8f, 1, true);
        player.jump = sound(body, "jump");
        player.eat = sound(body, "eat");
        player.swim = sound(body, "swim");
        player.fly = sound(body, "fly");
        player.gravShift = sound(body, "gravity shift");
        sprite(make("Body", body, -5, -3), "baby");
        player.hat = sprite(make("Hat", body, -5, -2.4f), null);
        player.sunglass = sprite(make("Sunglasses", body, -5, -2.8f), null);
        sprite(make("Legs", body, -5, -3.4f), "legs");
        player.fireHead = sprite(make("FireHead", body, -5, -2.5f), "fire").gameObject;
        player.fireBod = sprite(make("FireBody", body, -5, -3), "fire").gameObject;
        player.ground = make("Feet", body, -5, -3.6f).transform;
        player.hats = hats;
        player.sunglasses = sunglasses;
    }

    static GameObject kitchen(GameObject prefabs)
    {
        GameObject phase = make("Kitchen");
        Kitchen kitchen = phase.AddComponent<Kitchen>();
        kitchen.backgroundScroller = scroller("KitchenBackground", phase, 1, 18);
        kitchen.groundScroller = scroller("KitchenGround", phase, 8, 2);
        kitchen.spawnSpot = make("KitchenSpawn", phase, 10, -3.2f).transform;
        kitchen.obstacles = new GameObject[] { thing("Pot", prefabs, "obstacle", 0.6f, 0.6f), thing("Chair", prefabs, "obstacle", 0.6f, 0.6f) };
        kitchen.pickups = new GameObject[] { pickup("Cookie", prefabs, -25) };
        kitchen.explosion = make("Explosion", prefabs);
        sprite(kitchen.explosion, "explosion");
        kitchen.explosion.AddComponent<Explosion>().explosion = sound(kitchen.explosion, "explosion");
        return phase;
    }

    // A prefab that moves left across the screen.
    static GameObject thing(string name, GameObject prefabs, string tag, float width, float height)
    {
        GameObject obj = make(name, prefabs);
        obj.tag = tag;
        sprite(obj, name);
        box(obj, width, height, true);
        obj.AddComponent<MoveAcrossScreen>();
        return obj;
    }

    static GameObject pickup(string name, GameObject prefabs, int healthChange)
    {
        GameObject obj = thing(name, prefabs, "pickup", 0.5f, 0.5f);
        obj.AddComponent<PickUp>().healthChangeToPlayer = healthChange;
        return obj;
    }

    static GameObject scroller(string name, GameObject phase, float speed, float tileSize)
    {
        GameObject obj = make(name, phase);
        sprite(obj, name);
        Scroller scroller = obj.AddComponent<Scroller>();
        scroller.scrollSpeed = speed;
        scroller.tileSize = tileSize;
        return obj;
    }

    static GameObject solid(string name, GameObject parent, float y)
    {
        GameObject obj = make(name, parent, 0, y);
        obj.layer = LayerMask.NameToLayer("ground");
        box(obj, 30, 1, false);
        return obj;
    }
}
