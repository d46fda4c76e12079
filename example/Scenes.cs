/*
 * Builds each scene's objects in code whenever SceneManager reports a load: Start hooks Build to
 * sceneLoaded once, resets the time scale and quit flag, and loads "Start". Build empties the
 * shared name table and runs the builder for that scene name; any other name builds nothing. The
 * Make helpers create an object with its components, parent it, register it by name, and
 * optionally tag and place it. The builders then link the game scripts' fields to these objects.
 * Program finds objects through Get, so the names given here are the names used in commands.
 */
using System;
using System.Collections.Generic;
using DragonBones;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part that scene files do in Unity: builds, in code, each scene that the scripts load
/// by name, with the objects, tags, layers, parents, components and links they look up. Art is a
/// blank placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>The objects of the scene last built, by name, inactive ones included.</summary>
    public static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    /// <summary>
    /// Ground objects go on this layer; the player's ground mask is 1 &lt;&lt; 8, which is 256.
    /// </summary>
    public const int GroundLayer = 8;

    /// <summary>
    /// Keeps the sceneLoaded handler to one, so calling Start again for a restart does not add a
    /// second handler that would build each loaded scene twice.
    /// </summary>
    private static bool installed;

    /// <summary>Loads the "Start" scene, as Unity does when the game starts.</summary>
    public static void Start()
    {
        if (!installed)
        {
            SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
            installed = true;
        }
        // Both are restored before loading, because the game may have changed them before a
        // restart.
        Time.timeScale = 1;
        Application.quitRequested = false;
        SceneManager.LoadScene("Start");
        Frames.Step(0);
    }

    /// <summary>
    /// Returns null for an unknown name; Program's Join relies on this to test whether a run of
    /// words is an object name.
    /// </summary>
    public static GameObject Get(string name) => objects.TryGetValue(name, out GameObject go) ? go : null;

    /// <summary>
    /// Unlike Get(name), an unknown name here throws KeyNotFoundException from the dictionary
    /// indexer.
    /// </summary>
    public static T Get<T>(string name) => objects[name].GetComponent<T>();

    private static void Build(string name)
    {
        // Cleared first so names from the previous scene no longer resolve once the new one is
        // built.
        objects.Clear();
        switch (name)
        {
            case "Start": BuildStart(); break;
            case "Intro": BuildIntro(); break;
            case "Loading": Make("Loading", null, typeof(global::Loading)); break;
            case "GamePlay": BuildGamePlay(); break;
        }
    }

    private static GameObject Make(string name, GameObject parent, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        if (parent != null) go.transform.parent = parent.transform;
        // A later object with the same name replaces the earlier entry, though both objects still
        // exist.
        objects[name] = go;
        return go;
    }

    private static GameObject Make(string name, GameObject parent, string tag, float x, float y, params Type[] types)
    {
        GameObject go = Make(name, parent, types);
        go.tag = tag;
        // Set after parenting and as a world position, so a child's coordinates are absolute:
        // ray_1 at (-0.2, -0.6) is given in world terms, not relative to Player.
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    private static GameObject Ui(string name, GameObject parent, params Type[] types)
    {
        // Every UI object gets a RectTransform after the given types; BuildGamePlay relies on this
        // when it casts Pointer's transform to RectTransform.
        List<Type> all = new List<Type>(types) { typeof(RectTransform) };
        return Make(name, parent, all.ToArray());
    }

    private static GameObject Ground(string name, GameObject parent, string tag, float x, float y, params Type[] types)
    {
        GameObject go = Make(name, parent, tag, x, y, types);
        go.layer = GroundLayer;
        // Every ground gets a 4 by 0.2 box collider and the ground layer, so the player's mask of
        // 256 selects it.
        go.AddComponent<BoxCollider2D>().size = new Vector2(4, 0.2f);
        return go;
    }

    private static Sprite[] Digits()
    {
        Sprite[] digits = new Sprite[10];
        // Sprite i is named after digit i, so a digit's value indexes the array directly: index 7
        // holds the sprite "7".
        for (int i = 0; i < 10; i++) digits[i] = new Sprite(i.ToString());
        return digits;
    }

    private static void Camera(float y)
    {
        GameObject camera = Make("Main Camera", null, "MainCamera", 0, y, typeof(UnityEngine.Camera));
        // localPosition overrides the z of 0 that Make set: as a root object the camera ends at
        // (0, y, -10), in front of the scene at z 0.
        camera.transform.localPosition = new Vector3(0, y, -10);
    }

    private static void BuildStart()
    {
        Camera(0);
        GameObject canvas = Ui("Canvas", null);
        StartGame startGame = Ui("StartGame", canvas, typeof(StartGame), typeof(AudioSource)).GetComponent<StartGame>();
        startGame.music = startGame.GetComponent<AudioSource>();
        startGame.imageSound = Ui("Sound", canvas, typeof(Image)).GetComponent<Image>();
        startGame.soundON = new Sprite("soundON");
        startGame.soundOFF = new Sprite("soundOFF");
        startGame.setInterface = Ui("Set", canvas, typeof(Animator));
        // The volume handle is a child of the settings panel, placed at (1.49, 1, 0).
        Ui("Volume", startGame.setInterface, typeof(UGUIDrag)).transform.position = new Vector3(1.49f, 1, 0);
    }

    private static void BuildIntro()
    {
        Camera(0);
        Make("Intro", null, typeof(Intro), typeof(BoxCollider2D));
        Make("Character", null, typeof(BoxCollider2D)).transform.position = new Vector3(0, 3, 0);
    }

    private static void BuildGamePlay()
    {
        Sprite[] digits = Digits();
        GameObject canvas = Ui("Canvas", null);
        // Local helper: each call adds a named Image under this scene's canvas and returns that
        // Image.
        Image Digit(string name) => Ui(name, canvas, typeof(Image)).GetComponent<Image>();

        // The player: tag "P" for platforms and chains; "Property" (tag "Player") takes hits;
        // "Property (1)" (tag "L") collects pickups and works the battery.
        GameObject playerObject = Make("Player", null, "P", 0, 0, typeof(Player), typeof(PlayerBounds), typeof(UnityArmatureComponent), typeof(CapsuleCollider2D), typeof(AudioSource));
        Player player = playerObject.GetComponent<Player>();
        player.music = playerObject.GetComponent<AudioSource>();
        player.leftButton = Ui("LeftButton", canvas, typeof(Button)).GetComponent<Button>();
        player.rightButton = Ui("RightButton", canvas, typeof(Button)).GetComponent<Button>();
        // Ray origins sit 0.2 to either side of the player and 0.6 below it, as children of the
        // player.
        player.ray_1 = Make("ray_1", playerObject, "Untagged", -0.2f, -0.6f);
        player.ray_2 = Make("ray_2", playerObject, "Untagged", 0.2f, -0.6f);
        player.groundLayer = 1 << GroundLayer;
        player.rayDistance = 0.5f;
        player.pointerToThe = (RectTransform)Ui("Pointer", canvas).transform;
        player.pointerToThe.anchoredPosition = new Vector2(0, 400);
        player.downLimit = Ui("DownLimit", canvas);
        Make("身体", playerObject, typeof(SpriteRenderer));
        Make("脸", playerObject, typeof(SpriteRenderer));

        GameObject property = Make("Property", playerObject, "Player", 0, 0, typeof(PropertyManagement), typeof(BoxCollider2D), typeof(AudioSource), typeof(AudioSource));
        player.Property = property;
        PropertyManagement management = property.GetComponent<PropertyManagement>();
        // The object holds two AudioSources; the first found goes to music and the second to
        // music_1.
        AudioSource[] sounds = property.GetComponents<AudioSource>();
        management.music = sounds[0];
        management.music_1 = sounds[1];
        management.burn = Make("burn", null, typeof(SpriteRenderer), typeof(BG_Adaptive));
        management.Aerial = Make("Aerial", null, typeof(Aerial), typeof(Animator));
        management.Invincible = Make("Invincible", null);
        management.Mosaic = Make("Mosaic", null, typeof(SpriteRenderer), typeof(BG_Adaptive));
        management.ove = Ui("Ove", canvas);
        // burn and Mosaic get 2.5 by 5 sprites, the same size as BG.
        management.burn.GetComponent<SpriteRenderer>().sprite = new Sprite("burn", 2.5f, 5);
        management.Mosaic.GetComponent<SpriteRenderer>().sprite = new Sprite("Mosaic", 2.5f, 5);

        // Coin, life and score digits each get their own Image on the canvas and share the ten
        // digit sprites.
        glold gold = Make("Property (1)", playerObject, "L", 0, 0, typeof(glold), typeof(BoxCollider2D), typeof(AudioSource)).GetComponent<glold>();
        gold.music = gold.GetComponent<AudioSource>();
        gold.textureArray = digits;
        gold.imgCoinAone = Digit("CoinAone");
        gold.imgCoinTen = Digit("CoinTen");
        gold.imgCoinHundred = Digit("CoinHundred");
        gold.imgCoinqian = Digit("Coinqian");
        gold._1 = Digit("Life_1");
        gold._2 = Digit("Life_2");
        gold.scoreCoinAone = Digit("ScoreAone");
        gold.scoreCoinTen = Digit("ScoreTen");
        gold.scoreCoinHundred = Digit("ScoreHundred");
        gold.scoreCoinqian = Digit("Scoreqian");

        // The camera is built after the player so CameraScript can be given the player object
        // directly; Get then finds the camera by its name.
        Camera(0);
        Get<UnityEngine.Camera>("Main Camera").gameObject.AddComponent<CameraScript>().player = playerObject;

        GameManager manager = Make("GameManager", null, typeof(GameManager), typeof(AudioSource)).GetComponent<GameManager>();
        manager.audioSource = manager.GetComponent<AudioSource>();
        manager.music = Make("Music", null, typeof(AudioSource)).GetComponent<AudioSource>();
        manager.newbieGuide = Ui("NewbieGuide", canvas);
        // The guide starts inactive but stays in the name table, so commands can still reach it by
        // name.
        manager.newbieGuide.SetActive(false);

        Suspended suspended = Make("Suspended", null, typeof(Suspended), typeof(AudioSource)).GetComponent<Suspended>();
        suspended.music = suspended.GetComponent<AudioSource>();
        suspended.a = Ui("SuspendedPanel", canvas, typeof(Animator));

        Weather weather = Make("Weather", null, typeof(Weather), typeof(AudioSource)).GetComponent<Weather>();
        weather.music = weather.GetComponent<AudioSource>();
        weather.windMin = 3;
        weather.windMax = 6;
        weather.wind = Make("Wind", null, typeof(Animator), typeof(SpriteRenderer));

        // The boss starts 10 units above the player, tagged "BOSS", with its animator object and
        // nine stones as children.
        Boss boss = Make("Boss", null, "BOSS", 0, 10, typeof(Boss), typeof(BoxCollider2D), typeof(AudioSource)).GetComponent<Boss>();
        boss.Player = playerObject;
        boss.music = boss.GetComponent<AudioSource>();
        boss.animBoss = Make("BossAnim", boss.gameObject, typeof(Animator));
        boss.stone = Make("stone", boss.gameObject);
        boss.stone_1 = Make("stone_1", boss.gameObject);
        boss.stone_2 = Make("stone_2", boss.gameObject);
        boss.stone_3 = Make("stone_3", boss.gameObject);
        boss.stone_4 = Make("stone_4", boss.gameObject);
        boss.stone_5 = Make("stone_5", boss.gameObject);
        boss.stone_6 = Make("stone_6", boss.gameObject);
        boss.stone_7 = Make("stone_7", boss.gameObject);
        boss.stone_8 = Make("stone_8", boss.gameObject);

        Make("碎落平台音效", null, typeof(AudioSource));

        // One platform of each kind, below the player, in the group that the level file lists.
        GameObject platforms = Make("Platforms", null);
        // Platforms step down 3 units apart: common at -1, disappearing at -4, chain at -7, flame
        // at -10, window at -13 and a common ground at -16, with the monster at -15.5 on it and
        // the dragon lower at -20.
        Ground("CommonPlatform", platforms, "CommonPlatform", 0, -1);
        GameObject disappear = Make("Disappear", platforms, "Disappear", 0, -4, typeof(Animator));
        // The disappearing platform sits under an Animator holder at the same height; its
        // PlatformManager is told which kind it is.
        Ground("DisappearPlatform", disappear, "DisappearPlatform", 0, -4, typeof(PlatformManager)).GetComponent<PlatformManager>().platform = Platform.DisappearPlatform;
        GameObject chain = Make("Chain", platforms, "Chain", 0, -7, typeof(Animator));
        GameObject link = Make("Link", chain, "Untagged", 0, -7);
        // The chain platform hangs three levels down, Chain then Link then the platform, all at
        // -7.
        Ground("ChainPlatform", link, "ChainPlatform", 0, -7, typeof(PlatformManager)).GetComponent<PlatformManager>().platform = Platform.ChainPlatform;
        Flame flame = Ground("FlamePlatform", platforms, "FlamePlatform", 0, -10, typeof(Flame), typeof(AudioSource)).GetComponent<Flame>();
        flame.music = flame.GetComponent<AudioSource>();
        Ground("WindowPlatform", platforms, "WindowPlatform", 0, -13);
        Ground("MonsterGround", platforms, "CommonPlatform", 0, -16);
        PlatformManager monster = Make("Monster", platforms, "MonsterPlatform", 0, -15.5f, typeof(PlatformManager), typeof(UnityArmatureComponent), typeof(BoxCollider2D)).GetComponent<PlatformManager>();
        monster.platform = Platform.MonsterPlatform;
        // The monster patrols between x -1.5 and 1.5 around its start at 0.
        monster.PatrolLocationMax = 1.5f;
        monster.PatrolLocationMin = -1.5f;
        GameObject axle = Make("Axle", platforms, "Axle", 0, -20);
        PlatformManager dragon = Make("Reddragon", axle, "Reddragon", 0, -20, typeof(PlatformManager), typeof(UnityArmatureComponent), typeof(BoxCollider2D)).GetComponent<PlatformManager>();
        dragon.platform = Platform.Reddragon;
        dragon.bocca = Make("Bocca", dragon.gameObject, "Reddragon", 0, -21, typeof(Animator), typeof(Bocca), typeof(AudioSource));
        // Two mouth colliders at -21 and -22, below the dragon at -20.
        dragon.BoccaCollider_1 = Make("BoccaCollider_1", dragon.gameObject, "Reddragon", 0, -21, typeof(BoxCollider2D));
        dragon.BoccaCollider_2 = Make("BoccaCollider_2", dragon.gameObject, "Reddragon", 0, -22, typeof(BoxCollider2D));
        Make("Gold", platforms, "Untagged", 1, -3, typeof(LifeIsRandom), typeof(Animator), typeof(BoxCollider2D));
        Make("Coin", platforms, "Gold", -1, -3, typeof(L), typeof(Animator), typeof(BoxCollider2D));
        Battery battery = Make("Battery", platforms, "Battery", -1, -8, typeof(Battery), typeof(Animator), typeof(BoxCollider2D)).GetComponent<Battery>();
        battery.kaipao = Make("Kaipao", battery.gameObject, "Untagged", -1, -7.5f);
        // The shell is a child of the battery, starting at Kaipao's point (-1, -7.5), with three
        // sprites to switch between.
        shells shell = Make("Shells", battery.gameObject, "shells", -1, -7.5f, typeof(shells), typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D)).GetComponent<shells>();
        shell.shellsGame = new[] { new Sprite("shell_0"), new Sprite("shell_1"), new Sprite("shell_2") };
        battery.shells = shell.gameObject;

        // The level file is written from the platform group under the holder's name as the level id.
        Make("XML", null, typeof(XML)).GetComponent<XML>().platform = new[] { platforms };

        Make("BGCollector", null, "Untagged", 0, 8, typeof(BGCollector), typeof(BoxCollider2D));
        Make("BG", null, typeof(SpriteRenderer), typeof(BG_Adaptive)).GetComponent<SpriteRenderer>().sprite = new Sprite("BG", 2.5f, 5);
        Make("Globe", null, typeof(Globe));
        Ui("UIArmature", canvas, typeof(UnityUGUIDisplay)).GetComponent<UnityUGUIDisplay>().sharedMesh = new Mesh { name = "armature" };

        ScoreUI score = Make("ScoreUI", null, typeof(ScoreUI), typeof(BoxCollider2D)).GetComponent<ScoreUI>();
        score.CoinValue = Ui("CoinValue", canvas, typeof(Text)).GetComponent<Text>();
        score.imgCoinAone = Digit("ScoreUIAone");
        score.imgCoinTen = Digit("ScoreUITen");
        score.imgCoinHundred = Digit("ScoreUIHundred");
        // ScoreUI reuses the same digit sprite array as the coin counters.
        score.textureArray = digits;
    }
}
