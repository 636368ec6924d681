// Builds the game's main scene in code, as Unity would load it: every object, child, tag, collider,
// prefab and button that the scripts find, read or are handed, with blank placeholder art and plain
// tuning values. The title controller is StartGame, ReStartGame or ReTry.
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene graph in one pass and keeps the main components as public fields, so a
/// caller of Build can reach any script the scene holds. Objects made through Prefab are also
/// collected in the prefabs list. Nothing here builds twice: every field is set exactly once,
/// inside Create.
/// </summary>
public class MainScene
{
    /// <summary>
    /// These references are filled by Create and stay null until Build has run. Several of them are
    /// also handed to other scripts during wiring.
    /// </summary>
    public SoundMgr sound;
    public TextChange textChange;
    public Timer timer;
    public ObjectGenerator generator;
    public ObjPool objPool;
    public Player player;
    public Pet pet;
    public House house;
    public DistanceMachine disMachine;
    public Menu menu;
    public GoogleManager googleManager;
    public Ads ads;
    public PluginManager pluginManager;
    public ShopBtn shopBtn;
    public StageSelect stageSelect;
    public Key key;
    public StartGame startGame;
    public GameObject canvas;

    /// <summary>
    /// Every object created through Prefab, and so through ItemPrefab, MeteorPrefab and Effect, is
    /// added here. This lets Create hand all of them to Runtime.MakePrefab after their fields are
    /// wired. They are created at the scene root and active.
    /// </summary>
    readonly List<GameObject> prefabs = new List<GameObject>();

