// Stand-in for UnityEngine.Coroutine (the Unity engine can't be had here).
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal bool done;
        object wait;
        float until;
        int frame;

        internal bool Ready()
        {
            if (done) return false;
            if (owner.destroyed || !owner.gameObject.activeInHierarchy) return !(done = true);
            if (wait is Coroutine c) return c.done;
            if (wait is WWW w) return w.isDone;
            // Other yields, even a nested IEnumerator, wait one frame; Unity first runs a yielded
            // enumerator through.
            return Time.frameCount >= frame && Time.time + 1e-4f >= until;
        }

        internal void Step()
        {
            bool more = false;
            PlayerLoop.Safe(() => more = routine.MoveNext());
            if (!more)
            {
                done = true;
                return;
            }
            wait = routine.Current;
            frame = Time.frameCount + 1;
            until = wait is WaitForSeconds s ? Time.time + s.seconds : 0f;
        }
    }
}
