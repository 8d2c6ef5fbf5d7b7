using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the City scene's screens (City screens issue).
    /// </summary>
    public static void BuildCityScreens()
    {
    }
}
