// Stand-in for UnityEngine.Camera (the Unity engine can't be had here): nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }
}
