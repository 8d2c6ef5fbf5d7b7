// Stand-in for UnityEngine.LightmapData and LightmapSettings (the Unity engine can't be had here): nothing is lit.
namespace UnityEngine
{
    public class LightmapData
    {
        public Texture2D lightmapFar;
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps = new LightmapData[0];
    }
}
