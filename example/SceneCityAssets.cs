using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the City scene's asset download (Asset download issue).
    /// </summary>
    public static void BuildCityAssets()
    {
    }
}
