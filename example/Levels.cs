/*
 * Builds each of the game's three levels in code and hands the build methods to Host by name, so
 * that loading an index runs the matching method and creates that level's objects. Small helpers
 * give an object its position, a sprite named after it, and where needed a Rigidbody2D, a box
 * collider or both. The level methods then add the game's scripts and point their fields at one
 * another and at placeholder art. Objects from Host.Prefab take no part in play and serve as
 * templates for Instantiate.
 */
using UnityEngine;

/// <summary>
/// The game's levels in build order, each built in code as its scene would hold it. Art, sounds
/// and materials are blank placeholders named after the fields or objects that hold them. The
/// camera shows 6 x 10 units; Level_1 starts it at y 3.5, the Shop at 0.
/// </summary>
public static class Levels {
    /// <summary>
    /// Host.Level appends to a list, so the order here is the build index: Zastavka 0, Level_1 1,
    /// Shop 2. A second call would add three more entries after these.
    /// </summary>
    public static void Register() {
        Host.Level("Zastavka", Splash);
        Host.Level("Level_1", Level1);
        Host.Level("Shop", Shop);
    }

    static void Splash() {
        MainCamera(0);
        Put(new GameObject("Zastavka"), 0, 0).AddComponent<Zastavka>();
    }

    static void Level1() {
        // With the camera at y 3.5, 80 pixels a unit and a 480 x 800 screen, a world point (x, y)
        // shows at x * 80 + 240, (y - 3.5) * 80 + 400. For example, Sound at 2.3, 7.8 lands on
        // 424, 744.
        var camera = MainCamera(3.5f);
        // The 6 x 10 box is centred on the camera and fills the whole view, so every tap lands at
        // least on it. At z 1 it lies behind the buttons at z 0, so where both hold a point, the
        // nearer button is the one hit.
        Collide(Put(new GameObject("PlayArea"), 0, 3.5f, 1), 6, 10);

        // With the side movers' gravity of -0.8, the bubble rises at 0.08 units/s²: y 49 after
        // 35 s of play, where the phase's rows wait a little higher.
        var bubble = Put(new GameObject("Bubble") { tag = "Bubble" }, 0, 0);
        Body(bubble, -0.1f);
        // This is a plain 1 x 1 box. Contacts are only checked for pairs where at least one side
        // has a body, so the bubble's body is what lets the spawned stones, spikes and crystals
        // reach it.
        Collide(bubble);
        // The same DestroyManager instance is handed to MouseManager and to ScoreManager, so both
        // read one hasLost.
        var destroyManager = bubble.AddComponent<DestroyManager>();

        // GameManager gets no sprite and no collider, so no tap ever lands on it. It only hosts
        // MouseManager, ScoreManager and Mod_1_Spawn.
        var mm = new GameObject("GameManager").AddComponent<MouseManager>();
        mm.bubble = bubble;
        mm.bubbleStart = Art<AudioClip>("bubbleStart");
        mm.destroyManager = destroyManager;
        mm.targetBubble = bubble.transform;
        mm.targetCamera = camera;
        mm.bem = bubble.AddComponent<BubbleEasyMove>();
        // Each button is a 1 x 1 box with a still body (gravity scale 0) at z 0, in front of the
        // play area. The Exit and share buttons sit at y -0.8, the bottom edge of the view.
        mm.soundButton = Button("Sound", 2.3f, 7.8f);
        mm.shopButton = Button("ShopButton", -2.3f, 7.8f);
        mm.exitButton = Button("Exit", -2.3f, -0.8f);
        mm.vkShare = Button("VkShare", 1.2f, -0.8f);
        mm.twitterShare = Button("TwitterShare", 2.3f, -0.8f);
        // SoundScript needs the mm back-reference, and so do the shop and share buttons below. All
        // of them reach the game through the one MouseManager.
        var sound = mm.soundButton.AddComponent<SoundScript>();
        sound.mm = mm;
        sound.onSound = Art<Sprite>("onSound");
        sound.offSound = Art<Sprite>("offSound");
        mm.shopButton.AddComponent<ShopButton>().mm = mm;
        mm.twitterShare.AddComponent<TwitterShare>().mm = mm;
        mm.vkShare.AddComponent<VkShare>().mm = mm;

        var sm = mm.gameObject.AddComponent<ScoreManager>();
        sm.mouseManager = mm;
        sm.destroyManager = destroyManager;
        // Title and TapToPlay get sprites but no colliders, so a tap on them falls through to the
        // play area behind.
        sm.bubbleDash = Put(new GameObject("Title"), 0, 6);
        sm.taptoPlay = Put(new GameObject("TapToPlay"), 0, 2).AddComponent<TapToPlay>();
        sm.retryBut = Art<Texture>("retryBut");
        sm.scoreBut = Art<Texture>("scoreBut");
        sm.crystalTex = Art<Texture>("crystalTex");

        var spawn = mm.gameObject.AddComponent<Mod_1_Spawn>();
        spawn.mm = mm;
        // The mod1 spots form one column at x 0 and y 60, 61.5 and 63. The mod2 spots form a row
        // at y 60 with four lanes 1.5 apart, from x -2.25 to 2.25.
        spawn.mod1Spawner_1 = Spot(60);
        spawn.mod1Spawner_2 = Spot(61.5f);
        spawn.mod1Spawner_3 = Spot(63);
        spawn.mod2Spawner_1 = Spot(60, -2.25f);
        spawn.mod2Spawner_2 = Spot(60, -0.75f);
        spawn.mod2Spawner_3 = Spot(60, 0.75f);
        spawn.mod2Spawner_4 = Spot(60, 2.25f);
        // The spike is a 0.8 trigger box with a still body, so it touches objects that have no
        // body too.
        spawn.spike = Put(Host.Prefab("Spike"), 0, 0);
        spawn.spike.tag = "Destroyer";
        Body(spawn.spike, 0);
        Collide(spawn.spike, 0.8f, 0.8f, true);
        spawn.spike.AddComponent<SpikeDestroy>();
        // The stone is a solid box with no body, so only body-holders such as the bubble touch it.
        // The contact arrives as a collision, not a trigger.
        spawn.stone = Put(Host.Prefab("Stone"), 0, 0);
        spawn.stone.tag = "Destroyer";
        Collide(spawn.stone, 1.5f, 1);
        spawn.stone.AddComponent<StoneCrash>();
        spawn.crystal = Crystal("Crystal");
        spawn.crystal2 = Crystal("Crystal2");
        // One crystal lies on the way up, before the first phase.
        Object.Instantiate(spawn.crystal, new Vector3(0, 10, 0), Quaternion.identity);

        // The spawn spot sits at x 6.3, y 18. The template lies at z 2, behind everything else.
        var background = new GameObject("BackGroundSpawn").AddComponent<RightBackGroundSpawn>();
        background.spawner = Spot(18, 6.3f);
        background.backGround = Put(Host.Prefab("BackGround"), 0, 0, 2);

        // Both side movers have still bodies and no colliders, so they never take part in
        // contacts.
        Body(Put(new GameObject("MoveRight"), -2, 20, 0.5f), 0).gameObject.AddComponent<MoveRight>();
        Body(Put(new GameObject("Movelefty"), 2, 30, 0.5f), 0).gameObject.AddComponent<Movelefty>();

        // Off the bubble's way up until the phase: a round that passes the phase's rows ends here.
        var monster = Put(new GameObject("Monstr_1") { tag = "Destroyer" }, 0, 80);
        Collide(monster, 1, 1, true);
        monster.AddComponent<Monstr_1>().monstr_1_2 = Art<Sprite>("monstr_1_2");

        // Ten materials are named bubbles[0] to bubbles[9], one for each of the shop's ten skins.
        var trail = new GameObject("miniBubbles");
        trail.AddComponent<ParticleSystem>();
        trail.AddComponent<ParticleSystemRenderer>();
        var mini = trail.AddComponent<miniBubbleActivate>();
        mini.mouseManager = mm;
        mini.scoreManager = sm;
        mini.bubbles = new Material[10];
        for (int i = 0; i < 10; i++) {
            mini.bubbles[i] = Art<Material>("bubbles[" + i + "]");
        }
    }

