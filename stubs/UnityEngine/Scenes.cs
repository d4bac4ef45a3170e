// Stand-in for the Unity engine's scenes: a build list that the host fills.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
    public int buildIndex;
    public GameObject[] GetRootGameObjects() => Engine.objects.ToArray();
}

public static class SceneManager
{
    // Each scene's name and the code that creates its objects.
    public static List<(string name, Action create)> scenes = new();
    static Scene active;
    static int? next;

    public static Scene GetActiveScene() => active;
    public static Scene GetSceneByBuildIndex(int buildIndex) => new() { name = scenes[buildIndex].name, buildIndex = buildIndex };
    public static void LoadScene(int buildIndex) => next = buildIndex;
    public static void LoadScene(string name) => next = scenes.FindIndex(scene => scene.name == name);
    public static void LoadSceneAsync(int buildIndex) => LoadScene(buildIndex);
    public static void LoadSceneAsync(string name) => LoadScene(name);

    // At the start of a frame, a scene that is loaded replaces the old one's objects.
    internal static void Swap()
    {
        if (next is not int index) return;
        next = null;
        Engine.objects.ToList().ForEach(Object.Destroy);
        active = GetSceneByBuildIndex(index);
        scenes[index].create();
    }
}
