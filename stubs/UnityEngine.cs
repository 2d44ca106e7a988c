/*
 * Stand-in for the Unity engine (UnityEngine), which can't be had here: the objects, components and
 * behaviours that the game's scripts call, behaving as Unity's do. Engine (Engine.cs) runs their
 * frames; the example program under example/ builds the scenes and drives it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False for null and for a destroyed object, as in Unity.</summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>A copy at the scene's root; references inside the original's hierarchy point at the copy's parts.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = original.CopyTree(null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = original.transform.position;
            foreach (Component part in map.Values.OfType<Component>())
            {
                for (Type type = part.GetType(); type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(part);
                        if (value is Object target && map.TryGetValue(target, out Object inCopy))
                            field.SetValue(part, inCopy);
                        else if (value is Object[] array)
                        {
                            var mapped = (Object[])array.Clone();
                            for (int i = 0; i < mapped.Length; i++)
                                if (mapped[i] != null && map.TryGetValue(mapped[i], out Object element)) mapped[i] = element;
                            field.SetValue(part, mapped);
                        }
                    }
                }
            }
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Destroys a GameObject at the end of the frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only GameObjects are destroyed here and a component passed in is ignored, unlike
            // Unity, which removes that component from its object.
            if (obj is GameObject gameObject && gameObject) Engine.Destroy(gameObject, t);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// This only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the
        /// object's behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>Itself first, then its active children, depth first.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            return GetComponent<T>() ?? transform.children.Where(c => c.gameObject.activeSelf)
                .Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
        }

        /// <summary>The first active object of the scene with that name, or null.</summary>
        public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.All().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components.Where(c => !(c is Transform)))
                map[component] = copy.Attach(component.Copy());
            foreach (Transform child in transform.children)
                child.gameObject.CopyTree(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    /// <summary>Position and rotation; a child keeps its place relative to its parent.</summary>
    public sealed class Transform : Component
    {
        internal Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // This adds only the parent's position, unlike Unity, which also applies the parent's
            // rotation and scale to a child.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parent != null) parent.children.Remove(this); else Engine.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this); else Engine.roots.Add(gameObject);
            position = world;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so turning it on or off calls no OnEnable or OnDisable, unlike
        /// Unity's enabled property.
        /// </summary>
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the named method as a coroutine of this behaviour.</summary>
        public void StartCoroutine(string methodName) => Engine.Resume(this, (IEnumerator)Engine.Call(this, methodName));

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Rigidbody : Component
    {
        /// <summary>
        /// This moves the object at once, unlike Unity, which applies the move at the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
        public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;
    }

    /// <summary>A box of the given size around its object's position.</summary>
    public sealed class Collider : Component
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public sealed class Renderer : Component
    {
        Material own;
        /// <summary>This renderer's own material, as Unity's material property gives.</summary>
        public Material material => own ??= new Material();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.own = own == null ? null : new Material(own);
            return copy;
        }
    }

    public sealed class Material
    {
        readonly Dictionary<string, Color> colors;

        public Material() => colors = new Dictionary<string, Color>();
        public Material(Material source) => colors = new Dictionary<string, Color>(source.colors);

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out Color value) ? value : default;
    }

    /// <summary>No sound device here: playing prints a line.</summary>
    public sealed class AudioSource : Behaviour
    {
        public bool mute;
        /// <summary>Between Pause and UnPause; read by the example to show it.</summary>
        public bool paused { get; private set; }

        public void Play() => Console.WriteLine("(sound) " + gameObject.name + " plays" + (mute ? ", muted" : ""));
        public void Pause() => paused = true;
        public void UnPause() => paused = false;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public sealed class Canvas : Behaviour
    {
    }
}