    /// <summary>
    /// The parent is set before the position, so the final localPosition is exactly (x, y, 0)
    /// relative to the parent. For example, Make("FirePos", playerObj, true, 2.5f, 0) ends up 2.5
    /// units to the right of the player's origin. Deactivation happens only when active is false,
    /// and z is always 0.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>
    /// A generic shorthand for AddComponent, so the typed component comes straight back to the
    /// caller.
    /// </summary>
    static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    /// <summary>
    /// The Text sits on a fresh child object, so several labels can share one parent and still be
    /// told apart by name. The text defaults to the empty string.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text t = Add<Text>(Make(name, parent, active));
        t.text = text;
        return t;
    }

    /// <summary>
    /// The Image is added before the Button so the button has a graphic on the same object; banner
    /// and shop code later read that Image back. Each handler is registered in the order given.
    /// With no handlers, as for the shop buttons, the button has no listener from this method.
    /// </summary>
    static Button Btn(string name, GameObject parent, bool active, params UnityAction[] handlers)
    {
        GameObject go = Make(name, parent, active);
        Add<Image>(go);
        Button b = Add<Button>(go);
        foreach (UnityAction h in handlers) b.onClick.AddListener(h);
        return b;
    }

    /// <summary>
    /// Creates a SkeletonAnimation on a new object, sets its animation name and applies the same
    /// parent and position rules as Make.
    /// </summary>
    static SkeletonAnimation Skeleton(string name, GameObject parent, string animation, bool active = true, float x = 0, float y = 0)
    {
        SkeletonAnimation s = Add<SkeletonAnimation>(Make(name, parent, active, x, y));
        s.AnimationName = animation;
        return s;
    }

    /// <summary>
    /// Creates a SkeletonGraphic for use under the canvas. Unlike Skeleton, it sets no animation
    /// name.
    /// </summary>
    static SkeletonGraphic Graphic(string name, GameObject parent, bool active = true)
    {
        return Add<SkeletonGraphic>(Make(name, parent, active));
    }

    /// <summary>
    /// Creates a bare asset object that carries only a name, to fill the art and audio slots with
    /// placeholders.
    /// </summary>
    static T Blank<T>(string name) where T : UnityEngine.Object, new() { return new T { name = name }; }

    /// <summary>
    /// Appends the index to the name. For example, Blanks&lt;AudioClip&gt;("se", 17) yields se0
    /// through se16, and a count of 0 yields an empty array.
    /// </summary>
    static T[] Blanks<T>(string name, int count) where T : UnityEngine.Object, new()
    {
        return Enumerable.Range(0, count).Select(i => Blank<T>(name + i)).ToArray();
    }

    /// <summary>
    /// Adds a BoxCollider2D of w by h units, which is 1 by 1 when no size is given.
    /// </summary>
    static void Collider(GameObject go, float w = 1, float h = 1) { Add<BoxCollider2D>(go).size = new Vector2(w, h); }

    /// <summary>
    /// Every object made here is recorded for the Runtime.MakePrefab pass at the end of Create.
    /// </summary>
    GameObject Prefab(string name)
    {
        GameObject go = Make(name);
        prefabs.Add(go);
        return go;
    }

    /// <summary>
    /// Unity accepts only tags that are defined in the project, so "Items", "Bonus" and "Fever"
    /// must exist there. The item gets a 1 by 1 collider, and its code tells items apart: Coin 0,
    /// PowerUp 1, BonusBox 2, Star 3, BigGold 4.
    /// </summary>
    GameObject ItemPrefab(string name, string tag, int code, string animation)
    {
        GameObject go = Prefab(name);
        go.tag = tag;
        Item item = Add<Item>(go);
        item.itemCode = code;
        Add<SkeletonAnimation>(go).AnimationName = animation;
        Collider(go);
        return go;
    }

    /// <summary>
    /// Each meteor gets the "Meteor" tag, the idle animation, a 1 by 1 collider and a damage of 1.
    /// Only the code and the hit points vary between calls.
    /// </summary>
    GameObject MeteorPrefab(string name, int code, int hp)
    {
        GameObject go = Prefab(name);
        go.tag = "Meteor";
        Meteor m = Add<Meteor>(go);
        m.code = code;
        m.meteor_Hp = hp;
        m.damage = 1;
        Add<SkeletonAnimation>(go).AnimationName = "idle";
        Collider(go);
        return go;
    }

    /// <summary>
    /// Effects are prefabs with an idle animation and no collider, so they take no part in physics
    /// contacts.
    /// </summary>
    GameObject Effect(string name)
    {
        GameObject go = Prefab(name);
        Add<SkeletonAnimation>(go).AnimationName = "idle";
        return go;
    }

    /// <summary>
    /// Any controller string other than "ReStartGame" or "ReTry" falls into the default branch at
    /// the end of Create, and so behaves like "StartGame".
    /// </summary>
    public static MainScene Build(string controller = "StartGame")
    {
        var s = new MainScene();
        s.Create(controller);
        return s;
    }

    /// <summary>
    /// Creates the objects first, then wires fields across scripts, then registers the prefabs, and
    /// only then applies the controller choice. The controller branch is last because it hides and
    /// shows objects that the earlier sections have already created.
    /// </summary>
    void Create(string controller)
    {
        // ---- scripts, in the order their Start must run ----
        GameObject soundObj = Make("SoundMgr");
        // The AudioSource is added to the SoundMgr object before SoundMgr itself, so both
        // components sit on one object.
        Add<AudioSource>(soundObj);
        sound = Add<SoundMgr>(soundObj);
        // There are 17 effect clips, named se0 to se16, and a single music clip, bgm0.
        sound.seSound = Blanks<AudioClip>("se", 17);
        sound.bgmSound = Blanks<AudioClip>("bgm", 1);

        textChange = Add<TextChange>(Make("TextMgr"));
        timer = Add<Timer>(Make("LevelTimer"));
        GameObject generatorObj = Make("ObjectGenerator");
        generator = Add<ObjectGenerator>(generatorObj);
        GameObject poolObj = Make("ObjPool");
        objPool = Add<ObjPool>(poolObj);
        // The player starts at (-5, 1.25). The Dummy object created further down sits at the same
        // spot.
        GameObject playerObj = Make("Player", null, true, -5, 1.25f);
        playerObj.tag = "Player";
        player = Add<Player>(playerObj);
        Add<Rigidbody2D>(playerObj);
        GameObject petObj = Make("Pet", null, true, -7, 2.25f);
        pet = Add<Pet>(petObj);
        GameObject houseObj = Make("House");
        house = Add<House>(houseObj);
        // The DistanceMachine object and the DisBar at x = 10 both start inactive.
        GameObject disObj = Make("DistanceMachine", null, false);
        disMachine = Add<DistanceMachine>(disObj);
        DistanceBar disBar = Add<DistanceBar>(Make("DisBar", null, false, 10, 0));

        canvas = Make("Canvas");
        GameObject menuObj = Make("Menu", canvas);
        menu = Add<Menu>(menuObj);
        googleManager = Add<GoogleManager>(Make("GoogleManager"));
        GameObject adsObj = Make("Ads");
        ads = Add<Ads>(adsObj);
        pluginManager = Add<PluginManager>(Make("PluginManager"));
        shopBtn = Add<ShopBtn>(Make("ShopBtn"));
        // The stage panel is a child of the canvas and starts hidden. StartGame and Menu get this
        // GameObject, while other scripts get the StageSelect component on it.
        GameObject stagePanel = Make("StageSelect", canvas, false);
        stageSelect = Add<StageSelect>(stagePanel);
        key = Add<Key>(Make("Key"));
        GameObject titleObj = Make("StartGame", canvas);
        startGame = Add<StartGame>(titleObj);

        // ---- world: the ninja, the pet, the pools ----
        GameObject dummy = Make("Dummy", null, true, -5, 1.25f);
        // Twenty ninja skeletons, Ninja00 to Ninja19, all start active, and each gets its own 1 by
        // 1 collider on the next line. Their count matches the 20 character prices in the shop.
        player.player = Enumerable.Range(0, 20).Select(i => Skeleton("Ninja" + i.ToString("00"), playerObj, "move_idle").gameObject).ToArray();
        foreach (GameObject ninja in player.player) Collider(ninja);
        player.take = Skeleton("Take", playerObj, "0_idle_5", true, -0.6f, 0);
        // The magnet and the shield are inactive children of the player, each with its own
        // Rigidbody2D and a back reference to the player object. Their colliders are larger than a
        // ninja's: 4 by 4 for the magnet and 2.5 by 2.5 for the shield.
        player.magnet = Make("Magnet", playerObj, false);
        Add<Rigidbody2D>(player.magnet);
        Magnet magnet = Add<Magnet>(player.magnet);
        magnet.player = playerObj;
        Collider(player.magnet, 4, 4);
        player.shield = Make("Shield", playerObj, false);
        Add<Rigidbody2D>(player.shield);
        Shield shield = Add<Shield>(player.shield);
        shield.player = playerObj;
        Collider(player.shield, 2.5f, 2.5f);
        player.failEffect = Make("FailEffect", playerObj, false);
        // The fire point is 2.5 units to the right of the player's origin.
        player.firePos = Make("FirePos", playerObj, true, 2.5f, 0).transform;
        player.speed = 1.25f;
        player.player_hp = 1;
        player.disMachine = disMachine;
        player.key = key;
        player.pet = pet;
        player.house = house;
        player.menu = menu;
        player.objpool = objPool;

        // The laser prefab moves at speed 15, deals 1 damage and has a 0.5 by 0.5 collider.
        GameObject laser = Prefab("Laser");
        Laser laserScript = Add<Laser>(laser);
        laserScript.speed = 15;
        laserScript.damage = 1;
        Add<SkeletonAnimation>(laser).AnimationName = "atk_0";
        Collider(laser, 0.5f, 0.5f);
        // A single Smoke prefab object is shared by reference between the laser, the player, the
        // shield and both support items.
        GameObject smoke = Effect("Smoke");
        laserScript.smokePrefab = smoke;
        player.laser = laser;
        player.smokePrefab = smoke;
        player.bonusPrefab = Effect("BonusEffect");
        player.damagePrefab = Effect("DamageEffect");
        player.sweepPrefab = Effect("SweepEffect");
        shield.smokePrefab = smoke;

        // Both support skeletons are created at the scene root, not under the player, and start
        // inactive. The first has a 6 by 11 collider and the second a 3 by 11 collider; both deal
        // 5 damage, and only the second has a speed, which is 10.
        player.supportUsa = Skeleton("SupportUsa", null, "idle", false);
        SupportItem dog = Add<SupportItem>(player.supportUsa.gameObject);
        dog.smokePrefab = smoke;
        dog.damage = 5;
        Collider(player.supportUsa.gameObject, 6, 11);
        player.supportSpace = Skeleton("SupportSpace", null, "idle", false);
        SupportItem2 ship = Add<SupportItem2>(player.supportSpace.gameObject);
        ship.smokePrefab = smoke;
        ship.damage = 5;
        ship.speed = 10;
        Collider(player.supportSpace.gameObject, 3, 11);

        pet.player = player;
        // Eleven pet skeletons, Pal00 to Pal10, are created, which matches the 11 pet prices in
        // the shop.
        pet.pet = Enumerable.Range(0, 11).Select(i => Skeleton("Pal" + i.ToString("00"), petObj, "idle").gameObject).ToArray();

        // BonusBox is the only generator item tagged "Bonus". The pool's BonusMoney reuses item
        // code 0 under the "Fever" tag, and code 5 goes to the scene's support item near the end.
        generator.num = 2;
        generator.monster1 = MeteorPrefab("Meteor", 0, 1);
        generator.monster2 = MeteorPrefab("Meteor2", 1, 2);
        generator.Item1 = ItemPrefab("Coin", "Items", 0, "idle");
        generator.Item2 = ItemPrefab("BonusBox", "Bonus", 2, "0_idle0");
        generator.Item3 = ItemPrefab("PowerUp", "Items", 1, "idle");
        generator.Item4 = ItemPrefab("Star", "Items", 3, "idle5");
        generator.Item5 = ItemPrefab("BigGold", "Items", 4, "idle8");
        objPool.timer = timer;
        objPool.pet = pet;
        objPool.bonusMoney = ItemPrefab("BonusMoney", "Fever", 0, "idle");

        // ---- world: backgrounds, houses, distance ----
        GameObject bgRoot = Make("Background");
        // BgCheck at y = 20 and BgMark at (41.5, 20) each get a 1 by 1 collider. The 41.5 gap is
        // the same spacing the sky tiles use further down.
        BgCheck bgCheck = Add<BgCheck>(Make("BgCheck", bgRoot, true, 0, 20));
        Collider(bgCheck.gameObject);
        GameObject bgMark = Make("BgMark", bgRoot, true, 41.5f, 20);
        bgMark.tag = "Bg";
        Add<CsSky>(bgMark);
        Collider(bgMark);
        bgCheck.bg = new GameObject[5];
        bgCheck.houseBg = new GameObject[5];
        var skies = new SpriteRenderer[5][];
        var roofs = new SpriteRenderer[5][];
        // Five background sets are built. Each set has an inactive sky parent holding two sky
        // sprites at x = 0 and 41.5, and an inactive roof parent holding two roof sprites at x = 0
        // and 26, with the roofs at y = -3.
        for (int i = 0; i < 5; i++)
        {
            bgCheck.bg[i] = Make("Bg" + i, bgRoot, false);
            bgCheck.houseBg[i] = Make("Houses" + i, bgRoot, false);
            // ToArray runs the lambda within the current loop pass, so bgCheck.bg[i] and the k
            // offsets are read for this i, not for a later one.
            skies[i] = new[] { "test_bg_a", "test_bg_b" }.Select((n, k) => Add<SpriteRenderer>(Make(n, bgCheck.bg[i], true, k * 41.5f, 1))).ToArray();
            roofs[i] = new[] { "bg_houses_a", "bg_houses_b" }.Select((n, k) => Add<SpriteRenderer>(Make(n, bgCheck.houseBg[i], true, k * 26f, -3))).ToArray();
            foreach (SpriteRenderer r in skies[i]) Add<CsSky>(r.gameObject);
            foreach (SpriteRenderer r in roofs[i]) Add<CsHouse>(r.gameObject);
        }
        // Slots bg1 to bg5 each receive the two-renderer sky array of one set, and bgHouse1 to
        // bgHouse5 each receive the matching roof pair.
        stageSelect.bg1 = skies[0]; stageSelect.bg2 = skies[1]; stageSelect.bg3 = skies[2]; stageSelect.bg4 = skies[3]; stageSelect.bg5 = skies[4];
        stageSelect.bgHouse1 = roofs[0]; stageSelect.bgHouse2 = roofs[1]; stageSelect.bgHouse3 = roofs[2]; stageSelect.bgHouse4 = roofs[3]; stageSelect.bgHouse5 = roofs[4];
        // There are three stage image sets of five sprites each, for skies and for houses. There
        // are also three monster textures and one shared material.
        stageSelect.bgImage1 = Blanks<Sprite>("stage1_bg", 5);
        stageSelect.bgImage2 = Blanks<Sprite>("stage2_bg", 5);
        stageSelect.bgImage3 = Blanks<Sprite>("stage3_bg", 5);
        stageSelect.bgHouseImage1 = Blanks<Sprite>("stage1_house", 5);
        stageSelect.bgHouseImage2 = Blanks<Sprite>("stage2_house", 5);
        stageSelect.bgHouseImage3 = Blanks<Sprite>("stage3_house", 5);
        stageSelect.texture = Blanks<Texture>("monster", 3);
        stageSelect.material = Blank<Material>("monster");
        stageSelect.shopBtn = shopBtn;

        // Five house skeletons sit at (12, -3), start inactive and carry the "House" tag with a 2
        // by 2 collider.
        house.houseTarget = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            house.houseTarget[i] = Skeleton("House" + i, houseObj, "idle0", false, 12, -3).gameObject;
            house.houseTarget[i].tag = "House";
            Collider(house.houseTarget[i], 2, 2);
        }
        // These are the same SkeletonAnimation components that Skeleton added, fetched back from
        // the house objects.
        stageSelect.houseBox = house.houseTarget.Select(h => h.GetComponent<SkeletonAnimation>()).ToArray();
        // The ten covers are spaced 4 units apart, starting at x = i * 4 - 8: BgCover0 is at -8
        // and BgCover9 is at 28. All of them start inactive under the background root.
        house.bgCover = Enumerable.Range(0, 10).Select(i => Make("BgCover" + i, bgRoot, false, i * 4 - 8, 1)).ToArray();
        house.bestEffectPrefab = Effect("BestEffect");
        // The auto-delivery effect is parented to the player, not to the house.
        house.autoDeliveryEfc = Make("AutoDeliveryEfc", playerObj, false);
        // The house gets the same magnet and shield objects that the player owns, not copies of
        // them.
        house.magnet = player.magnet;
        house.shield = player.shield;
        house.stageSelect = stageSelect;
        house.key = key;
        house.disMachine = disMachine;
        house.menu = menu;
        house.player = player;
        house.pet = pet;

        // DistanceMachine and DistanceBar each hold a reference to the other. Their speeds are set
        // separately, to 250 and 5.
        disMachine.house = house;
        disMachine.speed = 250;
        disMachine.disBar = disBar;
        disBar.disMachine = disMachine;
        disBar.speed = 5;
        disBar.bestNum = Label("BestNum", disBar.gameObject);

        // ---- UI: title ----
        menu.CompanyLogo = Make("CompanyLogo", titleObj);
        Image companyLogo = Add<Image>(menu.CompanyLogo);
        Image warningIcon = Add<Image>(Make("WarningIcon", titleObj));
        textChange.titleWarning = Label("WarningMsg", titleObj);
        Image gameBack = Add<Image>(Make("GameBack", titleObj));
        // The game logo starts hidden, and only the ReStartGame branch turns it on.
        SkeletonGraphic gameLogo = Graphic("Game_Logo", titleObj, false);
        // TitleBase carries both an Image and an Animator, so textChange.title and
        // textChange.titleBase address the same object. Thirteen title sprites back it.
        textChange.titleBase = Add<Image>(Make("TitleBase", gameLogo.gameObject));
        textChange.title = Add<Animator>(textChange.titleBase.gameObject);
        textChange.titleImage = Blanks<Sprite>("title_", 13);
        // The start button gets no listener here. The controller branch at the end of Create adds
        // one, or none in the ReTry case.
        Button startBtn = Btn("StartBtn", titleObj, false);
        startGame.pluginManager = pluginManager;
        startGame.timer = timer;
        startGame.menu = menu;
        // StartGame receives the player GameObject and the stage panel GameObject, not the Player
        // and StageSelect components.
        startGame.player = playerObj;
        startGame.companyLogo = companyLogo;
        startGame.warningIcon = warningIcon;
        startGame.warningMsg = textChange.titleWarning;
        startGame.gameBack = gameBack;
        startGame.gameLogo = gameLogo;
        startGame.dummy = dummy;
        startGame.stageSelect = stagePanel;
        startGame.startBtn = startBtn.gameObject;
        startGame.textChange = textChange;
        menu.GameLogo = gameLogo.gameObject;
        menu.GameBack = gameBack.gameObject;
        menu.StartBtn = startBtn.gameObject;

        // ---- UI: main buttons ----
        menu.buttonMain = Make("ButtonMain", canvas, false);
        // Menu and StartGame share the same button bar. Each button in it calls a Menu or
        // GoogleManager method while StartGame keeps the GameObject.
        startGame.buttonMain = menu.buttonMain;
        startGame.chaBtn = Btn("ChaShopBtn", menu.buttonMain, true, menu.CharacterBuyBtn).gameObject;
        startGame.petBtn = Btn("PetShopBtn", menu.buttonMain, true, menu.PetBuyBtn).gameObject;
        startGame.workBtn = Btn("WorkShopBtn", menu.buttonMain, true, menu.WorkBuyBtn).gameObject;
        startGame.cashBtn = Btn("CashShopBtn", menu.buttonMain, true, menu.CashBuyBtn).gameObject;
        startGame.optionBtn = Btn("OptionBtn", menu.buttonMain, true, menu.SoundBtn).gameObject;
        startGame.ratingBtn = Btn("MarketBtn", menu.buttonMain, true, menu.Market).gameObject;
        startGame.rankingBtn = Btn("GooglePlayBtn", menu.buttonMain, true, googleManager.GooglePlayBtn).gameObject;
        startGame.missionBtn = Btn("BannerBtn", menu.buttonMain, true, menu.PictoBanner).gameObject;
        // The sub-menu starts hidden and holds three buttons that call GoogleManager directly.
        googleManager.subGooglePlayBtnMain = Make("SubGooglePlay", menu.buttonMain, false);
        Btn("AchievementsBtn", googleManager.subGooglePlayBtnMain, true, googleManager.AchievementsSignIn);
        Btn("LeaderboardBtn", googleManager.subGooglePlayBtnMain, true, googleManager.RederboadSignIn);
        Btn("MoreGamesBtn", googleManager.subGooglePlayBtnMain, true, googleManager.MoreGames);

        // result row
        menu.PetBtn = Btn("PetBtn", canvas, false, menu.PetBuyBtn).gameObject;
        menu.CharacterBtn = Btn("CharacterBtn", canvas, false, menu.CharacterBuyBtn).gameObject;
        // The play button has two listeners, menu.ReStartBtn and then startGame.ReTryBtn.
        menu.PlayBtn = Btn("PlayBtn", canvas, false, menu.ReStartBtn, startGame.ReTryBtn).gameObject;
        menu.WorkBtn = Btn("WorkBtn", canvas, false, menu.WorkBuyBtn).gameObject;
        menu.CashBtn = Btn("CashBtn", canvas, false, menu.CashBuyBtn).gameObject;
        menu.RatingBtn = Btn("RatingBtn", canvas, false, menu.Market).gameObject;
        // This is the second object named OptionBtn; the first is under ButtonMain. Any lookup by
        // name has to go through the right parent to tell them apart.
        menu.OptionBtn = Btn("OptionBtn", canvas, false, menu.SoundBtn).gameObject;
        menu.MissionBtn = Btn("MissionBtn", canvas, false, googleManager.AchievementsSignIn).gameObject;
        menu.RankingBtn = Btn("RankingBtn", canvas, false, googleManager.RederboadSignIn).gameObject;
        menu.backBtn = Btn("BackBtn", canvas, false, menu.ReturnBtn).gameObject;
        // Menu.Sound is the object that carries both SoundMgr and the AudioSource.
        menu.Sound = soundObj;
        menu.sndOnSpr = Blank<Sprite>("sound_on");
        menu.sndOffSpr = Blank<Sprite>("sound_off");

        // ---- UI: stage select ----
        menu.StageSelect = stagePanel;
        menu.stageStatusText = new Text[3];
        UnityAction[] stages = { stageSelect.Stage1, stageSelect.Stage2, stageSelect.Stage3 };
        // The locks array starts with null because stage 1 gets no OffBtn: the i > 0 test below
        // skips it.
        UnityAction[] locks = { null, menu.LockStage2, menu.LockStage3 };
        for (int i = 0; i < 3; i++)
        {
            Button stage = Btn("Stage" + (i + 1), stagePanel, true, stages[i]);
            // Each stage's status label starts at "0%" and is a child of its stage button. For
            // stages 2 and 3, the OffBtn is parented to that label.
            menu.stageStatusText[i] = Label("Status" + (i + 1), stage.gameObject, "0%");
            if (i > 0) Btn("OffBtn", menu.stageStatusText[i].gameObject, true, locks[i]);
        }
        // Four selection markers, Select1 to Select4, start hidden under the stage panel.
        stageSelect.stageSelect = Enumerable.Range(1, 4).Select(i => Make("Select" + i, stagePanel, false)).ToArray();
        stageSelect.fadeEfc = Graphic("FadeEfc", canvas, false);

        // ---- UI: the run ----
        menu.DistanceText = Label("DistanceText", canvas, "0M", false).gameObject;
        // The Text that DistanceMachine writes to is the component on Menu's DistanceText object.
        // The best-distance, delivery and coin labels are shared the same way with their scripts.
        disMachine.distanceText = menu.DistanceText.GetComponent<Text>();
        menu.BestDistanceText = Label("BestDistanceText", canvas, "0M").gameObject;
        disMachine.bestDistanceText = menu.BestDistanceText.GetComponent<Text>();
        menu.DeliveryText = Label("DeliveryText", canvas, "0", false).gameObject;
        house.deliveryText = menu.DeliveryText.GetComponent<Text>();
        menu.BestDeliveryText = Label("BestDeliveryText", canvas, "0").gameObject;
        house.bestDeliveryText = menu.BestDeliveryText.GetComponent<Text>();
        // The two "best" captions are children of the best-value labels, so they show and hide
        // with them.
        textChange.inGameBest = Label("BestLabel", menu.BestDistanceText);
        textChange.inGameBestRecord = Label("BestRecordLabel", menu.BestDeliveryText);
        menu.CoinText = Label("CoinText", canvas, "0", false).gameObject;
        player.coinText = menu.CoinText.GetComponent<Text>();
        menu.Bonus = Make("Bonus", canvas, false);
        player.scoreText = Label("ScoreText", menu.Bonus, "0");
        player.bestScoreText = Label("BestScoreText", menu.Bonus, "0");
        // Five bonus slots are created, each with an alpha of about 0.12, so they start faint.
        player.bonusImg = Enumerable.Range(0, 5).Select(i => Graphic("Slot" + i, menu.Bonus)).ToArray();
        foreach (SkeletonGraphic slot in player.bonusImg) slot.color = new Color(1f, 1f, 1f, 0.11764706f);
        // The pause button is a child of the Bonus panel and is hidden whenever that panel is
        // inactive.
        menu.PauseBtn = Btn("PauseBtn", menu.Bonus, true, menu.Stop).gameObject;
        menu.Arrow = Make("Arrow", canvas, false);
        player.bonusTime = Make("BonusTime", canvas, false);
        player.touchPause = Make("TouchPause", canvas, false);
        house.noticeAni = Graphic("NoticeAni", canvas, false);
        house.orderAni = Graphic("OrderAni", canvas, false);
        house.orderDistance = Label("OrderDistance", canvas, "", false).gameObject;
        house.takeAni = Graphic("TakeAni", canvas, false);
        house.takeAni2 = Graphic("TakeAni2", canvas, false);

        // The container for the offers is itself a hidden label under the Menu object.
        GameObject autoDelivery = Label("AutoDelivery", menuObj, "", false).gameObject;
        UnityAction[] autoStarts = { menu.AutoDeliveryStart1, menu.AutoDeliveryStart2, menu.AutoDeliveryStart3 };
        // The rows pair price with count: offer 1 is "50" and "7", offer 2 is "150" and "15", and
        // offer 3 is "300" and "35". The same index also picks the start handler.
        string[][] autoValues = { new[] { "50", "7" }, new[] { "150", "15" }, new[] { "300", "35" } };
        menu.AutoDelivery = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject offer = Btn("AutoDelivery" + (i + 1), autoDelivery, true, autoStarts[i]).gameObject;
            menu.AutoDelivery[i] = offer;
            Label("Name", offer);
            Label("Price", offer, autoValues[i][0]);
            Label("DeliveryCount", offer, autoValues[i][1]);
            Make("CoinBar", offer);
            // Only offers 2 and 3 get a BaseBoxCover child.
            if (i > 0) Make("BaseBoxCover", offer);
        }
        // The movie button exists only on the first offer and starts hidden.
        Btn("AdsButton", menu.AutoDelivery[0], false, menu.AutoDeliveryMovie);
        // Transform.Find matches a direct child by name. Each offer has exactly one child called
        // "Name", made in the loop above; if it were renamed, Find would return null and
        // GetComponent would throw.
        textChange.autoDelivery1 = menu.AutoDelivery[0].transform.Find("Name").GetComponent<Text>();
        textChange.autoDelivery2 = menu.AutoDelivery[1].transform.Find("Name").GetComponent<Text>();
        textChange.autoDelivery3 = menu.AutoDelivery[2].transform.Find("Name").GetComponent<Text>();

        menu.Pause = Make("Pause", canvas, false);
        textChange.inGamePause = Label("PauseIndex", menu.Pause);
        textChange.inGamePauseContinue = Label("Text", Btn("Continue", menu.Pause, true, menu.Continue).gameObject);
        // Exit calls menu.Exit first and then menu.ReturnBtn.
        textChange.inGamePauseExit = Label("Text", Btn("Exit", menu.Pause, true, menu.Exit, menu.ReturnBtn).gameObject);

        menu.ContinuePanel = Make("ContinuePanel", canvas, false);
        textChange.continuePlayIndex = Label("Index", menu.ContinuePanel);
        // The coin-continue button shows "50" on its label.
        textChange.continuePlayCoin = Label("Text", Btn("CoinIcon_Shadow", menu.ContinuePanel, true, menu.ContinueCoin).gameObject, "50");
        textChange.continuePlayMovie = Label("Text", Btn("Movie", menu.ContinuePanel, true, menu.ContinueMovie).gameObject);
        Btn("Close", menu.ContinuePanel, true, menu.ContinueBack);
        // Adding an Image turns the object's Transform into a RectTransform, which is what allows
        // the cast and the sizeDelta on the next line.
        Image cover = Add<Image>(Make("Cover", menu.ContinuePanel, false));
        ((RectTransform)cover.transform).sizeDelta = new Vector2(200, 100);
        // The chained assignment puts the cover and the coin button at the same spot, (0, -60), so
        // the cover lies over that button. The movie button sits below it at -180.
        menu.ContinuePanel.transform.Find("CoinIcon_Shadow").localPosition = cover.transform.localPosition = new Vector3(0, -60, 0);
        menu.ContinuePanel.transform.Find("Movie").localPosition = new Vector3(0, -180, 0);

        // ---- UI: result ----
        menu.ResultPanel = Make("ResultPanel", canvas, false);
        textChange.result = Label("Index", menu.ResultPanel);
        menu.ResultList = Make("ResultList", menu.ResultPanel);
        // These five number labels are created by name only, and no field here keeps a reference
        // to them.
        foreach (string n in new[] { "DeliveryNum", "CoinNum", "DestoryNum", "DistanceNum", "TotalScoreNum" }) Label(n, menu.ResultList);
        textChange.resultScore = Label("ScoreLabel", menu.ResultList);
        textChange.resultDelivery = Label("DeliveryLabel", menu.ResultList);
        textChange.resultDistance = Label("DistanceLabel", menu.ResultList);
        textChange.resultDestroy = Label("DestroyLabel", menu.ResultList);
        // The best-record box starts hidden. Its OK button calls menu.BestRecordBtn.
        GameObject bestRecord = Make("BestRecord", menu.ResultPanel, false);
        textChange.resultBestRecordIndex = Label("Index", bestRecord);
        menu.Brnum = Label("Brnum", bestRecord);
        textChange.resultBestRecordOk = Label("Text", Btn("BestRecordOk", bestRecord, true, menu.BestRecordBtn).gameObject);
        menu.Result2 = Make("Result2", menu.ResultPanel, false);
        Diary diary = Add<Diary>(Make("Diary", menu.Result2));
        // The Text is added to the Diary object itself, so textChange.diary and the Diary script
        // share one object.
        Add<Text>(diary.gameObject);
        textChange.diary = diary.GetComponent<Text>();
        diary.diaryIndex = Label("DiaryIndex", menu.Result2).gameObject;
        textChange.diaryIndex = diary.diaryIndex.GetComponent<Text>();
        // Each diary list holds one placeholder entry.
        diary.diaryList = new[] { "..." };
        diary.diaryList2 = new[] { "..." };
        menu.bestNumPrefab = Effect("BestNum");
        GameObject freeCoin = Make("FreeCoinPanel", canvas, false);
        textChange.resultFreeCoin = Label("Text", freeCoin);
        // Ads.resultPanel is this free-coin panel, not menu.ResultPanel. Both the panel and its
        // button start hidden.
        ads.freeCoinBtn = Btn("FreeCoinBtn", freeCoin, false, ads.showAds).gameObject;
        ads.resultPanel = freeCoin;
        ads.player = player;
        ads.menu = menu;
        ads.house = house;
        ads.timer = timer;

        // ---- UI: banners ----
        menu.pictoBanner = Make("PictoBanner", canvas, false);
        textChange.pictoBanner = Label("Index", menu.pictoBanner);
        UnityAction[] banners = { textChange.Banner1, textChange.Banner2, textChange.Banner3, textChange.Banner4 };
        // Btn adds the Image first, so GetComponent<Image> returns the banner's own graphic.
        // Banner N calls textChange.BannerN.
        textChange.bammerBase = Enumerable.Range(0, 4).Select(i => Btn("Banner" + (i + 1), menu.pictoBanner, true, banners[i]).GetComponent<Image>()).ToArray();
        textChange.bannerGlobal = Blanks<Sprite>("banner_global", 4);
        // Only the four global sprites are placed on the banners here. The three bannerKr sprites
        // stay unassigned to any image.
        for (int i = 0; i < 4; i++) textChange.bammerBase[i].sprite = textChange.bannerGlobal[i];
        textChange.bannerKr = Blanks<Sprite>("banner_kr", 3);
        textChange.otherLang = Blank<Font>("other_lang");

        // ---- UI: shops ----
        menu.Coin = Label("Coin", canvas, "0", false).gameObject;
        // The shop's coin label is the same Text as Menu.Coin.
        shopBtn.coinText = menu.Coin.GetComponent<Text>();
        // This sprite must exist before ShopButtons runs, because the first character and pet
        // buttons read shopBtn.selBtn.
        shopBtn.selBtn = Blank<Sprite>("sel_btn");
        menu.CharacterShop = Make("CharacterShop", canvas, false);
        menu.PetShop = Make("PetShop", canvas, false);
        menu.WorkShop = Make("WorkShop", canvas, false);
        menu.CashShop = Make("CashShop", canvas, false);
        textChange.chaShopIndex = Label("Index", menu.CharacterShop);
        textChange.petShopIndex = Label("Index", menu.PetShop);
        textChange.workShopIndex = Label("Index", menu.WorkShop);
        textChange.cashShopIndex = Label("Index", menu.CashShop);
        // These are button indices whose unlock line shows a counter: characters 10, 16 and 19
        // count plays, 17 counts level-ups, and 15 and 18 count fails. The pet lists work the same
        // way.
        int[] playCount = { 10, 16, 19 }, levelUpCount = { 17 }, failCount = { 15, 18 };
        int[] petPlayCount = { 1, 7, 10 }, petLevelUpCount = { 2 }, petFailCount = { 6 };
        // Both ShopButtons calls append to the same three lists, characters first. As a result,
        // playNums ends up as Cha10, Cha16, Cha19, Pet01, Pet07, Pet10, and failNums as Cha15,
        // Cha18, Pet06.
        var playNums = new List<GameObject>();
        var levelNums = new List<GameObject>();
        var failNums = new List<GameObject>();
        // The array length sets the button count: 20 characters and 11 pets. Index 0 is the
        // starter, which costs 0.
        int[] chaPrices = { 0, 500, 500, 700, 700, 1000, 1000, 1000, 1300, 1300, 1300, 1600, 1600, 1600, 2000, 2000, 2000, 2400, 2400, 2400 };
        int[] petPrices = { 0, 800, 800, 1000, 1000, 1200, 1200, 1500, 1500, 1700, 1700 };
        // The out argument writes the unlock labels straight into a ShopBtn field.
        shopBtn.chaBtn = ShopButtons("Cha", chaPrices, menu.CharacterShop, playCount, levelUpCount, failCount, playNums, levelNums, failNums, out shopBtn.unLockCharacter);
        shopBtn.petBtn = ShopButtons("Pet", petPrices, menu.PetShop, petPlayCount, petLevelUpCount, petFailCount, playNums, levelNums, failNums, out shopBtn.unLockPet);
        menu.playCountNum = playNums.ToArray();
        menu.levelUpCountNum = levelNums.ToArray();
        menu.deliveryFailCountNum = failNums.ToArray();
        shopBtn.itemBtn = new Button[7];
        var bars = new Image[7][];
        for (int i = 0; i < 7; i++)
        {
            // Work00 is priced "7000G" and the other six "500G". Their name and profile labels go
            // to TextChange fields named work00Name, work00Profile, and so on.
            shopBtn.itemBtn[i] = Btn("Work" + i.ToString("00"), menu.WorkShop, true);
            Label("Price", shopBtn.itemBtn[i].gameObject, i == 0 ? "7000G" : "500G");
            SetText("work" + i.ToString("00") + "Name", Label("Name", shopBtn.itemBtn[i].gameObject));
            SetText("work" + i.ToString("00") + "Profile", Label("Profile", shopBtn.itemBtn[i].gameObject));
            // ToArray runs in the current pass, so the lambda's i is this button's index. Each
            // button gets five level bars at alpha 0.3.
            bars[i] = Enumerable.Range(0, 5).Select(k => Add<Image>(Make("Bar" + k, shopBtn.itemBtn[i].gameObject))).ToArray();
            foreach (Image bar in bars[i]) bar.color = new Color(1, 1, 1, 0.3f);
        }
        // Only work buttons 1 to 6 have their bars stored in ShopBtn fields. The bars of Work00
        // are left without a field.
        shopBtn.itemLevelBar01 = bars[1]; shopBtn.itemLevelBar02 = bars[2]; shopBtn.itemLevelBar03 = bars[3];
        shopBtn.itemLevelBar04 = bars[4]; shopBtn.itemLevelBar05 = bars[5]; shopBtn.itemLevelBar06 = bars[6];
        shopBtn.cashBtn = new Button[7];
        for (int i = 0; i < 7; i++)
        {
            shopBtn.cashBtn[i] = Btn("Cash" + i.ToString("00"), menu.CashShop, true);
            // Cash prices have no fixed text; the label is only handed to TextChange through
            // SetText.
            SetText("cash" + i.ToString("00") + "Price", Label("Price", shopBtn.cashBtn[i].gameObject));
            SetText("cash" + i.ToString("00") + "Name", Label("Name", shopBtn.cashBtn[i].gameObject));
            SetText("cash" + i.ToString("00") + "Profile", Label("Profile", shopBtn.cashBtn[i].gameObject));
        }
        shopBtn.googleManager = googleManager;
        shopBtn.pluginManager = pluginManager;
        shopBtn.player = player;
        shopBtn.menu = menu;
        shopBtn.disMachine = disMachine;
        shopBtn.key = key;
        shopBtn.startGame = startGame;

        // ---- UI: rewards ----
        GameObject rewardBase = Graphic("RewardBase", canvas, false).gameObject;
        GameObject rewardBox = Make("RewardBox", canvas, false);
        // The reward box holds 16 character graphics, 10 pet graphics and two stage images. The
        // stage images are named RewardStage2 and RewardStage3 because the index starts at i + 2.
        RewardImage rewardImage = Add<RewardImage>(rewardBox);
        textChange.rewardName = Label("Name", rewardBox);
        textChange.rewardMessage = Label("Message", rewardBox);
        textChange.rewaedBoxOk = Label("Text", Btn("RewardOk", rewardBox, true, googleManager.RewardBoxExit).gameObject);
        rewardImage.rewardCharacterList = Enumerable.Range(0, 16).Select(i => Graphic("RewardCha" + i, rewardBox, false)).ToArray();
        rewardImage.rewardPetList = Enumerable.Range(0, 10).Select(i => Graphic("RewardPet" + i, rewardBox, false)).ToArray();
        rewardImage.stageList = Enumerable.Range(0, 2).Select(i => Add<Image>(Make("RewardStage" + (i + 2), rewardBox, false))).ToArray();
        // The reward effect is a prefab carrying a SkeletonGraphic rather than a
        // SkeletonAnimation, so it can show under the canvas.
        GameObject rewardEffect = Prefab("RewardEffect");
        Add<SkeletonGraphic>(rewardEffect);
        googleManager.menu = menu;
        googleManager.uiRoot = canvas;
        googleManager.rewardEffect = rewardEffect;
        // This is the SkeletonGraphic that Graphic added, read back from the RewardBase object.
        googleManager.rewardBase = rewardBase.GetComponent<SkeletonGraphic>();
        googleManager.rewardBox = rewardBox;
        googleManager.key = key;
        googleManager.shopbtn = shopBtn;
        menu.RewardPrefab = Effect("CoinReward");
        menu.uiRoot = canvas;

        // ---- UI: popup, last, so that it is drawn over every screen and takes the touches outside its buttons ----
        menu.PopupBtn = Make("PopupBtn", canvas, false);
        // Adding the Image turns the Transform into a RectTransform, so the cast below works. The
        // 1280 by 720 size lets the popup cover the full screen area.
        Add<Image>(menu.PopupBtn);
        ((RectTransform)menu.PopupBtn.transform).sizeDelta = new Vector2(1280, 720);
        textChange.popUpIndex = Label("ShopIndex", menu.PopupBtn);
        // Yes and No start visible when the popup opens. Ok, Charge, Update and the three quit
        // buttons start hidden. No and Ok both call shopBtn.Exit.
        textChange.popUpYes = Label("Text", Btn("Yes", menu.PopupBtn, true, shopBtn.Continue).gameObject);
        textChange.popUpNo = Label("Text", Btn("No", menu.PopupBtn, true, shopBtn.Exit).gameObject);
        textChange.popUpOk = Label("Text", Btn("Ok", menu.PopupBtn, false, shopBtn.Exit).gameObject);
        textChange.popUpcharge = Label("Text", Btn("Charge", menu.PopupBtn, false, shopBtn.Charge).gameObject);
        textChange.updateOk = Label("Text", Btn("Update", menu.PopupBtn, false, pluginManager.UpdateOk).gameObject);
        textChange.quiteYes = Label("Text", Btn("QuiteYes", menu.PopupBtn, false, menu.QuiteYes_Btn).gameObject);
        textChange.quiteNo = Label("Text", Btn("QuiteNo", menu.PopupBtn, false, menu.QuiteNo_Btn).gameObject);
        textChange.quiteMoreGames = Label("Text", Btn("MoreGame", menu.PopupBtn, false, menu.QuiteMoreGames_Btn).gameObject);
        // Menu, PluginManager and ShopBtn all hold the same popup object.
        pluginManager.popUp = menu.PopupBtn;
        pluginManager.companyLogo = menu.CompanyLogo;
        pluginManager.shopbtn = shopBtn;
        shopBtn.popUp = menu.PopupBtn;

        // ---- the rest of Menu and Key ----
        menu.supportBase = Make("SupportBase", null, false);
        // The support item is built like an item prefab, with the "Items" tag, code 5 and a 1 by 1
        // collider. It stays in the scene under a hidden parent at x = -12 and is not in the
        // prefabs list.
        menu.supportItem = Skeleton("SupportItem", menu.supportBase, "idle9", true, -12, 0);
        menu.supportItem.tag = "Items";
        Add<Item>(menu.supportItem.gameObject).itemCode = 5;
        Collider(menu.supportItem.gameObject);
        menu.textChange = textChange;
        menu.stageSelect = stageSelect;
        menu.googleManager = googleManager;
        menu.key = key;
        menu.shopbtn = shopBtn;
        menu.ads = ads;
        menu.timer = timer;
        menu.DisMachine = disMachine;
        menu.house = house;
        // Menu gets the generator's GameObject, not the ObjectGenerator component.
        menu.ObjectGenerator = generatorObj;
        menu.player = player;
        key.stageSelect = stageSelect;
        key.player = player;
        key.shopBtn = shopBtn;
        key.menu = menu;
        key.disMachine = disMachine;
        key.house = house;
        key.pet = pet;

        // This pass runs after all wiring, so every collected prefab is handed over with its
        // components and fields already set.
        foreach (GameObject p in prefabs) Runtime.MakePrefab(p);

        // Both alternate controllers disable StartGame and hide the company logo, the warning and
        // the title backdrop.
        if (controller == "ReStartGame" || controller == "ReTry")
        {
            startGame.enabled = false;
            menu.CompanyLogo.SetActive(false);
            warningIcon.gameObject.SetActive(false);
            textChange.titleWarning.gameObject.SetActive(false);
            gameBack.gameObject.SetActive(false);
        }
        if (controller == "ReStartGame")
        {
            // ReStartGame goes on the title object next to the disabled StartGame. It shows the
            // logo, the stage panel and the button bar, and only adds its handler to the start
            // button, which stays as it was created.
            ReStartGame reStart = Add<ReStartGame>(titleObj);
            reStart.timer = timer;
            reStart.Player = playerObj;
            reStart.gameLogo = textChange.titleBase;
            reStart.dummy = dummy;
            reStart.startBtn = startBtn.gameObject;
            gameLogo.gameObject.SetActive(true);
            stagePanel.SetActive(true);
            menu.buttonMain.SetActive(true);
            startBtn.onClick.AddListener(reStart.StartBtn);
        }
        else if (controller == "ReTry")
        {
            // ReTry lives on its own root object, and in this case the start button gets no
            // listener at all.
            ReTry reTry = Add<ReTry>(Make("ReTry"));
            reTry.timer = timer;
            reTry.Player = playerObj;
            reTry.dummy = dummy;
        }
        else
        {
            // This is the default path, taken for "StartGame" and for any unrecognised controller
            // string.
            startBtn.onClick.AddListener(startGame.StartBtn);
        }
    }

    void SetText(string field, Text text)
    {
        // GetField with only a name finds public fields only. For example, "cha03Name" must be a
        // public TextChange field that can hold a Text. If no such field exists, GetField returns
        // null and SetValue throws.
        typeof(TextChange).GetField(field).SetValue(textChange, text);
    }

    // the character or pet buttons: price text first, then name, profile and the unlock mission; the starter (00) owned
    Button[] ShopButtons(string kind, int[] prices, GameObject shop, int[] play, int[] levelUp, int[] fail,
        List<GameObject> playNums, List<GameObject> levelNums, List<GameObject> failNums, out Text[] unlock)
    {
        // The price array sets both the button count and the length of the unlock array.
        int count = prices.Length;
        var buttons = new Button[count];
        unlock = new Text[count];
        // Lowercasing "Cha" gives field names such as cha05Name, cha05Profile and cha05Mission.
        string field = kind.ToLower();
        for (int i = 0; i < count; i++)
        {
            string n = i.ToString("00");
            buttons[i] = Btn(kind + n, shop, true);
            GameObject b = buttons[i].gameObject;
            // Item 0 gets an empty price; any other price shows as a number with "G", so 500
            // becomes "500G".
            Label("Price", b, i == 0 ? "" : prices[i] + "G");
            // The owned starter gets the selected sprite and a grey tint. This reads
            // shopBtn.selBtn, which the caller sets beforehand.
            if (i == 0)
            {
                b.GetComponent<Image>().sprite = shopBtn.selBtn;
                b.GetComponent<Image>().color = new Color(0.6078f, 0.6078f, 0.6078f, 1);
            }
            SetText(field + n + "Name", Label("Name", b));
            SetText(field + n + "Profile", Label("Profile", b));
            // An index in any of the three count arrays gets an "UnlockCount" label; any other
            // index gets a plain "Unlock" label.
            bool counted = play.Contains(i) || levelUp.Contains(i) || fail.Contains(i);
            unlock[i] = Label(counted ? "UnlockCount" : "Unlock", b);
            SetText(field + n + "Mission", unlock[i]);
            if (!counted) continue;
            // The counter starts at "0". Its list is chosen in priority order, play, then
            // level-up, then fail, so an index listed in two arrays lands only in the first;
            // character 17, for example, goes to levelNums.
            GameObject num = Label("CountNum", unlock[i].gameObject, "0").gameObject;
            (play.Contains(i) ? playNums : levelUp.Contains(i) ? levelNums : failNums).Add(num);
        }
        return buttons;
    }
}
