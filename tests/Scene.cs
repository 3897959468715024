using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The shared setup: engine state is static, so each test starts from an empty engine and no save
// file, and reads what the scripts logged.
public abstract class Scene : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected static string SavePath => Application.persistentDataPath + "/aquam.situla";

    protected Scene()
    {
        Engine.Reset();
        File.Delete(SavePath);
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    // What the scripts logged, with line ends as "\n" on every system.
    protected string Log => log.ToString().Replace("\r", "");

    protected static T Add<T>(string name = "Object", string tag = "Untagged") where T : Component =>
        new GameObject(name) { tag = tag }.AddComponent<T>();

    protected static T Add<T>(Component on) where T : Component => on.gameObject.AddComponent<T>();

    // Every instance member, private or not.
    protected const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    static FieldInfo Field(object o, string field) => o.GetType().GetField(field, All);

    // Fills a field as the editor's inspector would, private or not.
    protected static void Set(object o, string field, object value) => Field(o, field).SetValue(o, value);

    protected static T Get<T>(object o, string field) => (T)Field(o, field).GetValue(o);

    protected static GameControl Control(int difficulty = 2)
    {
        GameControl control = Add<GameControl>("GameControl");
        control.difficulty = difficulty;
        return control;
    }

    protected static AudioClip Clip(float seconds) => AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false);

    // The level's player: tagged Player at (0, 1, 0), with its fall markers two units away.
    protected static NewPlayerHealth Player(bool collider = true)
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(0, 1, 0);
        if (collider) player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        player.AddComponent<Rigidbody>();
        player.AddComponent<FirstPersonController>();
        NewPlayerHealth health = player.AddComponent<NewPlayerHealth>();
        health.healthSlider = Add<Slider>("Health Bar");
        health.playerCam = Add<Animator>("Player Camera");
        health.frontObj = Marker(0, 2);
        health.backObj = Marker(0, -2);
        health.rightObj = Marker(2, 0);
        health.leftObj = Marker(-2, 0);
        return health;
    }

    static GameObject Marker(float x, float z) => new GameObject("Marker") { transform = { position = new Vector3(x, 2, z) } };

    protected static BoxCollider Box(Vector3 position, float size)
    {
        BoxCollider box = Add<BoxCollider>("Box");
        box.transform.position = position;
        box.size = new Vector3(size, size, size);
        return box;
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }
}
