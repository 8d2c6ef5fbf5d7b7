// Stand-in for UnityEngine.Object (the Unity engine can't be had here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string nm;
        internal bool destroyed;

        public virtual string name { get { return nm; } set { nm = value; } }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static Object Instantiate(Object original)
        {
            if (!(original is GameObject) && !(original is Component))
            {
                Object o = (Object)original.MemberwiseClone();
                o.name = original.name + "(Clone)";
                return o;
            }
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject g = Copy(root, map);
            g.name = root.name + "(Clone)";
            foreach (object c in map.Values.ToList())
                if (c is Component k && !(k is Transform)) Remap(k, map);
            foreach (GameObject x in g.Subtree())
                if (x.activeInHierarchy) x.Activated(true);
            return (Object)map[original];
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Instantiate(original);
            Transform t = o is GameObject g ? g.transform : ((Component)o).transform;
            t.position = position;
            t.rotation = rotation;
            return o;
        }

        static GameObject Copy(GameObject s, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(s.name) { tag = s.tag, layer = s.layer, active = s.active };
            Transform st = s.transform, t = g.transform;
            map[s] = g;
            map[st] = t;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            foreach (Component c in s.comps)
            {
                if (c is Transform) continue;
                // Every field is copied, private and non-serialized ones too; Unity's Instantiate
                // copies serialized fields only and leaves the rest at their initial values.
                Component k = (Component)c.MemberwiseClone();
                k.go = g;
                k.orphan = false;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                g.comps.Add(k);
                map[c] = k;
            }
            foreach (Transform ch in st.children)
            {
                Transform ct = Copy(ch.gameObject, map).transform;
                ct.p = t;
                t.children.Add(ct);
            }
            return g;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c), n;
                    if (v == null || f.IsInitOnly) continue;
                    if (map.TryGetValue(v, out n)) f.SetValue(c, n);
                    else if (v is Array a)
                    {
                        Array r = (Array)a.Clone();
                        for (int i = 0; i < r.Length; i++)
                            if (r.GetValue(i) is Object e && map.TryGetValue(e, out n)) r.SetValue(n, i);
                        f.SetValue(c, r);
                    }
                    else if (v is IList l && v.GetType().IsGenericType)
                    {
                        IList r = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in l) r.Add(e != null && map.TryGetValue(e, out n) ? n : e);
                        f.SetValue(c, r);
                    }
                }
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj) PlayerLoop.destroys.Add((obj, Time.time + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                foreach (Transform ch in g.transform.children.ToArray()) DestroyImmediate(ch.gameObject);
                foreach (Component c in g.comps.ToArray()) Kill(c);
                g.transform.Detach();
                PlayerLoop.objects.Remove(g);
            }
            else if (obj is Component c && !(c is Transform))
            {
                Kill(c);
                c.go.comps.Remove(c);
            }
            // A Transform passed alone is left as it is, silently; Unity logs an error that a
            // Transform component can't be destroyed.
            if (!(obj is Transform)) obj.destroyed = true;
        }

        static void Kill(Component c)
        {
            if (c is MonoBehaviour b && b.awoken)
            {
                if (b.enabled && b.go.activeInHierarchy) PlayerLoop.Msg(b, "OnDisable");
                PlayerLoop.Msg(b, "OnDestroy");
            }
            c.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            // Any object, a child too, is flagged without a warning, yet a level load spares only
            // root objects; Unity warns and acts only on root objects.
            if (g) g.dontDestroy = true;
        }
    }
}