    static void Shop() {
        MainCamera(0);
        var shop = new GameObject("ShopScript").AddComponent<ShopScript>();
        shop.crystalTex = Art<Texture>("crystalTex");
        // galka sits at z -1 with a sprite but no collider, so a tap on it passes through to the
        // skin underneath.
        shop.galka = Put(new GameObject("galka"), 0, 0, -1);
        shop.bubbles = new GameObject[10];
        shop.prices = new GameObject[9];
        // Three rows of three priced skins, the free skin bubbles[9] below them.
        for (int i = 0; i < 10; i++) {
            // For example, i = 4 gives x 0, y 0.7, and i = 9 gives x 0, y -2.9. With the camera at
            // 0, those points show at 240, 456 and 240, 168.
            float x = i < 9 ? -1.8f + 1.8f * (i % 3) : 0, y = i < 9 ? 2.5f - 1.8f * (i / 3) : -2.9f;
            shop.bubbles[i] = Put(new GameObject("bubbles[" + i + "]"), x, y);
            Body(shop.bubbles[i], 0);
            Collide(shop.bubbles[i]);
            if (i < 9) {
                // A price label sits 0.7 units under its skin and has no collider. The free skin
                // gets no label.
                shop.prices[i] = Put(new GameObject("prices[" + i + "]"), x, y - 0.7f);
            }
        }
    }

