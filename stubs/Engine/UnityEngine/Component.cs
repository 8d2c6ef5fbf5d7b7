// Stand-in for UnityEngine.Component (the Unity engine can't be had here).
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool orphan;

        // A component made with `new` (a singleton the game builds itself) gets a hidden object of its own.
        // A destroyed one throws, as in Unity.
        public GameObject gameObject
        {
            get
            {
                if (destroyed && !orphan)
                    throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
                if (go is null || orphan && go.destroyed)
                {
                    orphan = true;
                    go = new GameObject("~" + GetType().Name) { dontDestroy = true };
                }
                return go;
            }
        }

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, value, options);
        }
    }
}
