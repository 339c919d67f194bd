/*
 * Builds a fresh scene for the example host. Host.Reset clears whatever an earlier Island left,
 * then the constructor creates each object, adds its scripts and sets the fields the scripts read,
 * keeping handles in public fields for Program to inspect. AddComponent on a live, active object
 * wakes the script at once, so its Awake runs before any field set on a later line. For that
 * reason the GameController is made first, which sets GameController.Instance for every later
 * Awake, and the shop item is built while inactive. Prefabs from Host.Prefab stay out of the scene
 * until instantiated, and Run plays time in frames of 0.1 s.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// The scene as the editor would hold it: every script of the game on objects with the names the
/// scripts look up, and with the inspector values they need.
/// </summary>
public class Island
{
    /// <summary>
    /// Handles to the scene's objects, read and driven by the example host.
    /// </summary>
    public GameController gc;
    public GameObject player;
    public Collider playerCol, rock;
    public PlayerController pc;
    public Transform cam;
    public BoatBtn boatBtn;
    public Boat boat;
    public WeaponController weapon;
    public AnimationEventsHelper arms;
    public BotAdder botAdder;
    public BotController bot;
    public BotHPBar hpBar;
    public BreakableRigidbody crate;
    public BuildSaver saver;
    public BuyRes shopItem;
    public CamSwipe swipe;
    public ChangeObjectToPrefab forest;
    public ChangeTemperRegTrigger coldZone;
    public Coin coin;
    public CraftArea workbench;
    public Creator creator;
    public DataLoader data;
    public FishItem fish;
    public TreeController palm, stone;
    public Flower flower;
    public HealthBarResources resBar;
    public HideByTimer hint;
    public HistoryPhraseRemove phrase;

    public Island()
    {
        // Kills every object a previous Island left, so GameObject.Find and Camera.main see only
        // this scene. It also sets Time.timeScale back to 1 and clears Input.touches. PlayerPrefs
        // are kept, so the second Island in Program can load what the first one saved.
        Host.Reset();
        // Its Awake runs right here and sets GameController.Instance. BotController's Awake on
        // "Crab" further down needs that instance to register itself.
        gc = Add<GameController>("GameController");
        gc.maxBots = 3;
        gc.plaingpanel = new GameObject("PlayingPanel");
        gc.inventorypanel = new GameObject("InventoryPanel");
        gc.inventorypanel.SetActive(false);
        gc.btnCreator = new GameObject("btnCreator");

        cam = Add<Camera>("Main Camera").transform;
        // The stub's Camera.main looks an object up by this tag.
        cam.gameObject.tag = "MainCamera";
        cam.rotation = Quaternion.Euler(10, 30, 0);

        player = new GameObject("FPSController") { tag = "Player" };
        player.transform.position = new Vector3(0, 1, 0);
        player.AddComponent<Rigidbody>();
        player.AddComponent<FirstPersonController>();
        player.AddComponent<AudioSource>();
        // playerCol is the collider Program hands to the triggers as the player entering. rock, on
        // an untagged object, is the one that should not count as the player.
        playerCol = player.AddComponent<Collider>();
        pc = player.AddComponent<PlayerController>();
        pc.txtScore = Add<Text>("Score");
        rock = Add<Collider>("Rock");

        boatBtn = Add<Image>("btnBoatSkip").gameObject.AddComponent<BoatBtn>();
        Add<AudioSource>("sndCoin");
        Add<LANRIDORFlurry>("LANRIDORFlurry");
        saver = Add<BuildSaver>("_BUILDSAVER");
        // Ten slots, each filled with a new Build so that no slot is null.
        saver.builds = new Build[10];
        for (int i = 0; i < saver.builds.Length; i++) saver.builds[i] = new Build();

        // The Rigidbody is added before Boat, so it is already on the object when AddComponent
        // runs Boat's Awake.
        boat = Add<Rigidbody>("Boat").gameObject.AddComponent<Boat>();
        boat.speed = 20;
        boat.speedRot = 5;
        boat.transform.position = new Vector3(10, 0, 5);
        boat.transform.rotation = Quaternion.Euler(0, 60, 0);

        weapon = Add<WeaponController>("Axe");
        // The blade's Collider is the melee trigger that WeaponController.SwitchMeleeTrigger turns
        // on and off.
        weapon.meleeTrigger = Child("AxeBlade", weapon).AddComponent<Collider>();
        arms = Add<AnimationEventsHelper>("Arms");
        arms.weaponController = weapon;

        // A prefab is not live, so the BotController added to it never wakes and never joins
        // gc.bots. Only instantiated copies do.
        GameObject botPrefab = Host.Prefab("Bot");
        botPrefab.AddComponent<BotController>();
        botAdder = Add<BotAdder>("BotSpawner");
        botAdder.transform.position = new Vector3(30, 0, 30);
        botAdder.radius = 8;
        botAdder.botTimeDelay = 2;
        botAdder.makeNewBots = true;
        botAdder.bot = botPrefab;

        // This object is live, so the crab adds itself to gc.bots at once and counts against
        // maxBots from the start.
        bot = Add<BotController>("Crab");
        bot.healthCurrent = 30;
        hpBar = Child("HPBar", bot).AddComponent<BotHPBar>();
        hpBar.redBar = Child("Red", hpBar).transform;
        hpBar.whiteBar = Child("White", hpBar).transform;
        // The stub does no rendering, so visibility is set by hand.
        Child("BarMesh", hpBar).AddComponent<MeshRenderer>().isVisible = true;

        crate = Add<BreakableRigidbody>("Crate");
        crate.force = 50;
        // Two children with Rigidbodies and one ("Nails") without.
        // GetComponentsInChildren<Rigidbody> on the crate finds only the two planks.
        Child("Plank1", crate).AddComponent<Rigidbody>();
        Child("Plank2", crate).AddComponent<Rigidbody>();
        Child("Nails", crate);

        // The shop item reads its inspector values in Awake, so they are set while it is inactive.
        GameObject item = Child("ShopItem", new GameObject("Mag").transform);
        item.SetActive(false);
        shopItem = item.AddComponent<BuyRes>();
        shopItem.gc = gc;
        shopItem.imgRes = Child("Icon", shopItem).AddComponent<Image>();
        shopItem.txtRes = Child("Name", shopItem).AddComponent<Text>();
        shopItem.txtCount = Child("Count", shopItem).AddComponent<Text>();
        shopItem.txtCost = Child("Cost", shopItem).AddComponent<Text>();
        shopItem.itemt = ItemType.Wood;
        shopItem.count = 5;
        shopItem.cost = 10;
        shopItem.txt = "Wood";
        shopItem.sp = new Sprite { name = "wood" };
        // Activating the object wakes BuyRes here, with Awake and then OnEnable, after all the
        // fields above are set.
        item.SetActive(true);

        swipe = Add<CamSwipe>("SwipeArea");

        forest = Add<ChangeObjectToPrefab>("Forest");
        // Two Tree children at known positions. Program later sets doIt and lists the Tree
        // children again.
        Child("OldPalm1", forest).AddComponent<Tree>().transform.position = new Vector3(-20, 0, 5);
        Child("OldPalm2", forest).AddComponent<Tree>().transform.position = new Vector3(-24, 0, 9);
        GameObject palmPrefab = Host.Prefab("Palm");
        palmPrefab.AddComponent<Tree>();
        forest.prefab = palmPrefab;

        // Built without Add, so the renderer and mesh filter are already there when
        // ChangeTemperRegTrigger wakes.
        GameObject zone = new GameObject("ColdZone");
        zone.AddComponent<MeshRenderer>();
        zone.AddComponent<MeshFilter>();
        coldZone = zone.AddComponent<ChangeTemperRegTrigger>();
        coldZone.fTemperReg = -0.5f;

        coin = Add<Coin>("Coin");
        coin.transform.position = new Vector3(2, 1, 2);
        coin.addMoney = 5;

        workbench = Add<CraftArea>("Workbench");
        workbench.recList = RecipeList.Workbench;

        creator = Add<Creator>("BuildPreview");
        creator.plrtr = player.transform;
        creator.target = new GameObject("BuildTarget").transform;

        data = Add<DataLoader>("DataLoader");
        fish = Add<FishItem>("Fish");

        palm = Add<TreeController>("Palm");
        // Each resource yields one of its own item, as built by Loot.
        palm.loot = Loot(ItemType.Wood);
        stone = Add<TreeController>("Stone");
        stone.loot = Loot(ItemType.Stone);
        // Below the default treeHealthMax of 100.
        stone.treeHealth = 40;
        flower = Add<Flower>("Flower");
        // The flower is tied to the palm, which Program destroys later on.
        flower.treec = palm;
        flower.gethealthmax = 10;

        resBar = Add<HealthBarResources>("ResourceBar");
        // The bar is a root object, not a child of the resource bar, so it can be shown and hidden
        // on its own.
        resBar.bar = new GameObject("Bar");
        resBar.ind = Child("Fill", resBar).AddComponent<Image>();
        resBar.text = Child("Label", resBar).AddComponent<Text>();

        hint = Add<HideByTimer>("Hint");
        phrase = Add<HistoryPhraseRemove>("Phrase");
    }

    /// <summary>Plays the given seconds of game time in frames of a tenth of a second.</summary>
    public static void Run(float seconds)
    {
        // The frame count is seconds × 10 rounded, so Run(5.2f) plays 52 frames and Run(0.1f)
        // plays one. Each frame advances unscaled time by 0.1 s, while Time.deltaTime is 0 while
        // paused.
        for (int i = 0; i < System.Math.Round(seconds * 10); i++) Host.Frame(0.1f);
    }

    /// <summary>
    /// The object is live and active, so the component's Awake and OnEnable run before this
    /// returns.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// The child is live from the start. Once parented, it is active only while its parent is, so
    /// scripts added under an inactive parent wait to wake.
    /// </summary>
    static GameObject Child(string name, Component parent)
    {
        var g = new GameObject(name);
        g.transform.parent = parent.transform;
        return g;
    }

    /// <summary>
    /// The result and the only ingredient are the same item, with count 1. Program reads
    /// ingredients[0].count to follow how the flower changes the palm's loot.
    /// </summary>
    static CraftingRecipe Loot(ItemType it) =>
        new CraftingRecipe { result = it, ingredients = new[] { new CraftingIngredient { type = it, count = 1 } } };
}
