// Stand-in for Unity's runtime services (Time, Input, Debug, Application, PlayerPrefs, Resources):
// the members the game's scripts call. Time and Input read the host's frames and held screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return Host.frames / 60f; } }

        public static float deltaTime { get { return 1 / 60f; } }

        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public static class Input
    {
        public static int touchCount { get { return Host.held ? 1 : 0; } }

        public static bool GetMouseButton (int button)
        {
            return button == 0 && Host.held;
        }
    }

    public static class Debug
    {
        public static void Log (object message)
        {
            Console.WriteLine (message);
        }

        public static void LogError (object message)
        {
            Console.Error.WriteLine (message);
        }
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    // Keeps its numbers in a small file in the working folder, so they last from run to run.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        internal static Dictionary<string, int> values;

        static Dictionary<string, int> Values {
            get {
                if (values == null) {
                    values = File.Exists (FileName) ? File.ReadAllLines (FileName).Select (line => line.Split ('=')).ToDictionary (pair => pair [0], pair => int.Parse (pair [1])) : new Dictionary<string, int> ();
                }
                return values;
            }
        }

        public static int GetInt (string key, int defaultValue = 0)
        {
            return Values.TryGetValue (key, out int value) ? value : defaultValue;
        }

        public static void SetInt (string key, int value)
        {
            Values [key] = value;
            File.WriteAllLines (FileName, Values.Select (pair => pair.Key + "=" + pair.Value));
        }
    }

    // Loads Resources/<path>.* beside the program: a .prefab as a GameObject outside the scene,
    // any other file as an AudioClip named after its path.
    public static class Resources
    {
        public static Object Load (string path)
        {
            string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
            string file = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
            if (file == null) {
                return null;
            }
            if (file.EndsWith (".prefab")) {
                return new GameObject (Path.GetFileName (path), false);
            }
            return new AudioClip { name = path };
        }
    }
}
