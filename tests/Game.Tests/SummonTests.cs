/*
 * Checks summons, the Enen walker, the boss and the projectile and teleport scripts. Each is
 * spawned near target colliders, the clock is stepped, and fields are read through dynamic. For
 * scripts that draw from UnityEngine.Random, SeedWhere first finds a seed whose draws meet a
 * condition, so the timings that follow are fixed. The boss test also ties the shared HealthEne
 * value to the stage result and the "tiep" unlock.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Summons, projectiles and teleports.</summary>
    public class SummonTests : HostTest
    {
        /// <summary>Seeds Random with the first seed whose draws, made the way the script will make them, pass.</summary>
        static void SeedWhere(Func<bool> draws)
        {
            // draws must replay the script's Range calls in order; First throws if no seed in
            // 1..1000 passes. Testing consumes draws, so the chosen seed is set again.
            int seed = Enumerable.Range(1, 1000).First(s => { UnityEngine.Random.InitState(s); return draws(); });
            UnityEngine.Random.InitState(seed);
        }

        [Theory]
        [InlineData(typeof(Enemy), "pla")]
        [InlineData(typeof(Plaayer), "ene")]
        public void SummonTurnsToItsTargetAttacksOnItsTimerWalksTowardItFallsToHitsAndIsGoneAfterSevenSeconds(Type type, string target)
        {
            GameObject foe = Prefabs.Hit(target, 5, 0).gameObject;
            var speeds = Enumerable.Range(0, 40).Select(i => Spawn(type, target == "ene", 0)).ToList();
            Host.Frame(Step);
            // Integer Range(7, 11) excludes 11, so forty copies must show speeds 7 through 10 and
            // nothing else.
            Assert.Equal(new float[] { 7, 8, 9, 10 }, speeds.Select(s => (float)s.speed).Distinct().OrderBy(s => s));
            speeds.ForEach(s => UnityEngine.Object.Destroy(((Component)s).gameObject));

            // The seed makes the Range(0f, 2f) draw exceed 0.6. The copy then attacks between 0.45
            // and 0.55 s at its own speed toward the foe at x = 5, and stops by 0.85 s.
            SeedWhere(() => UnityEngine.Random.Range(7, 11) > 0 && UnityEngine.Random.Range(0f, 2f) > 0.6f);
            dynamic f = Spawn(type, target == "ene", 0);
            float born = Time.time;
            Rigidbody2D body = ((Component)f).GetComponent<Rigidbody2D>();
            Host.Run(0.45f);
            Assert.False(f.att);
            Host.Run(0.1f);
            Assert.True(f.att);
            Assert.Equal(f.speed, body.velocity.x);
            Host.Run(0.3f);
            Assert.False(f.att);

            // With the foe at -5, the scale becomes exactly -3 between 0.45 and 0.55 s later;
            // after di is set, the next frame's x velocity is -speed.
            foe.transform.position = new Vector3(-5, 0, 0);
            Host.Run(0.45f);
            Assert.True(((Component)f).transform.localScale.x > 0);
            Host.Run(0.1f);
            Assert.Equal(-3, ((Component)f).transform.localScale.x);
            f.di = true;
            Host.Frame(Step);
            Assert.Equal(-f.speed, body.velocity.x);

            ((Component)f).gameObject.SendMessage("OnTriggerEnter2D", Prefabs.Hit("danh", -1, 0));
            // A "danh" hit from x = -1 pushes toward positive x and hurt clears within 0.55 s; a
            // "kik" then gives (-10, 12).
            Assert.True(f.hurt);
            Assert.True(body.velocity.x > 0);
            Host.Run(0.55f);
            Assert.False(f.hurt);
            ((Component)f).gameObject.SendMessage("OnTriggerEnter2D", Prefabs.Hit("kik", 1, 0));
            Assert.True(f.die);
            Assert.Equal(new Vector2(-10, 12), body.velocity);

            // Runs to 6.9 s after spawn, measured from born; the object must be gone by 7.1 s.
            Host.Run(born + 6.9f - Time.time);
            Assert.True(((Component)f).gameObject);
            Host.Run(0.2f);
            Assert.False(((Component)f).gameObject);
        }

        [Fact]
        public void EnenWalksInOneSecondBurstsAttacksUnlessHurtAndDiesOnItsOwnHealth()
        {
            Prefabs.Hit("pla", 5, 0);
            // The seed makes Range(0f, 2f) exceed 1.2. The walk starts between 0.95 and 1.05 s at
            // x speed 10 with the Animator's att on, and di is false a second later.
            SeedWhere(() => UnityEngine.Random.Range(0f, 2f) > 1.2f);
            dynamic enen = Spawn(typeof(Enen), false, 0);
            Rigidbody2D body = ((Component)enen).GetComponent<Rigidbody2D>();
            Animator anim = ((Component)enen).GetComponent<Animator>();
            Host.Run(0.95f);
            Assert.False(enen.di);
            Assert.False(anim.GetBool("att"));
            Host.Run(0.1f);
            Assert.True(enen.di);
            Assert.Equal(10, body.velocity.x);
            Assert.True(anim.GetBool("att"));
            Host.Run(1);
            Assert.False(enen.di);
            body.velocity = new Vector2(0, 0);
            Host.Frame(Step);
            Assert.Equal(0, body.velocity.x);

            dynamic hurt = Spawn(typeof(Enen), false, 0);
            // One "giu" enter message, unlike the per-frame stay messages elsewhere, must bring
            // Mau from 10 to 5.8..6.1 within 2.1 s.
            hurt.hu = 2f;
            Animator hurtAnim = ((Component)hurt).GetComponent<Animator>();
            Host.Frame(Step);
            Assert.Equal(10, hurt.Mau);
            ((Component)hurt).gameObject.SendMessage("OnTriggerEnter2D", Prefabs.Hit("giu", 0, 0));
            Host.Run(1.1f);
            Assert.False(hurtAnim.GetBool("att"));
            Host.Run(1);
            Assert.InRange((float)hurt.Mau, 5.8f, 6.1f);
            // Mau at 0 sets chet the next frame, and the object goes between 0.9 and 1.1 s later.
            hurt.Mau = 0f;
            Host.Frame(Step);
            Assert.True(hurt.chet);
            Host.Run(0.9f);
            Assert.True(((Component)hurt).gameObject);
            Host.Run(0.2f);
            Assert.False(((Component)hurt).gameObject);
        }

        [Fact]
        public void BossDrainsTheSharedEnemyBarAndItsDefeatBringsUpTheStageResult()
        {
            // With HealthEne's maximum 2, one second of stay messages lowers the shared value by
            // about 1.5 while the boss's own Mau stays 10.
            PlayerPrefs.SetInt("sprit", 2);
            TienLennn.Len = 1;
            Prefabs.Hit("pla", 5, 0);
            new GameObject("HealthPla").AddComponent<HealthPla>().mauMax = 10;
            new GameObject("HealthEne").AddComponent<HealthEne>().mauMax = 2;
            var result = Prefabs.Screen<ResulImpos>(new GameObject("result"), false);
            dynamic boss = Spawn(typeof(NPCBos), false, 0);
            Host.Frame(Step);
            Collider2D hold = Prefabs.Hit("giu", 0, 0);
            for (int i = 0; i < 60; i++)
            {
                ((Component)boss).gameObject.SendMessage("OnTriggerStay2D", hold);
                Host.Frame(Step);
            }
            Assert.InRange(HealthEne.Mau, 0.45f, 0.55f);
            Assert.Equal(10, boss.Mau);
            // The loop stops once the shared value reaches 0 or after 30 frames; the next frame
            // sets chet. Within 1.1 s the boss is gone and win shows, saving 3 for stage 2.
            for (int i = 0; i < 30 && HealthEne.Mau > 0; i++)
            {
                ((Component)boss).gameObject.SendMessage("OnTriggerStay2D", hold);
                Host.Frame(Step);
            }
            Host.Frame(Step);
            Assert.True(boss.chet);
            Host.Run(1.1f);
            Assert.False(((Component)boss).gameObject);
            Assert.True(result.win.activeSelf);
            Assert.Equal(3, PlayerPrefs.GetInt("tiep"));
        }

        [Fact]
        public void BayFliesToTheSideItFacesAfterItsDelayAndIsGoneOnTime()
        {
            // For each facing, velocity is zero at 0.45 s and (6 * facing, 4) at 0.55 s; the copy
            // exists at 1.95 s and is gone by 2.05 s.
            foreach (float facing in new[] { -1f, 1f })
            {
                GameObject prefab = Prefabs.Blank("bay");
                prefab.transform.localScale = new Vector3(facing, 1, 1);
                var bay = prefab.AddComponent<Bay>();
                bay.speed = 6;
                bay.jump = 4;
                bay.de = 0.5f;
                bay.die = 2;
                var copy = UnityEngine.Object.Instantiate(bay, new Vector3(0, 0, 0), Quaternion.identity);
                Rigidbody2D body = copy.GetComponent<Rigidbody2D>();
                Host.Run(0.45f);
                Assert.Equal(new Vector2(0, 0), body.velocity);
                Host.Run(0.1f);
                Assert.Equal(new Vector2(6 * facing, 4), body.velocity);
                Host.Run(1.4f);
                Assert.True(copy.gameObject);
                Host.Run(0.1f);
                Assert.False(copy.gameObject);
            }
        }

        [Fact]
        public void FlyyAimsOnceAtItsTargetAtItsOwnSpeedAndIsGoneAfterThreeSeconds()
        {
            Prefabs.Hit("ene", 3, 3);
            Prefabs.Hit("pla", -40, 0);
            GameObject aim = new GameObject("aim");
            aim.transform.position = new Vector3(0, -2, 0);
            // The collider at (3, 3) is 45 degrees from the origin, so shots[0] moves at (5/√2,
            // 5/√2). shots[1] moves at (-5, 0), toward x = -40, and shots[2] at (0, -5), toward
            // aim.
            Flyy[] shots = new[] { 1, 2, 0 }.Select(n =>
            {
                GameObject prefab = Prefabs.Blank("shot" + n);
                var fly = prefab.AddComponent<Flyy>();
                fly.n = n;
                fly.speed = 5;
                fly.oper = n == 0 ? aim : null;
                return UnityEngine.Object.Instantiate(fly, new Vector3(0, 0, 0), Quaternion.identity);
            }).ToArray();
            Host.Frame(Step);
            Vector2 v = shots[0].GetComponent<Rigidbody2D>().velocity;
            Assert.Equal(5 / Math.Sqrt(2), v.x, 4);
            Assert.Equal(5 / Math.Sqrt(2), v.y, 4);
            Assert.Equal(Quaternion.AngleAxis(45, Vector3.forward), shots[0].transform.rotation);
            Assert.Equal(new Vector2(-5, 0), shots[1].GetComponent<Rigidbody2D>().velocity);
            Assert.Equal(new Vector2(0, -5), shots[2].GetComponent<Rigidbody2D>().velocity);
            // The shots exist until about 2.92 s and are gone by 3.07 s, counting the first frame.
            Host.Run(2.9f);
            Assert.All(shots, s => Assert.True(s.gameObject));
            Host.Run(0.15f);
            Assert.All(shots, s => Assert.False(s.gameObject));
        }

        [Fact]
        public void KamuiSendsItsSidesTargetToTheCentreAndLeavesOthers()
        {
            // kamuii moves only the "ene" collider to (0, 0), keeping its z of 7. kamui2 moves
            // only the "pla" collider, to (0, 0, 0). Each leaves the other side's collider in
            // place.
            var kamuii = new GameObject("kamuii").AddComponent<kamuii>();
            var kamui2 = new GameObject("kamui2").AddComponent<kamui2>();
            Collider2D ene = Prefabs.Hit("ene", 5, 6), pla = Prefabs.Hit("pla", -5, 6);
            ene.transform.position = new Vector3(5, 6, 7);
            kamuii.gameObject.SendMessage("OnTriggerEnter2D", pla);
            kamuii.gameObject.SendMessage("OnTriggerEnter2D", ene);
            Assert.Equal(new Vector3(0, 0, 7), ene.transform.position);
            Assert.Equal(new Vector3(-5, 6, 0), pla.transform.position);
            ene.transform.position = new Vector3(5, 6, 7);
            kamui2.gameObject.SendMessage("OnTriggerEnter2D", ene);
            kamui2.gameObject.SendMessage("OnTriggerEnter2D", pla);
            Assert.Equal(new Vector3(0, 0, 0), pla.transform.position);
            Assert.Equal(new Vector3(5, 6, 7), ene.transform.position);
        }
    }
}