    /// <summary>
    /// Each call makes a fresh empty asset whose only content is its name, which is what the
    /// printed lines and Host.Look show.
    /// </summary>
    static T Art<T>(string name) where T : Object, new() => new T { name = name };

    static Transform MainCamera(float y) {
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        // The camera stays 10 units in front of the plane at z 0. Only its x and y set what part
        // of the plane is on screen.
        camera.transform.position = new Vector3(0, y, -10);
        return camera.transform;
    }

    // An object at a point, with a sprite named after it.
    static GameObject Put(GameObject go, float x, float y, float z = 0) {
        go.transform.position = new Vector3(x, y, z);
        go.AddComponent<SpriteRenderer>().sprite = Art<Sprite>(go.name);
        return go;
    }

    /// <summary>
    /// A spot is a bare position holder: no sprite, no collider, nothing drawn.
    /// </summary>
    static Transform Spot(float y, float x = 0) {
        var spot = new GameObject("Spawner");
        spot.transform.position = new Vector3(x, y, 0);
        return spot.transform;
    }

    static Rigidbody2D Body(GameObject go, float gravityScale) {
        var body = go.AddComponent<Rigidbody2D>();
        body.gravityScale = gravityScale;
        return body;
    }

    /// <summary>
    /// The box is centred on the object's position with the given width and height. Passing trigger
    /// as true makes contacts arrive as triggers instead of collisions.
    /// </summary>
    static void Collide(GameObject go, float width = 1, float height = 1, bool trigger = false) {
        var box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    static GameObject Button(string name, float x, float y) {
        var button = Put(new GameObject(name), x, y);
        Body(button, 0);
        Collide(button);
        return button;
    }

    /// <summary>
    /// Both crystal templates are 0.6 trigger boxes with no body, so only the bubble's body makes
    /// them register a touch.
    /// </summary>
    static GameObject Crystal(string name) {
        var crystal = Put(Host.Prefab(name), 0, 0);
        Collide(crystal, 0.6f, 0.6f, true);
        crystal.AddComponent<crystalSc>().crystalCrash = Art<AudioClip>("crystalCrash");
        return crystal;
    }
}
