// Stand-in for the Unity engine (UnityEngine), which cannot run here: cameras, animation, sound,
// sprites, physics bodies and UI. Nothing is drawn; a sound says which clip it plays.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float fieldOfView = 60;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Find(g => g.activeInHierarchy && g.CompareTag("MainCamera"))?.GetComponent<Camera>();
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => System.Console.WriteLine("sound " + clip?.name);
    }

    public class Sprite : Object
    {
    }

    /// <summary>No floor and no collision response; gravity only where useGravity is on.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public bool useGravity = true;

        public void MovePosition(Vector3 position) => transform.position = position;

        /// <summary>A push away from the point, falling to zero at the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            if (away.magnitude < explosionRadius)
            {
                velocity += away.normalized * explosionForce * (1 - away.magnitude / explosionRadius);
            }
        }
    }

    /// <summary>A sphere at its transform's position; every collider here is a trigger.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) => Engine.Overlapping(position, radius).ToArray();
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The build settings, filled in by the host: each scene's name and the code that lays it out.</summary>
        public static readonly List<(string name, System.Action build)> scenes = new List<(string, System.Action)>();

        internal static int active = -1, pending = -1;

        public static int sceneCountInBuildSettings => scenes.Count;

        public static Scene GetActiveScene() => new Scene { buildIndex = active, name = scenes[active].name };

        /// <summary>Done at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static void LoadScene(string sceneName) => pending = scenes.FindIndex(s => s.name == sceneName);
    }
}
