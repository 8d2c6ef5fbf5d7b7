// Stand-in for UnityEngine.GameObject (the Unity engine can't be had here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool active = true, asset, dontDestroy;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            transform = new Transform { go = this };
            comps.Add(transform);
            if (!asset) PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !asset && !destroyed && (transform.p == null || transform.p.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            PlayerLoop.MainThreadOnly("SetActive");
            if (active != value) Changing(() => active = value);
        }

        internal List<GameObject> Subtree()
        {
            var l = new List<GameObject> { this };
            for (int i = 0; i < l.Count; i++) l.AddRange(l[i].transform.children.Select(t => t.gameObject));
            return l;
        }

        internal void Changing(Action change)
        {
            List<GameObject> all = Subtree();
            bool[] was = all.Select(g => g.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < all.Count; i++)
                if (all[i].activeInHierarchy != was[i]) all[i].Activated(!was[i]);
        }

        internal void Activated(bool on)
        {
            foreach (MonoBehaviour b in comps.OfType<MonoBehaviour>().ToArray())
            {
                if (!on)
                {
                    PlayerLoop.StopCoroutines(b, null);
                    if (b.enabled && b.awoken) PlayerLoop.Msg(b, "OnDisable");
                }
                else if (!b.awoken) b.Wake();
                else if (b.enabled) PlayerLoop.Msg(b, "OnEnable");
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            c.orphan = false;
            comps.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy) b.Wake();
            return c;
        }

        public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }
        /// <summary>
        /// Children on inactive objects are included here, while Unity's parameterless
        /// GetComponentsInChildren leaves them out.
        /// </summary>
        public T[] GetComponentsInChildren<T>() { return Subtree().SelectMany(g => g.comps).OfType<T>().ToArray(); }
        /// <summary>
        /// A tag that is not defined just gives false here, unlike Unity, which reports an error.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool found = false;
            if (activeInHierarchy)
                foreach (MonoBehaviour b in comps.OfType<MonoBehaviour>().ToArray())
                    found |= PlayerLoop.Msg(b, methodName, value, true);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            // Only an exact name is matched here; Unity's Find also takes a hierarchy path such as
            // "a/b".
            return PlayerLoop.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
