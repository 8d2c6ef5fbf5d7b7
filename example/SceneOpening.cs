using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the Title scene's opening: movie, field dialogue, first fight (Opening issue).
    /// </summary>
    public static void BuildOpening()
    {
    }
}
