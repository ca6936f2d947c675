// The game scene "main": Game, its UI, the player, floor, ceiling, the Destoryer box round the screen and
// the five phases. The screen runs from x -12 to 12 and y -7 to 7; the floor's top is at y -3.5.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the main scene and wires every field that its classes read. The prefabs holder comes
    /// first so that every prefab below can be parented to it.
    /// </summary>
    static void main()
    {
        // Prefabs sit under an inactive holder: they never run and are never found by tag.
        GameObject prefabs = make("Prefabs");
        prefabs.SetActive(false);
        Game game = make("Game").AddComponent<Game>();
        // The menu shares the Game object, and both are handed the same lose screen below.
        MenuManager menu = game.gameObject.AddComponent<MenuManager>();
        game.gg = sound(game.gameObject, "game over");
        // The floor's centre is at y -4, and solid gives it a height of 1, so its top is at -3.5;
        // the ceiling's bottom is at 3.5.
        game.botCollider = solid("Floor", null, -4);
        game.topCollider = solid("Ceiling", null, 4);
        // A 24 by 14 trigger centred on the origin matches the screen's edges exactly.
        box(make("Destoryer"), 24, 14, true).gameObject.AddComponent<Destoryer>();
        game.scoreBox = text("Score");
        game.scoreBox.text = "0";
        game.scoreBox.gameObject.AddComponent<Animator>();
        game.healthBar = image("Health", null);
        game.livesSprites = new Image[] { image("Life1", "life"), image("Life2", "life"), image("Life3", "life") };
        // Spawn points sit at x 10, inside the right edge at 12. At y -3.2, a box 0.6 high reaches
        // down to -3.5, the floor's top.
        game.spawnSpot = make("KeySpawn", null, 10, -3.2f).transform;
        // The key is a prefab like the obstacles, but it is tagged Untagged.
        game.babyKey = thing("Key", prefabs, "Untagged", 0.5f, 0.5f);
        game.babyKey.AddComponent<BabyKey>();

        // The order here matches the phases built at the end, so pauseScreens[i] carries the name
        // of phases[i].
        string[] phaseNames = { "Kitchen", "Outside", "Pool", "Sky", "Graveyard" };
        game.pauseScreens = new GameObject[phaseNames.Length];
        for (int i = 0; i < phaseNames.Length; i++)
        {
            game.pauseScreens[i] = make(phaseNames[i] + "Pause");
            make("Paused", game.pauseScreens[i]).AddComponent<Text>().text = phaseNames[i];
            // Each pause screen has its own button named Play, so only the active one can be
            // tapped.
            button("Play", game.pauseScreens[i], game.pauseGame);
        }

        GameObject lose = make("LoseScreen");
        menu.loseScreen = lose;
        game.loseScreen = lose;
        game.scoreText = text("LoseScore", lose);
        game.babyKeys = text("Keys", lose);
        game.livesLeft = text("LivesLeft", lose);
        // The lose screen's Play button also carries a Text so that its label can be changed; the
        // label starts as "Play".
        game.playButton = button("Play", lose, menu.ShowAdloadLevel).gameObject.AddComponent<Text>();
        game.playButton.text = "Play";
        button("Retry", lose, menu.loadLevel);
        button("Home", lose, menu.ShowAdloadHome);
        button("Share", lose, menu.shareToFB);
        button("Ad", lose, game.showAd);
        // Each house ad holds Get and Close buttons. The two ads differ only in the close method
        // that their Close button calls.
        menu.WYDadHome = make("HouseAdHome");
        button("Get", menu.WYDadHome, menu.loadWYD);
        button("Close", menu.WYDadHome, menu.closeAdHome);
        menu.WYDadLevel = make("HouseAdLevel");
        button("Get", menu.WYDadLevel, menu.loadWYD);
        button("Close", menu.WYDadLevel, menu.closeAdLevel);

        player();
        // The phases are built last, in the order used for the pause screens above.
        game.phases = new GameObject[] { kitchen(prefabs), outside(prefabs), pool(prefabs), sky(prefabs), graveyard(prefabs) };
    }

    static void player()
    {
        // Children are placed at world positions around the body at (-5, -3). The body's 0.8 by 1
        // box runs from y -3.5 to -2.5, so it rests on the floor's top.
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
        // The hat and the sunglasses start without a sprite; the arrays set below hold the ones to
        // choose from.
        player.hat = sprite(make("Hat", body, -5, -2.4f), null);
        player.sunglass = sprite(make("Sunglasses", body, -5, -2.8f), null);
        sprite(make("Legs", body, -5, -3.4f), "legs");
        // The two fire sprites are kept as objects, not as renderers.
        player.fireHead = sprite(make("FireHead", body, -5, -2.5f), "fire").gameObject;
        player.fireBod = sprite(make("FireBody", body, -5, -3), "fire").gameObject;
        // The feet sit at -3.6, 0.1 below the body's box and so inside the floor.
        player.ground = make("Feet", body, -5, -3.6f).transform;
        player.hats = hats;
        player.sunglasses = sunglasses;
    }

    static GameObject kitchen(GameObject prefabs)
    {
        GameObject phase = make("Kitchen");
        Kitchen kitchen = phase.AddComponent<Kitchen>();
        // scrollers returns the background first and the ground second.
        GameObject[] scenery = scrollers(phase);
        kitchen.backgroundScroller = scenery[0];
        kitchen.groundScroller = scenery[1];
        kitchen.spawnSpot = make("KitchenSpawn", phase, 10, -3.2f).transform;
        kitchen.obstacles = new GameObject[] { thing("Pot", prefabs, "obstacle", 0.6f, 0.6f), thing("Chair", prefabs, "obstacle", 0.6f, 0.6f) };
        // Every pickup made by pickup carries a health change of -25.
        kitchen.pickups = new GameObject[] { pickup("Cookie", prefabs, -25) };
        // The explosion is a prefab with no box and no movement, unlike the objects made by thing.
        kitchen.explosion = make("Explosion", prefabs);
        sprite(kitchen.explosion, "explosion");
        kitchen.explosion.AddComponent<Explosion>().explosion = sound(kitchen.explosion, "explosion");
        return phase;
    }

    static GameObject outside(GameObject prefabs)
    {
        GameObject phase = make("Outside");
        Outside outside = phase.AddComponent<Outside>();
        GameObject[] scenery = scrollers(phase);
        outside.backgroundScroller = scenery[0];
        outside.groundScroller = scenery[1];
        outside.spawnSpot = make("OutsideSpawn", phase, 10, -3.2f).transform;
        GameObject frog = thing("Frog", prefabs, "obstacle", 0.6f, 0.6f);
        // Of the obstacles built in this scene, only the frog has a Rigidbody2D, and it falls at
        // twice normal gravity.
        frog.AddComponent<Rigidbody2D>().gravityScale = 2;
        frog.AddComponent<Animator>();
        Jumper jumper = frog.AddComponent<Jumper>();
        jumper.jumpHeight = 2;
        // The frog is built at the origin, so its feet at y -0.4 sit 0.1 below its 0.6 high box,
        // as the player's feet do.
        jumper.ground = make("FrogFeet", frog, 0, -0.4f).transform;
        jumper.jumpSound = sound(frog, "frog jump");
        // The thrower is built by hand rather than with thing, so it gets the obstacle tag and a
        // box but no MoveAcrossScreen.
        GameObject thrower = make("Thrower", prefabs);
        thrower.tag = "obstacle";
        sprite(thrower, "thrower");
        box(thrower, 0.6f, 0.6f, true);
        thrower.AddComponent<Animator>();
        // The Pill pickup goes to the thrower, not to the phase's pickups.
        thrower.AddComponent<Thrower>().pill = pickup("Pill", prefabs, -25);
        outside.obstacles = new GameObject[] { frog, thrower };
        outside.pickups = new GameObject[] { pickup("Bottle", prefabs, -25) };
        outside.waterSplash = make("Splash", prefabs);
        sprite(outside.waterSplash, "splash");
        return phase;
    }

    static GameObject pool(GameObject prefabs)
    {
        GameObject phase = make("Pool");
        Pool pool = phase.AddComponent<Pool>();
        // The pool keeps no reference to its scrollers.
        scrollers(phase);
        // A second solid at the floor's height, made as a child of the Pool phase object.
        solid("PoolFloor", phase, -4);
        pool.spawnSpot = make("PoolSpawn", phase, 10, -3.2f).transform;
        pool.obstacles = new GameObject[] { thing("Duck", prefabs, "obstacle", 0.6f, 0.6f) };
        pool.bubble = make("Bubble", prefabs);
        sprite(pool.bubble, "bubble");
        // The bubble moves up the screen instead of across it.
        pool.bubble.AddComponent<MoveUpScreen>();
        pool.grillScene = make("GrillScene", phase);
        sprite(pool.grillScene, "grill");
        pool.scream = sound(phase, "scream");
        return phase;
    }

    static GameObject sky(GameObject prefabs)
    {
        GameObject phase = make("Sky");
        Sky sky = phase.AddComponent<Sky>();
        scrollers(phase);
        sky.fireDad = make("FireDad", phase, 10, 0);
        sprite(sky.fireDad, "fire dad");
        sky.fireDad.AddComponent<Animator>();
        // Unlike the other phases, this spawn spot is stored as the object, not as its transform.
        // It sits at x 11, one unit further right than the other spawns.
        sky.spawnSpot = make("FireDadHand", phase, 11, -2);
        GameObject fireball = thing("Fireball", prefabs, "obstacle", 0.6f, 0.6f);
        make("Flame", fireball).AddComponent<ContinuousRotate>();
        sky.obstacles = new GameObject[] { fireball };
        // One speed for every border piece, so that the border has no gaps.
        sky.borderObj = thing("Border", prefabs, "obstacleBorder", 1.6f, 0.5f);
        sky.borderObj.GetComponent<MoveAcrossScreen>().minSpeed = 10;
        sky.borderObj.GetComponent<MoveAcrossScreen>().maxSpeed = 10;
        // Border pieces start at y 4 and y -4, the centres of the ceiling and the floor.
        sky.topSpawnSpot = make("TopSpawn", phase, 11, 4).transform;
        sky.botSpawnSpot = make("BottomSpawn", phase, 11, -4).transform;
        return phase;
    }

    static GameObject graveyard(GameObject prefabs)
    {
        GameObject phase = make("Graveyard");
        Graveyard graveyard = phase.AddComponent<Graveyard>();
        scrollers(phase);
        // At y -2.25, the bottom of the 2.5 high tombstone is at -3.5, the floor's top.
        graveyard.spawnSpot = make("GraveyardSpawn", phase, 10, -2.25f).transform;
        graveyard.obstacles = new GameObject[] { thing("Tombstone", prefabs, "obstacle", 0.6f, 2.5f) };
        return phase;
    }

    // The phase's background and ground.
    static GameObject[] scrollers(GameObject phase)
    {
        // The background scrolls at speed 1 with tiles of 18, and the ground at speed 8 with tiles
        // of 2.
        return new GameObject[] { scroller(phase.name + "Background", phase, 1, 18), scroller(phase.name + "Ground", phase, 8, 2) };
    }

    // A prefab that moves left across the screen.
    static GameObject thing(string name, GameObject prefabs, string tag, float width, float height)
    {
        // Each thing gets a sprite of its own name and a trigger box, so other bodies overlap it
        // rather than collide with it.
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
        // Solids are on the ground layer and are the only boxes in this scene that are not
        // triggers. They are 30 wide, so they reach past both screen edges.
        obj.layer = LayerMask.NameToLayer("ground");
        box(obj, 30, 1, false);
        return obj;
    }
}
