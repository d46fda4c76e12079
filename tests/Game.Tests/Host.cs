using DragonBones;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does: its scenes and its host actions.</summary>
static class Host
{
    public static void Do(params string[] actions)
    {
        foreach (string action in actions) Program.Act(Program.Words(action));
    }

    /// <summary>What the game logs while the host does those actions.</summary>
    public static string Logged(System.Action actions)
    {
        System.IO.TextWriter log = System.Console.Error;
        System.IO.StringWriter written = new System.IO.StringWriter();
        System.Console.SetError(written);
        try
        {
            actions();
        }
        finally
        {
            System.Console.SetError(log);
        }
        return written.ToString().Replace("\r", "");
    }

    /// <summary>A first run: no saved settings, the "Start" scene started.</summary>
    public static void Fresh(int seed = 1)
    {
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(seed);
        Scenes.Start();
        Do("frames 1");
    }

    /// <summary>From the start menu to a started "GamePlay", the newbie guide closed.</summary>
    public static void GamePlay(int seed = 1, bool closeGuide = true)
    {
        Fresh(seed);
        Do("send StartGame OnStartGame", "frames 1", "send Intro OnTriggerEnter2D Character", "frames 4");
        if (closeGuide) Do("send GameManager OnNewbieGuide");
    }

    public static GameObject Obj(string name) => Scenes.Get(name);
    public static T Get<T>(string name) => Scenes.Get<T>(name);
    public static string Sprite(string image) => Get<Image>(image).sprite.name;
    public static string Anim(string name) => Get<UnityArmatureComponent>(name).animation.lastAnimationName;
    public static Vector3 Position(string name) => Obj(name).transform.position;
    public static bool Active(string name) => Obj(name).activeInHierarchy;
}
