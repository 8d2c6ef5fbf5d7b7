using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the Title scene's login screens (Google Play issue).
    /// </summary>
    public static void BuildTitleLogin()
    {
    }
}
