// Stand-in for Unity's SceneManager. No scene files exist: at the start of the next frame a load
// destroys every object not kept, then whatever registered on sceneLoaded (the host) builds the
// scene named.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string pending;

        public static event Action<Scene> sceneLoaded;

        public static void LoadSceneAsync (string sceneName)
        {
            pending = sceneName;
        }

        internal static void LoadPending ()
        {
            if (pending == null) {
                return;
            }
            Scene scene = new Scene { name = pending };
            pending = null;
            foreach (GameObject root in Host.objects.Where (o => o.transform.parent is null && !o.kept).ToList ()) {
                root.Destroy ();
            }
            sceneLoaded?.Invoke (scene);
        }

        internal static void Reset ()
        {
            pending = null;
            sceneLoaded = null;
        }
    }
}
