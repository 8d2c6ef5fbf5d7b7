using UnityEngine;

/// <summary>
/// Builds in code the GameObjects that the game's scenes hold, with their inspector fields.
/// Application.LoadLevel comes back here through PlayerLoop.sceneLoader.
/// </summary>
public static partial class Scenes
{
    public static void Start()
    {
        PlayerLoop.sceneLoader = Build;
        Application.LoadLevel("Title");
    }

    public static void Build(string level)
    {
        System.Console.WriteLine("== scene " + level + " ==");
        if (level == "Title")
        {
            BuildCore();
            BuildTitleLogin();
            BuildSdk();
            BuildOpening();
            BuildRoleCreation();
        }
        else if (level == "City")
        {
            BuildCityScreens();
            BuildCityAssets();
        }
    }

    /// <summary>
    /// A child GameObject under parent (or a root one).
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A child GameObject holding one component.
    /// </summary>
    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }
}
