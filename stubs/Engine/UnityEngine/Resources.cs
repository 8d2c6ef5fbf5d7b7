// Stand-in for UnityEngine.Resources (the Unity engine can't be had here): no art ships, so each load gives a blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        // A GameObject (a model's prefab) carries an Animation; it stays out of the scene until instantiated.
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type t = systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance == typeof(Texture) ? typeof(Texture2D) : systemTypeInstance;
            Object o;
            if (loaded.TryGetValue((path, t), out o) && o) return o;
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                GameObject g = new GameObject(path, true);
                g.AddComponent<Animation>();
                o = t == typeof(GameObject) ? g : g.comps.Find(t.IsInstanceOfType) ?? g.AddComponent(t);
            }
            else
            {
                o = (Object)Activator.CreateInstance(t, true);
                o.name = path;
            }
            return loaded[(path, t)] = o;
        }
    }
}
