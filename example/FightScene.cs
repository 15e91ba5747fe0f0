/*
 * Builds the objects of the scene named Fight, and Program calls it from its sceneLoaded handler
 * and keeps the returned SelecImp. Ten player fighters, ten control bars and ten enemy fighters
 * are made once and shared across 36 stage slots. Health holders, the result and game screens
 * (with their children hidden), the stage images and the floor are made alongside them.
 */
using System.Linq;
using UnityEngine;

namespace Example
{
    /// <summary>The objects the stage fight scene holds, built when the scene is loaded.</summary>
    public static class FightScene
    {
        public const float Floor = -1.5f;

        public static SelecImp Build()
        {
            var pla = Prefabs.Button.Select(t => Prefabs.Fighter(t, true)).ToArray();
            var contr = Prefabs.Bars.Select(Prefabs.Bar).ToArray();
            var ene = Prefabs.SideTwo.Select(t => Prefabs.Fighter(t, false)).ToArray();
            var imp = new GameObject("SelecImp").AddComponent<SelecImp>();
            // Slot i takes prefab i % 10, so the ten repeat: slot 12 holds pla[2], the same object
            // as slot 2.
            imp.pla = Enumerable.Range(0, 36).Select(i => pla[i % 10]).ToArray();
            imp.contr = Enumerable.Range(0, 36).Select(i => contr[i % 10]).ToArray();
            imp.ene = Enumerable.Range(0, 36).Select(i => ene[i % 10]).ToArray();
            imp.HoTro = Enumerable.Range(1, 10).Select(i => Prefabs.Blank("HoTro" + i)).ToArray();
            imp.cekk = Prefabs.Point("cekk", -4, 0);
            imp.check = Prefabs.Point("check", 4, 0);
            new GameObject("HealthPla").AddComponent<HealthPla>().mauMax = 10;
            new GameObject("HealthEne").AddComponent<HealthEne>().mauMax = 10;
            Prefabs.Screen<ResulImpos>(new GameObject("ResulImpos"), false);
            var boss = new GameObject("chonBoss").AddComponent<chonBoss>();
            boss.anh = Prefabs.Sprites("boss", 36);
            boss.im = Prefabs.Image("im");
            Prefabs.Screen<GameMana>(new GameObject("GameMana"), false);
            // Prefabs.Floor centres a radius-10000 circle at y = -1.5 - 10000, so its top sits at
            // Floor.
            Prefabs.Floor(Floor);
            return imp;
        }
    }
}
