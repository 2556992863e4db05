// Stand-in for the Unity engine (UnityEngine), which cannot run here: the player loop. The host
// calls Frame once for each frame; the scene is the list of objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The scene's objects, children included, in creation order.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        internal static readonly List<Routine> routines = new List<Routine>();

        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();

        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        private static Dictionary<Collider, Vector3> lastPositions = new Dictionary<Collider, Vector3>();

        /// <summary>Scaled seconds since the program started.</summary>
        internal static double now;

        internal static int frame;

        /// <summary>A coroutine, or an Invoke when method is set.</summary>
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public double due;
            public int frame;

            public bool Advance()
            {
                if (!steps.MoveNext())
                {
                    return false;
                }
                due = now + (steps.Current is WaitForSeconds w ? w.seconds : 0);
                frame = Engine.frame;
                return true;
            }
        }

        /// <summary>
        /// Takes an object and its children out of the scene, to be kept as a prefab: not updated, not
        /// hit, not found by tag; Instantiate puts active copies in.
        /// </summary>
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            prefab.transform.children.ForEach(c => Prefab(c.gameObject));
            return prefab;
        }

        /// <summary>The components of the type on active scene objects.</summary>
        public static List<T> Active<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        internal static List<Collider> Overlapping(Vector3 center, float radius) =>
            Active<Collider>().Where(c => Vector3.Distance(c.transform.position, center) <= radius + c.radius).ToList();

        private static void Call(Component target, string method, params object[] args)
        {
            if (target && target.gameObject.activeInHierarchy)
            {
                target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
            }
        }

        /// <summary>
        /// One frame of the given length: Awake then Start of new behaviours, Update, coroutines and
        /// Invokes, bodies move, triggers, timed destroys, and a pending scene load.
        /// </summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;

            List<MonoBehaviour> live = Active<MonoBehaviour>();
            List<MonoBehaviour> fresh = live.Where(b => !b.started).ToList();
            fresh.ForEach(b => Call(b, "Awake"));
            fresh.ForEach(b => { b.started = true; Call(b, "Start"); });
            live.ForEach(b => Call(b, "Update"));

            foreach (Routine r in routines.ToList())
            {
                if (!r.owner || (r.method == null && !r.owner.gameObject.activeInHierarchy))
                {
                    routines.Remove(r);
                }
                else if (r.frame < frame && now >= r.due - 1e-6)
                {
                    if (r.method != null)
                    {
                        routines.Remove(r);
                        Call(r.owner, r.method);
                    }
                    else if (!r.Advance())
                    {
                        routines.Remove(r);
                    }
                }
            }

            foreach (Rigidbody body in Active<Rigidbody>())
            {
                if (body.useGravity)
                {
                    body.velocity.y -= 9.81f * Time.deltaTime;
                }
                body.transform.position += body.velocity * Time.deltaTime;
            }

            Triggers();

            foreach (var d in destroys.Where(d => now >= d.due - 1e-6).ToList())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }

            if (SceneManager.pending >= 0)
            {
                Load(SceneManager.pending);
            }
            Input.down = Input.up = false;
            Input.mouseX = Input.mouseY = 0;
        }

        /// <summary>
        /// A pair of colliders, one with a Rigidbody, that overlaps now and did not last frame calls
        /// OnTriggerEnter on both. The test follows both paths through the frame, so a fast body
        /// does not pass through.
        /// </summary>
        private static void Triggers()
        {
            List<Collider> colliders = Active<Collider>();
            Dictionary<Collider, Vector3> positions = colliders.ToDictionary(c => c, c => c.transform.position);
            HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
            List<(Collider a, Collider b)> entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null)
                    {
                        continue;
                    }
                    Vector3 a0 = lastPositions.TryGetValue(a, out Vector3 pa) ? pa : positions[a];
                    Vector3 b0 = lastPositions.TryGetValue(b, out Vector3 pb) ? pb : positions[b];
                    Vector3 gap = a0 - b0, closing = positions[a] - a0 - (positions[b] - b0);
                    float t = Vector3.Dot(closing, closing) > 0 ? Math.Clamp(-Vector3.Dot(gap, closing) / Vector3.Dot(closing, closing), 0, 1) : 0;
                    if ((gap + closing * t).magnitude <= a.radius + b.radius && overlaps.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        entered.Add((a, b));
                    }
                }
            }
            touching = overlaps;
            lastPositions = positions;
            foreach (var (a, b) in entered)
            {
                if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                {
                    a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Call(m, "OnTriggerEnter", b));
                    b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Call(m, "OnTriggerEnter", a));
                }
            }
        }

        private static void Remove(Object obj)
        {
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (obj is GameObject g && !g.destroyed)
            {
                g.transform.SetParent(null);
                Forget(g);
            }
        }

        private static void Forget(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            g.transform.children.ToList().ForEach(c => Forget(c.gameObject));
        }

        /// <summary>The scene's objects go, and the scene's builder lays out the new one.</summary>
        private static void Load(int buildIndex)
        {
            SceneManager.pending = -1;
            if (buildIndex >= SceneManager.sceneCountInBuildSettings)
            {
                Console.WriteLine("Scene with build index " + buildIndex + " couldn't be loaded: it is not in the build settings");
                return;
            }
            objects.ForEach(g => g.destroyed = true);
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            touching.Clear();
            lastPositions.Clear();
            SceneManager.active = buildIndex;
            Console.WriteLine("scene " + SceneManager.scenes[buildIndex].name + " loaded");
            SceneManager.scenes[buildIndex].build();
        }
    }
}
