using System;
using System.IO;
using System.Reflection;
using UnityEngine;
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

    protected string Log => log.ToString();

    protected static T Add<T>(string name = "Object", string tag = "Untagged") where T : Component =>
        new GameObject(name) { tag = tag }.AddComponent<T>();

    protected static T Add<T>(Component on) where T : Component => on.gameObject.AddComponent<T>();

    static FieldInfo Field(object o, string field) =>
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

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
}
