using System.IO;
using UnityEngine;

/// <summary>A fresh engine world for each test: no objects, no prefs, time at 0, saves in a temp folder.</summary>
public static class World
{
    public static void Fresh()
    {
        Host.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId);
        if (Directory.Exists(Host.PersistentDataPath))
        {
            Directory.Delete(Host.PersistentDataPath, true);
        }
        Host.Reset();
    }

    /// <summary>An object named name under parent (or at the root), active, with T added (a button with its
    /// collider, as in a scene, so that a touch reaches it).</summary>
    public static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        GameObject go = new GameObject { name = name };
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        if (typeof(UIButton).IsAssignableFrom(typeof(T)))
        {
            go.AddComponent<BoxCollider>();
        }
        return go.AddComponent<T>();
    }
}

/// <summary>A bare page (no scene content) that reports the given page number.</summary>
public class Page : PMiniGame
{
    public PageNumber Number;
    protected override PageNumber GetPageNum() { return Number; }
    protected override void SuperAwake() { }
    protected override void SuperStart() { }
    protected override void OnLoaded() { }
    public void Music() { PlayBackgroundMusic(); }
}
