// Stand-in for UnityEngine.AssetBundle (the Unity engine can't be had here): a folder of key.json files.
using System;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly string folder;

        public AssetBundle(string folder)
        {
            this.folder = folder;
            name = Path.GetFileName(folder);
        }

        public Object Load(string name)
        {
            string file = Path.Combine(folder, name + ".json");
            return File.Exists(file) ? new TextAsset { name = name, text = File.ReadAllText(file) } : null;
        }
    }
}
