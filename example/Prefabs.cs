using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The host's stand-in for the prefabs and scene objects the game's scenes hold (engine assets,
    /// not written): each gets the components its class asks for, blank placeholders for missing art.
    /// </summary>
    public static class Prefabs
    {
        public const int Ground = 8;
        public const int Side1 = 9;
        public const int Side2 = 10;

        /// <summary>Control1..Control10 order: the button fighters, then the computer-run ones per side.</summary>
        public static readonly Type[] Button = { typeof(Narutoo), typeof(Sakuraa), typeof(Kakashii), typeof(Gara), typeof(DieDara), typeof(Sasorii), typeof(Itaachi), typeof(Kisam), typeof(Guy), typeof(Le) };
        public static readonly Type[] Bars = { typeof(Control1), typeof(Control2), typeof(Control3), typeof(Control4), typeof(Control5), typeof(Control6), typeof(Control7), typeof(Control8), typeof(Control9), typeof(Control10) };
        public static readonly Type[] SideOne = { typeof(NarutoP), typeof(SakuraP), typeof(KakashiP), typeof(GaraP), typeof(DieDaraP), typeof(SasoriP), typeof(ItachiP), typeof(KisamP), typeof(GuyP), typeof(LePP) };
        public static readonly Type[] SideTwo = { typeof(NarutoE), typeof(SakuraE), typeof(KakashiE), typeof(GaraE), typeof(DieDaraE), typeof(SasoriE), typeof(ItachiE), typeof(KisamE), typeof(GuyE), typeof(LeEE) };

        /// <summary>GameObject fields that are parts of a fighter; the others are what it spawns.</summary>
        static readonly string[] Parts = { "gg", "mat" };

        /// <summary>
        /// A fighter or minion prefab: body, animator, sound, circle collider and its class; a child
        /// point for each Transform field, a placeholder for each GameObject field, its layer masks
        /// (las: the ground, mas: the other side) and plain values for its tuning fields.
        /// </summary>
        public static GameObject Fighter(Type type, bool sideOne)
        {
            GameObject go = Host.Prefab(type.Name);
            go.tag = sideOne ? "pla" : "ene";
            go.layer = sideOne ? Side1 : Side2;
            go.transform.localScale = new Vector3(3, 3, 1);
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<Animator>();
            go.AddComponent<AudioSource>();
            go.AddComponent<CircleCollider2D>();
            Component script = go.AddComponent(type);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.FieldType == typeof(Transform))
                {
                    f.SetValue(script, Child(go, f.Name, f.Name == "ce" ? new Vector3(0, -0.5f, 0) : f.Name == "attt" ? new Vector3(1, 0, 0) : new Vector3(0, 0, 0)).transform);
                }
                else if (f.FieldType == typeof(GameObject) && f.Name != "plaa")
                {
                    f.SetValue(script, Parts.Contains(f.Name) ? Child(go, f.Name, new Vector3(0, 0, 0)) : Blank(f.Name));
                }
                else if (f.FieldType == typeof(LayerMask))
                {
                    f.SetValue(script, (LayerMask)(1 << (f.Name == "las" ? Ground : sideOne ? Side2 : Side1)));
                }
                else if (f.FieldType == typeof(float))
                {
                    float v = Tuning(f.Name);
                    if (v != 0)
                    {
                        f.SetValue(script, v);
                    }
                }
            }
            return go;
        }

        static float Tuning(string field)
        {
            switch (field)
            {
                case "speed": return 10;
                case "jumpHigh": return 12;
                case "MaxAttTimer": return 0.3f;
                case "max1": return 3;
                case "max2": return 5;
                case "max3": return 8;
                case "hu1": return 0.5f;
                case "hu2": return 1;
                case "hu": return 0.5f;
                case "mauMax": return 10;
                case "maumax": return 10;
                case "t3Max": return 0.5f;
                case "ScaleX": return 3;
                case "ScaleY": return 3;
                default: return 0;
            }
        }

        /// <summary>A screen object (control bar, panel set): its GameObject fields become its children.</summary>
        public static T Screen<T>(GameObject go, bool childrenActive) where T : Component
        {
            return (T)Screen(go, typeof(T), childrenActive);
        }

        public static Component Screen(GameObject go, Type type, bool childrenActive)
        {
            Component script = go.AddComponent(type);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType == typeof(GameObject)))
            {
                GameObject child = Child(go, f.Name, new Vector3(0, 0, 0));
                child.SetActive(childrenActive);
                f.SetValue(script, child);
            }
            return script;
        }

        public static GameObject Bar(Type type)
        {
            GameObject go = Host.Prefab(type.Name);
            Screen(go, type, true);
            return go;
        }

        /// <summary>A blank placeholder prefab for missing art: a body and a sound, nothing else.</summary>
        public static GameObject Blank(string name)
        {
            GameObject go = Host.Prefab(name);
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<AudioSource>();
            return go;
        }

        public static GameObject Child(GameObject parent, string name, Vector3 local)
        {
            var go = new GameObject(name);
            go.AddComponent<AudioSource>();
            go.transform.parent = parent.transform;
            go.transform.localPosition = local;
            return go;
        }

        public static Transform Point(string name, float x, float y)
        {
            var go = new GameObject(name);
            go.transform.position = new Vector3(x, y, 0);
            return go.transform;
        }

        /// <summary>The floor: a wide circle on the ground layer whose top is at y = top.</summary>
        public static GameObject Floor(float top)
        {
            var go = new GameObject("ground");
            go.layer = Ground;
            go.AddComponent<CircleCollider2D>().radius = 10000;
            go.transform.position = new Vector3(0, top - 10000, 0);
            return go;
        }

        /// <summary>The stage picker's TienLennn with its 36 stage buttons, hidden until it opens them.</summary>
        public static TienLennn StageButtons()
        {
            var open = new GameObject("TienLennn").AddComponent<TienLennn>();
            open.but = Enumerable.Range(1, 36).Select(i => { var b = new GameObject("Adv" + i); b.SetActive(false); return b; }).ToArray();
            return open;
        }

        public static Image Image(string name)
        {
            return new GameObject(name).AddComponent<Image>();
        }

        public static Sprite[] Sprites(string name, int count)
        {
            return Enumerable.Range(1, count).Select(i => new Sprite(name + i)).ToArray();
        }

        /// <summary>A collider that hits with the given tag, where the physics engine would report one.</summary>
        public static Collider2D Hit(string tag, float x, float y)
        {
            var go = new GameObject(tag);
            go.tag = tag;
            go.transform.position = new Vector3(x, y, 0);
            return go.AddComponent<CircleCollider2D>();
        }
    }
}
