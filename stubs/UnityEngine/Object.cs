// Stand-in for the Unity engine (not the engine): objects, components and the scene they live in,
// written from what src/ calls so that the game's scripts build and run without the Unity player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Only this bool conversion knows about destruction: == is not overloaded, so a destroyed
        /// object still compares unequal to null, unlike Unity, where == null is true for it.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, position, rotation);
        }

        /// <summary>
        /// Destruction happens at once here, and removing a component calls no OnDestroy; Unity
        /// waits until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.Remove();
            }
            else if (obj is Component c && c.gameObject != null)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>The object goes at the earliest time asked for, on the scaled clock.</summary>
        public static void Destroy(Object obj, float t)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            float at = Time.time + t;
            if (!Host.destroyAt.TryGetValue(go, out float old) || at < old)
            {
                Host.destroyAt[go] = at;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            foreach (var pair in map)
            {
                if (pair.Value is Component c)
                {
                    c.Remap(map);
                }
            }
            copy.inScene = true;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // Every copied object, children included, gets "(Clone)" appended here; Unity adds it
            // to the root of the copy only.
            var copy = new GameObject(source.name + "(Clone)", false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var cc = (Component)c.MemberwiseClone();
                cc.gameObject = copy;
                cc.OnCopied();
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children.ToList())
            {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        internal bool kept;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform t = transform;
                for (; t != null; t = t.parent)
                {
                    if (!t.gameObject.activeSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        internal bool IsLive
        {
            get { return !destroyed && transform.root.gameObject.inScene && activeInHierarchy; }
        }

        internal static IEnumerable<GameObject> Live()
        {
            return all.Where(g => g.IsLive).ToList();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
            {
                Host.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also takes a path with / separators.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Live().FirstOrDefault(g => g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Live().FirstOrDefault(g => g.tag == tag);
        }

        /// <summary>Calls the named method, private ones too, on every MonoBehaviour here.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A message that no component handles is dropped silently here, where Unity's default
            // SendMessage logs an error about the missing receiver.
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = Host.FindMethod(m.GetType(), methodName);
                if (method != null)
                {
                    Host.Invoke(method, m, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }

        internal void Remove()
        {
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Remove();
            }
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
            {
                Host.Call(m, "OnDestroy");
            }
            destroyed = true;
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            transform.parent = null;
            all.Remove(this);
            Host.destroyAt.Remove(this);
            Host.routines.RemoveAll(r => r.owner.gameObject == this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual void OnCopied()
        {
        }

        /// <summary>Points fields that held parts of the original at the matching parts of the copy.</summary>
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(this);
                    if (v is Object o && map.TryGetValue(o, out Object m))
                    {
                        f.SetValue(this, m);
                    }
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me))
                            {
                                copy.SetValue(me, i);
                            }
                        }
                        f.SetValue(this, copy);
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            var r = new Coroutine { owner = this, routine = routine };
            Host.routines.Add(r);
            r.Step();
            return r;
        }

        /// <summary>Calls the named method after time seconds, then every repeatRate seconds (0: every frame).</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Repeat { owner = this, method = Host.FindMethod(GetType(), methodName), next = Time.time + time, rate = repeatRate });
        }

        internal override void OnCopied()
        {
            started = false;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position;
                parentT?.children.Remove(this);
                parentT = value;
                parentT?.children.Add(this);
                position = p;
            }
        }

        public Transform root
        {
            get { return parentT == null ? this : parentT.root; }
        }

        public Vector3 lossyScale
        {
            get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
        }

        /// <summary>Children follow their parent: they sit at their local offset, scaled (and so mirrored) by it.</summary>
        public Vector3 position
        {
            // Parent rotation plays no part here, unlike Unity, where a child's world position
            // turns with its parent.
            get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition); }
            set
            {
                if (parentT == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 s = parentT.lossyScale;
                Vector3 d = value - parentT.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }
    }
}
