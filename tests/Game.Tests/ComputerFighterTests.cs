/*
 * Puts each computer-run fighter type through one long scripted fight, and adds two checks on
 * single fighters. Each test lays a floor, creates the health objects and spawns a copy of the
 * fighter's prefab through Spawn. It then moves a target collider to set distances, steps the host
 * clock and reads the fighter's fields through dynamic. The theory's phases must run in this
 * order, because each one starts from the state and health the previous phase left.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The twenty computer-run fighters: XxxP on side one, XxxE on side two.</summary>
    public class ComputerFighterTests : HostTest
    {
        /// <summary>
        /// Gives one case per type, side one's list first; Concat keeps duplicates, so a type in
        /// both lists would run twice.
        /// </summary>
        public static TheoryData<Type> Fighters()
        {
            var data = new TheoryData<Type>();
            foreach (Type t in Prefabs.SideOne.Concat(Prefabs.SideTwo))
            {
                data.Add(t);
            }
            return data;
        }

        /// <summary>
        /// Reads the static health of the fighter's own side; passing !sideOne reads the opposing
        /// side's.
        /// </summary>
        static float Health(bool sideOne)
        {
            return sideOne ? HealthPla.Mau : HealthEne.Mau;
        }

        [Theory]
        [MemberData(nameof(Fighters))]
        public void WaitsThreeSecondsTurnsAttacksInReachButNotWhileHurtOrDeadFallsToHitsAndMovesByItsRolls(Type type)
        {
            // Membership in the side-one list picks the health object, the target name and the
            // target's layer.
            bool sideOne = Prefabs.SideOne.Contains(type);
            Prefabs.Floor(FightScene.Floor);
            new GameObject("HealthPla").AddComponent<HealthPla>().mauMax = 10;
            new GameObject("HealthEne").AddComponent<HealthEne>().mauMax = 10;
            // The target starts at x = -6, behind a fighter spawned at 0, on the opposite side's
            // layer.
            GameObject target = Prefabs.Hit(sideOne ? "ene" : "pla", -6, 0).gameObject;
            target.layer = sideOne ? Prefabs.Side2 : Prefabs.Side1;
            dynamic f = Spawn(type, sideOne, 0);
            Transform body = ((Component)f).transform;
            Rigidbody2D rb = body.GetComponent<Rigidbody2D>();
            float[] facing = new float[180];
            for (int i = 0; i < 174; i++)
            {
                // Frame 60 is one second at Step; the target then jumps from -6 to +6.
                if (i == 60)
                {
                    target.transform.position = new Vector3(6, 0, 0);
                }
                Host.Frame(Step);
                facing[i] = body.localScale.x;
                // Velocity must stay zero for all 174 frames, about 2.9 seconds.
                Assert.Equal(new Vector2(0, 0), rb.velocity);
            }
            // Facing lags the target: positive at frame 25 and negative by 34, then still negative
            // at 85 and positive by 94 after the move at 60, so each turn lands 25 to 34 frames
            // after a change.
            Assert.True(facing[25] > 0 && facing[34] < 0 && facing[85] < 0 && facing[94] > 0);

            // At 2.5 units att must switch on within one frame, and at 6 it must switch off within
            // one.
            target.transform.position = new Vector3(2.5f, 0, 0);
            Host.Frame(Step);
            Assert.True(f.att);
            target.transform.position = new Vector3(6, 0, 0);
            Host.Frame(Step);
            Assert.False(f.att);

            target.transform.position = new Vector3(2.5f, 0, 0);
            Host.Frame(Step);
            // Velocity is zeroed so the sign check below shows only the push from the "danh" hit
            // sent next from x = 1.
            rb.velocity = new Vector2(0, 0);
            ((Component)f).gameObject.SendMessage("OnTriggerEnter2D", Prefabs.Hit("danh", 1, 0));
            Assert.True(f.hurt);
            Assert.True(rb.velocity.x < 0);
            Host.Frame(Step);
            // The push outlasts a frame, and att stays off while hurt even with the target in
            // reach.
            Assert.True(rb.velocity.x < 0 && !f.att);
            target.transform.position = new Vector3(6, 0, 0);
            Host.Run(0.6f);
            Assert.False(f.hurt);
            // The bounds are 10 minus 1.5 per second times 0.6 and 0.45 seconds, so health must
            // end between 9.1 and 9.325; the other side stays at 10.
            Assert.InRange(Health(sideOne), 10 - 1.5f * 0.6f, 10 - 1.5f * 0.45f);
            Assert.Equal(10, Health(!sideOne));
            ((Component)f).gameObject.SendMessage("OnTriggerEnter2D", Prefabs.Hit("kik", 1, 0));
            Assert.True(f.die);
            // A "kik" hit sets die and the velocity exactly to (-10, 12).
            Assert.Equal(new Vector2(-10, 12), rb.velocity);
            Host.Run(1.1f);
            Assert.False(f.hurt || f.die);

            float before = Health(sideOne);
            // The "giu" collider is sent as a stay message each frame for 60 frames, one second,
            // and must cost 1.4 to 1.6 health.
            Collider2D hold = Prefabs.Hit("giu", 0, 0);
            for (int i = 0; i < 60; i++)
            {
                ((Component)f).gameObject.SendMessage("OnTriggerStay2D", hold);
                Host.Frame(Step);
            }
            Assert.InRange(before - Health(sideOne), 1.4f, 1.6f);
            UnityEngine.Object.Destroy(hold.gameObject);
            Host.Run(0.6f);

            bool walked = false, stopped = false, jumped = false;
            // timers holds the previous frame's t1..t3; max holds max1..max3, read once.
            float[] timers = { f.t1, f.t2, f.t3 }, max = { f.max1, f.max2, f.max3 };
            int used = 0;
            // 1800 frames give 30 seconds of action driven by the Random seed HostTest sets.
            for (int i = 0; i < 1800; i++)
            {
                Host.Frame(Step);
                walked |= rb.velocity.x == 10;
                stopped |= walked && rb.velocity.x == 0;
                jumped |= rb.velocity.y == 12;
                float[] now = { f.t1, f.t2, f.t3 };
                for (int s = 0; s < 3; s++)
                {
                    // A drop counts as one use and is allowed only if the previous value was
                    // within one Step, plus 1e-4 slack, of its max. For example, a previous value
                    // of 2.99 passes for max 3.
                    if (now[s] < timers[s])
                    {
                        Assert.True(timers[s] + Step >= max[s] - 1e-4f, "skill " + (s + 1) + " used before it was ready");
                        used++;
                    }
                }
                timers = now;
                // Resetting to the origin each frame keeps the target's distance fixed at 6.
                body.position = new Vector3(0, 0, 0);
            }
            Assert.True(walked && stopped && jumped && used > 0);

            if (sideOne)
            {
                HealthPla.Mau = 0;
            }
            else
            {
                HealthEne.Mau = 0;
            }
            // chet must be set within 11 s; after that, with the target back in reach, 5 s bring
            // no walking and no attack.
            Host.Run(11);
            Assert.True(f.chet);
            target.transform.position = new Vector3(2.5f, 0, 0);
            rb.velocity = new Vector2(0, 0);
            Host.Run(5);
            Assert.True(f.chet);
            Assert.Equal(0, rb.velocity.x);
            Assert.False(f.att);
        }

        [Fact]
        public void DieDaraDropsABombEveryHalfSecondOfTheExamplesPrefabThroughItsSixSecondHover()
        {
            Prefabs.Floor(FightScene.Floor);
            new GameObject("HealthEne").AddComponent<HealthEne>().mauMax = 10;
            Prefabs.Hit("pla", -6, 0);
            dynamic f = Spawn(typeof(DieDaraE), false, 0);
            // After half a second Skill3 is called directly; 6.2 s later sk3 is off and 11 or 12
            // "nhenBomb" objects exist, one per half second.
            Host.Run(0.5f);
            f.Skill3();
            Host.Run(6.2f);
            Assert.False(f.sk3);
            Assert.InRange(Count("nhenBomb"), 11, 12);
        }

        [Fact]
        public void GaraDashesThroughATargetInReach()
        {
            Prefabs.Floor(FightScene.Floor);
            new GameObject("HealthEne").AddComponent<HealthEne>().mauMax = 10;
            // The side-one target at 2.5 must set att within a second, and 0.4 s after Skill1 the
            // x velocity is exactly 40.
            Prefabs.Hit("pla", 2.5f, 0).gameObject.layer = Prefabs.Side1;
            dynamic f = Spawn(typeof(GaraE), false, 0);
            Host.Run(1);
            Assert.True(f.att);
            f.Skill1();
            Host.Run(0.4f);
            Assert.Equal(40, ((Component)f).GetComponent<Rigidbody2D>().velocity.x);
        }
    }
}
