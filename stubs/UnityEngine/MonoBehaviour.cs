// Stand-in for the Unity engine (UnityEngine), which cannot run here: scripts, coroutines, time,
// touch input, saved settings and the few services the game scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);

        /// <summary>Runs the routine to its first yield now, and on from there in later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine r = new Engine.Routine { owner = this, steps = routine };
            if (r.Advance())
            {
                Engine.routines.Add(r);
            }
        }

        /// <summary>Calls the named method, private ones too, after time scaled seconds.</summary>
        public void Invoke(string methodName, float time) =>
            Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, due = Engine.now + time, frame = Engine.frame });
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>Resumes a coroutine after the given scaled time.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>The frame's length times the time scale.</summary>
        public static float deltaTime;
    }

    /// <summary>The touch, as mouse button 0; the host sets it for one frame.</summary>
    public static class Input
    {
        public static bool down, up;

        public static float mouseX, mouseY;

        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
    }

    /// <summary>Kept as key=value lines in a small text file, so that a new start reads what the last one saved.</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "playerprefs.txt");

        private static Dictionary<string, int> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        /// <summary>Opens nothing here: it says which address it would open.</summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    /// <summary>Editor drawing; there is no renderer, so it draws nothing.</summary>
    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
