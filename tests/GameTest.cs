using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh install: an empty scene, empty preferences, ads not yet set up.</summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        Host.Reset();
        typeof(AdsManager).GetField("isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Scenes.Setup();
        Console.SetOut(Output);
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    protected static GameObject Obj(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    protected static playerControler Player => Get<playerControler>("player");

    protected static Gamemanager Manager => Get<Gamemanager>("Game manager");

    /// <summary>A launch with consent already given, waited through to the menu.</summary>
    protected static void ToMenu()
    {
        PlayerPrefs.SetInt("privacy", 1);
        Host.Load(0);
        Do("wait 4.1");
    }

    /// <summary>From the menu into a level: mode, environment, then the level in career.</summary>
    protected static void Play(string mode = "career", string environment = "city", int level = 1)
    {
        ToMenu();
        PlayerPrefs.SetInt("level", level);
        Do("tap btn_play", "tap btn_mode " + mode, "tap btn_inviroment " + environment);
        if (mode == "career") Do("tap btn_level " + level);
        Do("wait 5.1");
    }

    /// <summary>A copy of a prefab on the road ahead of the player, as the game spawns them.</summary>
    protected static GameObject Spawn(Transform prefab, float x = 0, float ahead = 30) =>
        UnityEngine.Object.Instantiate(prefab.gameObject, new Vector3(x, 0, Player.transform.position.z + ahead), Quaternion.identity);

    /// <summary>Shots of the player's own bullet or rocket that strike the target, one a frame.</summary>
    protected static void Shoot(GameObject target, bool rockets, int count)
    {
        blutfire guns = Get<blutfire>("player");
        for (int i = 0; i < count; i++)
        {
            UnityEngine.Object.Instantiate(rockets ? guns.rocketLuncher : guns.blut, target.transform.position, Quaternion.identity);
            Host.Frame();
        }
        Do("wait 0.1");
    }
}
