// Stand-in for UnityEngine.Texture and Texture2D (the Unity engine can't be had here): a name and a size, no pixels.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width = 64, height = 64;
    }

    public class Texture2D : Texture
    {
    }
}
