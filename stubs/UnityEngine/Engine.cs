// Stand-in for Unity's engine (not Unity itself): the frame loop that the engine runs, with
// time, input, levels and logging as the game's scripts read them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The scene and its frames: each frame is one fixed step of Time.deltaTime.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();

        /// <summary>
        /// Runs one frame with these keys down: Start on each new script, FixedUpdate, the
        /// contacts of the physics step, then Update, on each live script.
        /// </summary>
        public static void Frame(System.Action contacts, params KeyCode[] keys)
        {
            Keys.UnionWith(keys);
            var scripts = Scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts.Where(s => Scene.Contains(s.gameObject)))
                script.Call("FixedUpdate");
            contacts?.Invoke();
            foreach (var script in scripts.Where(s => Scene.Contains(s.gameObject)))
                script.Call("Update");
            Keys.Clear();
        }
    }

    public enum KeyCode { S, W, UpArrow, DownArrow, Space }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.Keys.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>Never returns max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);

        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Application
    {
        /// <summary>The level last asked for, which the host loads at the end of the frame.</summary>
        public static string levelAsked;
        public static bool quitAsked;

        public static void LoadLevel(string name) => levelAsked = name;
        public static void Quit() => quitAsked = true;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }
}
