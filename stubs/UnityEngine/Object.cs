// Stand-in for the Unity engine (UnityEngine), which cannot run here: objects, components and
// transforms of a scene, with Instantiate and Destroy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal bool destroyed;

        // As in Unity, a destroyed object equals null.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object b && this == b;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies a GameObject with its children and components, or the GameObject of a component, in
        /// which case the copy's like component comes back. The copy is put in the scene.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.Copy(null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        /// <summary>
        /// Takes a GameObject out of the scene, or a component off its GameObject, at the end of the
        /// frame or after t scaled seconds.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Engine.now + t));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";

        public bool activeSelf { get; private set; } = true;

        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>Active scene objects with the tag.</summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.activeInHierarchy && g.CompareTag(tag)).ToArray();

        internal GameObject Copy(Transform parent)
        {
            GameObject g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            g.transform.SetParent(parent);
            g.transform.localPosition = transform.localPosition;
            g.transform.localRotation = transform.localRotation;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                g.components.Add(c.Copy(g));
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(g.transform);
            }
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour m)
            {
                m.started = false;
            }
            return c;
        }
    }

    /// <summary>
    /// Position and rotation, kept relative to the parent so that children follow it. There is no scale.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;

        public Quaternion localRotation = Quaternion.identity;

        private Transform parentTransform;

        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Keeps the world position and rotation.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = p;
            rotation = r;
        }

        public void LookAt(Vector3 worldPosition)
        {
            if (Vector3.Distance(worldPosition, position) > 0)
            {
                rotation = Quaternion.LookRotation(worldPosition - position);
            }
        }

        public Vector3 TransformVector(Vector3 vector) => rotation * vector;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }
}
