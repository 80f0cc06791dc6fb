// Not Unity's: the host's part of the stand-in engine, in place of Unity's player loop. Its levers
// are Frame (run one frame of 1/60 s), Hold (hold or release the screen) and, for tests, Reset
// (empty the whole world again).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject> ();
        internal static readonly List<(MonoBehaviour target, string methodName, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
        // Each step moves a tween on and says whether it has ended.
        internal static readonly List<Func<bool>> tweens = new List<Func<bool>> ();
        internal static int frames, fixedSteps;
        internal static bool held;

        public static void Hold (bool held)
        {
            Host.held = held;
        }

        public static void Frame ()
        {
            SceneManager.LoadPending ();
            frames++;
            foreach (MonoBehaviour behaviour in Running ()) {
                Begin (behaviour);
            }
            // FixedUpdate runs every 0.02 s of game time: fixed step k is due when k / 50 <= frames / 60.
            while (6 * (fixedSteps + 1) <= 5 * frames) {
                fixedSteps++;
                foreach (MonoBehaviour behaviour in Running ()) {
                    Send (behaviour, "FixedUpdate");
                }
            }
            foreach (MonoBehaviour behaviour in Running ()) {
                Begin (behaviour);
                Send (behaviour, "Update");
            }
            foreach (var call in invokes.Where (call => call.time <= Time.time).ToList ()) {
                invokes.Remove (call);
                if (call.target != null) {
                    Send (call.target, call.methodName);
                }
            }
            tweens.RemoveAll (step => step ());
        }

        public static void Reset ()
        {
            foreach (GameObject gameObject in objects.ToList ()) {
                gameObject.Destroy ();
            }
            invokes.Clear ();
            tweens.Clear ();
            frames = fixedSteps = 0;
            held = false;
            SceneManager.Reset ();
            // The stored numbers, the ads and the last one-shot start afresh too.
            PlayerPrefs.values = new Dictionary<string, int> ();
            admob.Admob.instance = null;
            AudioSource.lastClipAtPoint = null;
        }

        // The scripts of objects active in the hierarchy, checked as each is reached.
        static IEnumerable<MonoBehaviour> Running ()
        {
            return objects.ToList ().SelectMany (o => o.components.OfType<MonoBehaviour> ().ToList ()).Where (b => b.gameObject.activeInHierarchy);
        }

        static void Begin (MonoBehaviour behaviour)
        {
            if (!behaviour.started) {
                behaviour.started = true;
                Send (behaviour, "Start");
            }
        }

        // Calls the script's method of that name, private ones too, that takes no parameter or the
        // one given; says whether there was one.
        internal static bool Send (Component component, string methodName, params object[] value)
        {
            foreach (MethodInfo method in component is MonoBehaviour ? component.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : new MethodInfo[0]) {
                ParameterInfo[] parameters = method.GetParameters ();
                if (method.Name == methodName && parameters.Length <= value.Length
                    && (parameters.Length == 0 || value [0] == null || parameters [0].ParameterType.IsInstanceOfType (value [0]))) {
                    method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, parameters.Length == 0 ? null : value, null);
                    return true;
                }
            }
            return false;
        }
    }
}
