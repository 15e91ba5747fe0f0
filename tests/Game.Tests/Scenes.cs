using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Tests
{
    /// <summary>Scene objects the tests build as their scenes would hold them.</summary>
    public static class Scenes
    {
        /// <summary>count blank prefabs named name1..nameN, with a tag.</summary>
        public static GameObject[] Blanks(string name, int count, string tag = "Untagged")
        {
            return Enumerable.Range(1, count).Select(i =>
            {
                GameObject go = Prefabs.Blank(name + i);
                go.tag = tag;
                return go;
            }).ToArray();
        }

        public static Image[] Images(int count)
        {
            return Enumerable.Range(1, count).Select(i => Prefabs.Image("ima" + i)).ToArray();
        }

        /// <summary>The versus scene's spawner: side one from pla/pla2, side two from ene, blank fighters.</summary>
        public static SelectPla2v2 Versus()
        {
            var versus = new GameObject("versus").AddComponent<SelectPla2v2>();
            versus.pla = Blanks("pla", 42, "pla");
            versus.pla2 = Blanks("pla2_", 42, "pla");
            versus.ene = Blanks("ene", 42, "ene");
            versus.contr = Blanks("contr", 42);
            versus.plaa = Prefabs.Point("plaa", -4, 1);
            versus.enee = Prefabs.Point("enee", 4, 1);
            return versus;
        }

        public static int Tagged(string tag)
        {
            return Host.Scene().Count(g => g.tag == tag);
        }

        /// <summary>The random team picker with its six portraits and ten heroes.</summary>
        public static Ran1dom Random()
        {
            var random = Prefabs.Screen<Ran1dom>(new GameObject("random"), false);
            random.ima = Images(6);
            random.spi = Prefabs.Sprites("hero", 10);
            random.Max = 10;
            return random;
        }

        /// <summary>A button fighter from the stage's prefab, standing on the floor, and its control bar, both started.</summary>
        public static MonoBehaviour Fighter(System.Type type, System.Type bar, out MonoBehaviour control)
        {
            Prefabs.Floor(FightScene.Floor);
            new GameObject("HealthPla").AddComponent<HealthPla>().mauMax = 10;
            var fighter = (MonoBehaviour)Object.Instantiate(Prefabs.Fighter(type, true).GetComponent(type), new Vector3(0, 0, 0), Quaternion.identity);
            control = (MonoBehaviour)((GameObject)Object.Instantiate(Prefabs.Bar(bar), new Vector3(0, 0, 0), Quaternion.identity)).GetComponent(bar);
            Host.Frame(1f / 60);
            return fighter;
        }
    }
}
