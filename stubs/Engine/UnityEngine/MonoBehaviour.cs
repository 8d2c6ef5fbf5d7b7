// Stand-in for UnityEngine.MonoBehaviour (the Unity engine can't be had here).
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Wake()
        {
            awoken = true;
            PlayerLoop.Msg(this, "Awake");
            if (enabled && !destroyed) PlayerLoop.Msg(this, "OnEnable");
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = PlayerLoop.Find(GetType(), methodName, 1) ?? PlayerLoop.Find(GetType(), methodName, 0);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Begin((IEnumerator)PlayerLoop.Call(this, m, value), methodName);
        }

        Coroutine Begin(IEnumerator routine, string name)
        {
            PlayerLoop.MainThreadOnly("StartCoroutine");
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = this, routine = routine, name = name };
            PlayerLoop.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(string methodName) { PlayerLoop.StopCoroutines(this, methodName); }
        public void StopAllCoroutines() { PlayerLoop.StopCoroutines(this, null); }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add((this, methodName, Time.time + time, Time.frameCount));
        }

        public void CancelInvoke(string methodName = null)
        {
            PlayerLoop.invokes.RemoveAll(i => i.b == this && (methodName == null || i.m == methodName));
        }
    }
}
