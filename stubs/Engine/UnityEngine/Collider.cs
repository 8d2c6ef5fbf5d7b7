// Stand-in for UnityEngine.Collider (the Unity engine can't be had here): no physics runs.
namespace UnityEngine
{
    public class Collider : Component { }
}
