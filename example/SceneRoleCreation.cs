using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the Title scene's role creation (Role creation issue).
    /// </summary>
    public static void BuildRoleCreation()
    {
    }
}
