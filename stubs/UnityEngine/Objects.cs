// Stands in for the Unity engine: objects, components, behaviours and transforms, and the copy that
// Instantiate makes of a prefab.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            ((GameObject)original).Copy(position, rotation);

        // The object goes at the end of the frame.
        public static void Destroy(Object obj) => ((GameObject)obj).destroyed = true;

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool live, destroyed;
        bool active = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            AddComponent<Transform>();
            this.live = live;
            if (live) Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
        public bool activeSelf => active;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            if (live && active && !Engine.loading) Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (!live) return;
            foreach (var c in components.ToList())
            {
                if (value) Engine.Awake(c);
                else if (c.awoken) Engine.Send(c, "OnDisable", null);
            }
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.active && !o.destroyed && o.name == name);

        // A live copy: every component copied, its references into the original pointing at the copy.
        internal GameObject Copy(Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(name, false) { tag = tag, active = active };
            copy.components.Clear();
            var map = new Dictionary<object, object> { [this] = copy };
            foreach (var c in components)
            {
                var k = c.Clone();
                k.awoken = k.started = false;
                map[c] = k;
                copy.components.Add(k);
            }
            foreach (var k in copy.components)
                for (var type = k.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(k) is Object v && map.TryGetValue(v, out var mapped))
                            f.SetValue(k, mapped);
            copy.transform = (Transform)map[transform];
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.live = true;
            Engine.objects.Add(copy);
            if (active)
                foreach (var k in copy.components.ToList()) Engine.Awake(k);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        // Scaled time, as Unity's Invoke: the first call after `time` seconds, then every `repeatRate`.
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { behaviour = this, method = methodName, due = Engine.now + time, rate = repeatRate });

        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.behaviour == this);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // Both in the object's own space, as Unity's default.
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }
}
