using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It builds the Title scene in code, runs the player loop, and
/// delivers each line of standard input as a tap, "object message [arg]", the way NGUI's buttons do.
/// "quit" ends it through Application.Quit, which saves the PlayerPrefs as Unity does.
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        ConcurrentQueue<string> taps = new ConcurrentQueue<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                taps.Enqueue(line.Trim());
            }
            taps.Enqueue("quit");
        });
        reader.IsBackground = true;
        reader.Start();

        Scenes.Start();
        while (!PlayerLoop.quitRequested)
        {
            PlayerLoop.Run(0.1f);
            Thread.Sleep(100);
            string tap;
            while (taps.TryDequeue(out tap))
            {
                if (tap == "quit")
                {
                    Application.Quit();
                    break;
                }
                Tap(tap);
            }
        }
    }

    /// <summary>
    /// "object message [arg]": SendMessage of message on the named object, as a button tap does.
    /// </summary>
    public static void Tap(string tap)
    {
        string[] parts = tap.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 2)
        {
            return;
        }
        GameObject target = GameObject.Find(parts[0]);
        if (target == null)
        {
            Console.WriteLine("no object " + parts[0]);
            return;
        }
        if (parts.Length > 2)
        {
            target.SendMessage(parts[1], Arg(target, parts[1], parts[2]));
        }
        else
        {
            target.SendMessage(parts[1]);
        }
    }

    /// <summary>
    /// A button sends its own GameObject (an argument naming an object), a drag its delta ("x,y"). A
    /// handler that takes a component gets the named object's one, as the physics engine passes the
    /// Collider to OnTriggerEnter.
    /// </summary>
    static object Arg(GameObject target, string message, string arg)
    {
        GameObject go = GameObject.Find(arg);
        if (go != null)
        {
            foreach (MonoBehaviour b in target.GetComponentsInChildren<MonoBehaviour>())
            {
                MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                Type want = m != null && m.GetParameters().Length == 1 ? m.GetParameters()[0].ParameterType : null;
                if (b.gameObject == target && want != null && typeof(Component).IsAssignableFrom(want))
                {
                    return Array.Find(go.GetComponentsInChildren<Component>(), c => c.gameObject == go && want.IsInstanceOfType(c));
                }
            }
            return go;
        }
        string[] xy = arg.Split(',');
        float x, y;
        if (xy.Length == 2 && float.TryParse(xy[0], out x) && float.TryParse(xy[1], out y))
        {
            return new Vector2(x, y);
        }
        return arg;
    }
}
