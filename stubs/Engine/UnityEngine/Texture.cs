// Stand-in for UnityEngine.Texture and Texture2D (the Unity engine can't be had here): a name and a size, no pixels.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D() : this(64, 64) { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
}
