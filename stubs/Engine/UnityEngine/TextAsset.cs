// Stand-in for UnityEngine.TextAsset (the Unity engine can't be had here).
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
    }
}
