// The start: does Unity's part for the game's scripts. It registers each scene by the name the scripts
// load, as the components src expects on the scene's "PBase" object (the page, PBase's subclass, and its
// helpers; the loading screens' components on an object named after their scene), plus the GameUtils
// object that PrefabSingleton finds, loads the start scene and runs the engine stand-in's frame loop. The
// scene content (objects found by name, prefabs, art) is not in the repo.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>player [scene, default P006] [frames, default 150 = 5 s at 30 fps]</summary>
    public static void Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "P006";
        int frames = args.Length > 1 ? int.Parse(args[1]) : 150;
        Run(scene, frames);
        // Unity writes the prefs when the application quits.
        PlayerPrefs.Save();
        Console.WriteLine("ran " + frames + " frames; active scene: " + Host.ActiveScene);
    }

    public static void Run(string scene, int frames)
    {
        RegisterScenes();
        SceneManager.LoadSceneAsync(scene);
        Host.RunFrames(frames);
    }

    public static void RegisterScenes()
    {
        Scene("P006", pbase => pbase.AddComponent<P006Scene>());
        Scene("Main", pbase =>
        {
            pbase.AddComponent<MainSceneStateController>();
            pbase.AddComponent<MainRandomSound>();
            pbase.AddComponent<MainSceneAchieveAni>();
            pbase.AddComponent<AchievePop>();
            pbase.AddComponent<MainScene>();
        });
        Scene("P001", pbase =>
        {
            pbase.AddComponent<RandomIdleController>();
            pbase.AddComponent<P001TrayContorller>();
            pbase.AddComponent<P001Scene>();
        });
        Scene("P002", pbase => pbase.AddComponent<P002Scene>());
        Scene("P003", pbase => pbase.AddComponent<P003Scene>());
        Scene("P004", pbase =>
        {
            pbase.AddComponent<RandomIdleController>();
            pbase.AddComponent<P004Scenes>();
        });
        Scene("P005", pbase => pbase.AddComponent<P005Scene>());
        Scene("Photo", pbase => pbase.AddComponent<PhotoScene>());
        // No page here: LoadingScene outlives the load (DontDestroyOnLoad), so its object must not be
        // the one the next scene finds as "PBase".
        Scene("LoadingScene", loading =>
        {
            loading.AddComponent<LoadingFade01>();
            loading.AddComponent<LoadingScene>();
        }, "LoadingScene");
        Scene("LoadingBlankScene", blank => blank.AddComponent<LoadingBlankScene>(), "LoadingBlankScene");
    }

    private static void Scene(string name, Action<GameObject> addComponents, string objectName = "PBase")
    {
        Host.RegisterScene(name, () =>
        {
            new GameObject { name = "GameUtils" }.AddComponent<GameUtils>();
            addComponents(new GameObject { name = objectName });
        });
    }
}
