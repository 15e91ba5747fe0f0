/*
 * Drives each of the ten fighters through its control bar's button methods, as a player pressing
 * buttons would, and checks movement, skill flags and spawned objects against the host's clock.
 * Each test calls Play first, then alternates presses with Host.Frame or Host.Run to let time pass
 * before asserting. Fighter and bar are held as dynamic, so fields such as att, hurt, sk1 and
 * speed and methods such as cRight are found by name only when a line runs. One theory covers
 * walking, jumping, attacking, being hit and dying for all ten pairs, and one fact per fighter
 * covers its three skills.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The ten button fighters, played through their control bars as a player plays them.</summary>
    public class ButtonFighterTests : HostTest
    {
        /// <summary>
        /// Entry i pairs Prefabs.Button[i] with Prefabs.Bars[i], so both lists must hold at least
        /// ten types, with each fighter and its bar at the same index.
        /// </summary>
        public static TheoryData<Type, Type> Pairs()
        {
            var data = new TheoryData<Type, Type>();
            for (int i = 0; i < 10; i++)
            {
                data.Add(Prefabs.Button[i], Prefabs.Bars[i]);
            }
            return data;
        }

        /// <summary>
        /// Typed dynamic because each fighter and bar is its own class; a misspelt member fails
        /// with a RuntimeBinderException when that line runs, not at build time.
        /// </summary>
        dynamic f;
        dynamic bar;
        Rigidbody2D body;
        GameObject foe;

        /// <summary>The fighter and its bar, an opponent tagged "ene" at x = 5, and every skill ready.</summary>
        void Play(Type fighter, Type barType, bool ready = true)
        {
            // The bar comes back as an out parameter; the foe at x = 5 is what skills that seek an
            // opponent aim at (Kakashi's warp lands at x = 5).
            f = Scenes.Fighter(fighter, barType, out MonoBehaviour control);
            bar = control;
            body = ((Component)f).GetComponent<Rigidbody2D>();
            foe = Prefabs.Hit("ene", 5, 0).gameObject;
            if (ready)
            {
                // Waiting 8.1 s lets every skill's button come back before the test starts; the
                // theory passes ready = false to see the cold start.
                Host.Run(8.1f);
            }
        }

        Vector2 V
        {
            get { return body.velocity; }
        }

        Vector3 Position
        {
            get { return ((Component)f).transform.position; }
        }

        /// <summary>
        /// Takes a GameObject such as f.ban or a component such as the fighter itself and reads
        /// isPlaying on its AudioSource.
        /// </summary>
        static bool Sound(object part)
        {
            return (part is GameObject g ? g.GetComponent<AudioSource>() : ((Component)part).GetComponent<AudioSource>()).isPlaying;
        }

        /// <summary>
        /// Places the fighter at x = 0 and height y, then runs one frame so its per-frame code sees
        /// the new height before the next press.
        /// </summary>
        void Lift(float y)
        {
            ((Component)f).transform.position = new Vector3(0, y, 0);
            Host.Frame(Step);
        }

        /// <summary>
        /// Delivers a contact the way the host does, by SendMessage, with a new object tagged tag
        /// at x; the tag picks the kind of blow and x the side it comes from.
        /// </summary>
        void Hit(string tag, float x, string message = "OnTriggerEnter2D")
        {
            ((Component)f).gameObject.SendMessage(message, Prefabs.Hit(tag, x, 0));
        }

        /// <summary>The skill's timer restarted, so the bar hides its button (b1..b3) next frame.</summary>
        void Used(int skill)
        {
            Host.Frame(Step);
            Assert.False(((GameObject)(skill == 1 ? bar.b1 : skill == 2 ? bar.b2 : bar.b3)).activeSelf);
        }

        /// <summary>
        /// Spawned copies carry the "(Clone)" suffix from Instantiate; with several copies, the
        /// last in Host.Scene()'s order is the one read.
        /// </summary>
        static Vector3 At(string name)
        {
            return Host.Scene().Last(g => g.name == name + "(Clone)").transform.position;
        }

        static Vector2 Flying(string name)
        {
            return Host.Scene().Last(g => g.name == name + "(Clone)").GetComponent<Rigidbody2D>().velocity;
        }

        [Theory]
        [MemberData(nameof(Pairs))]
        public void ButtonsWalkJumpAttackAndHitsHurtKnockDownPinAndFinish(Type fighter, Type barType)
        {
            // No 8.1 s wait here, so the skill buttons are still hidden.
            Play(fighter, barType, false);
            Assert.False(((GameObject)bar.b1).activeSelf);
            bar.cRight();
            // cRight turns the fighter to positive scale x and walks it at 10.
            Host.Frame(Step);
            Assert.True(((Component)f).transform.localScale.x > 0);
            Assert.Equal(10, V.x);
            // Zeroing the velocity and stepping again shows that the held direction sets the speed
            // every frame, not once.
            body.velocity = new Vector2(0, 0);
            Host.Frame(Step);
            Assert.Equal(10, V.x);
            bar.cThoi();
            Host.Frame(Step);
            Assert.Equal(0, V.x);
            bar.cLeft();
            Host.Frame(Step);
            Assert.True(((Component)f).transform.localScale.x < 0);
            Assert.Equal(-10, V.x);
            bar.cThoi();

            // From the ground a jump sets vertical speed 12; at y = 5 one more jump still gives 12
            // but the next gives 0, so only one jump is allowed in the air.
            bar.dJumpp();
            Assert.Equal(12, V.y);
            Lift(5);
            body.velocity = new Vector2(0, 0);
            bar.dJumpp();
            Assert.Equal(12, V.y);
            body.velocity = new Vector2(0, 0);
            bar.dJumpp();
            Assert.Equal(0, V.y);
            Lift(0);

            // The attack flag clears within 0.35 s.
            bar.eAttackkkk();
            Assert.True(f.att);
            Host.Run(0.35f);
            Assert.False(f.att);

            bar.cLeft();
            // HealthPla.Mau is static, so the test sets it before relying on its value.
            HealthPla.Mau = 10;
            // A "danh" blow from x = -1 sets hurt and plays the fighter's sound, and the next
            // frame pushes it right, away from the blow. The range allows a health loss of 0.675
            // to 0.9 over the 0.6 s run: 1.5 per second for 0.45 to 0.6 s. Once hurt ends, the
            // still-held left press gives -10 again.
            Hit("danh", -1);
            Assert.True(f.hurt);
            Assert.True(Sound(f));
            Host.Frame(Step);
            Assert.True(V.x > 0);
            Host.Run(0.6f);
            Assert.False(f.hurt);
            Assert.InRange(HealthPla.Mau, 10 - 1.5f * 0.6f, 10 - 1.5f * 0.45f);
            Assert.Equal(-10, V.x);
            bar.cThoi();
            // A "kik" blow from x = 1 knocks the fighter down, throwing it left and up at (-10,
            // 12), and it is back up within 1.1 s.
            Hit("kik", 1);
            Assert.True(f.die);
            Assert.Equal(new Vector2(-10, 12), V);
            Host.Run(1.1f);
            Assert.False(f.die);

            Lift(5);
            // Staying in contact with an object tagged "wall" sets dinh, and leaving it clears
            // dinh.
            var wall = new GameObject("wall") { tag = "wall" };
            ((Component)f).gameObject.SendMessage("OnCollisionStay2D", new Collision2D(wall));
            Assert.True(f.dinh);
            ((Component)f).gameObject.SendMessage("OnCollisionExit2D", new Collision2D(wall));
            Assert.False(f.dinh);

            // All three buttons are back within 8 s. With timeScale 0 the bar hides Chan;
            // timeScale is static, so it is set back to 1 before going on.
            Host.Run(8);
            Assert.True(((GameObject)bar.b1).activeSelf && ((GameObject)bar.b2).activeSelf && ((GameObject)bar.b3).activeSelf);
            Time.timeScale = 0;
            Host.Frame(Step);
            Assert.False(((GameObject)bar.Chan).activeSelf);
            Time.timeScale = 1;
            // Health of exactly 0 leaves chet false; only a value below 0 sets it.
            HealthPla.Mau = 0;
            Host.Frame(Step);
            Assert.False(f.chet);
            HealthPla.Mau = -1;
            Host.Frame(Step);
            Assert.True(f.chet);
        }

        [Fact]
        public void NarutoDashesThenClonesThenThrowsAShuriken()
        {
            Play(typeof(Narutoo), typeof(Control1));
            // Skill 1 sets sk1, plays f.ban and spawns one khoi, and 0.85 s later the fighter
            // dashes at (10, 0), still facing right as at the start.
            bar.fSkill1();
            Assert.True(f.sk1 && Sound(f.ban));
            Used(1);
            Assert.Equal(1, Count("khoi"));
            Host.Run(0.85f);
            Assert.Equal(new Vector2(10, 0), V);
            // A second skill pressed while one runs is refused and its flag stays false; the same
            // check recurs for the other fighters.
            bar.gSkill2();
            Assert.False(f.sk2);
            Host.Run(1.3f);
            Assert.False(f.sk1);

            // Within 0.65 s, skill 2 adds three khoi and three clone, making four khoi in all.
            bar.gSkill2();
            Assert.True(f.sk2 && Sound(f.ce));
            Used(2);
            Host.Run(0.65f);
            Assert.Equal(4, Count("khoi"));
            Assert.Equal(3, Count("clone"));
            bar.hSkill3();
            Assert.False(f.sk3);
            Host.Run(0.5f);

            // cLeft then cThoi turns the fighter left without leaving it walking, so the shuriken
            // flies left at 20. Skill 3 adds two khoi and holds speed at 0 until sk3 ends, when
            // speed is 10 again.
            bar.cLeft();
            bar.cThoi();
            bar.hSkill3();
            Assert.True(f.sk3 && Sound(f.gg));
            Used(3);
            Assert.Equal(6, Count("khoi"));
            Assert.Equal(0, f.speed);
            Host.Run(0.85f);
            Assert.Equal(new Vector2(-20, 0), Flying("shuriken"));
            Host.Run(0.3f);
            Assert.False(f.sk3);
            Assert.Equal(10, f.speed);
        }

        [Fact]
        public void SakuraStandsStillThenStampsThenLeapsAndDrops()
        {
            Play(typeof(Sakuraa), typeof(Control2));
            // Skill 1 roots the fighter at speed 0 and blocks skill 2 until it ends within 1.05 s.
            bar.fSkill1();
            Assert.True(f.sk1 && Sound(f.gg));
            Used(1);
            Assert.Equal(0, f.speed);
            bar.gSkill2();
            Assert.False(f.sk2);
            Host.Run(1.05f);
            Assert.False(f.sk1);
            Assert.Equal(10, f.speed);

            bar.gSkill2();
            Assert.True(f.sk2 && Sound(f.ce));
            Used(2);
            Host.Run(0.45f);
            Assert.Equal(1, Count("dap"));
            Host.Run(0.6f);

            // Skill 3 sends the fighter straight up at 17 by 0.12 s; bay appears only between 0.12
            // s and 0.32 s in.
            bar.hSkill3();
            Assert.True(f.sk3);
            Used(3);
            Host.Run(0.12f);
            Assert.Equal(new Vector2(0, 17), V);
            Assert.Equal(0, Count("bay"));
            Host.Run(0.2f);
            Assert.Equal(1, Count("bay"));
        }

        [Fact]
        public void KakashiDashesFocusesAndWarpsOntoTheOpponent()
        {
            Play(typeof(Kakashii), typeof(Control3));
            // Right then stop leaves the fighter facing right, so the dash of skill 1 runs at +10.
            bar.cRight();
            bar.cThoi();
            bar.fSkill1();
            Assert.True(f.sk1 && Sound(f.ce));
            Used(1);
            Host.Run(0.35f);
            Assert.Equal(10, V.x);
            Host.Run(2.3f);
            Assert.False(f.sk1);

            bar.gSkill2();
            Assert.True(f.sk2);
            Used(2);
            bar.fSkill1();
            Assert.False(f.sk1);
            Host.Run(1.4f);
            Assert.False(f.sk2);

            // Skill 3 shows mat and puts Kamu on the foe at (5, 0, 0). By 0.55 s the fighter
            // stands one unit above the foe; it then attacks, four sett appear, and 2.8 s in, sk3,
            // att and mat are all off.
            bar.hSkill3();
            Assert.True(((GameObject)f.mat).activeSelf);
            Assert.Equal(new Vector3(5, 0, 0), At("Kamu"));
            Used(3);
            Host.Run(0.55f);
            Assert.Equal(new Vector3(5, 1, 0), Position);
            Host.Run(0.1f);
            Assert.True(f.sk3 && f.att);
            Host.Run(0.45f);
            Assert.Equal(4, Count("sett"));
            Host.Run(1.7f);
            Assert.False(f.sk3 || f.att || ((GameObject)f.mat).activeSelf);
        }

        [Fact]
        public void GaraRushesThenSendsSandBothWays()
        {
            Play(typeof(Gara), typeof(Control4));
            // Skill 1 stops walking, rushes at (40, 0) 0.35 s in, and gives back walk speed within
            // 2.05 s.
            bar.fSkill1();
            Assert.True(f.sk1 && Sound(f.ce));
            Used(1);
            Assert.Equal(0, f.speed);
            Host.Run(0.35f);
            Assert.Equal(new Vector2(40, 0), V);
            bar.gSkill2();
            Assert.False(f.sk2);
            Host.Run(1.7f);
            Assert.Equal(10, f.speed);

            // Facing left, the single skil2 copy gets scale x -1, matching the facing.
            bar.cLeft();
            bar.cThoi();
            bar.gSkill2();
            Assert.True(f.sk2);
            Used(2);
            Host.Run(0.25f);
            Assert.Equal(-1, Host.Scene().Single(g => g.name == "skil2(Clone)").transform.localScale.x);
            Host.Run(1);

            bar.hSkill3();
            Assert.True(f.sk3 && Sound(f.ban));
            Used(3);
            Host.Run(0.25f);
            Assert.Equal(1, Count("skil3"));
        }

        [Fact]
        public void DieDaraThrowsBirdsAndFromTheAirDropsBombs()
        {
            Play(typeof(DieDara), typeof(Control5));
            // The bird bo flies right at (7, 0), and sk1 is over within 0.25 s.
            bar.fSkill1();
            Assert.True(f.sk1 && Sound(f.ce));
            Used(1);
            Host.Run(0.25f);
            Assert.Equal(new Vector2(7, 0), Flying("bo"));
            Assert.False(f.sk1);

            bar.cLeft();
            bar.cThoi();
            bar.gSkill2();
            Assert.True(f.sk2 && Sound(f.ban));
            Used(2);
            Host.Run(0.45f);
            Assert.Equal(2, Count("chimB"));
            Assert.Equal(new Vector2(-7, 0), Flying("chimB"));
            Host.Run(0.6f);

            // Skill 3 jumps at 12. Once in the air the fighter hangs at y = 0.7 with gravityScale
            // 0; there skill 2 is not refused but spawns one bombTh, and attack throws nhenBomb
            // with x speed between -4 and -3. Within 6 s the air form ends with gravityScale 3.
            bar.hSkill3();
            Assert.True(f.sk3);
            Assert.Equal(12, V.y);
            Used(3);
            Lift(2);
            Host.Frame(Step);
            Assert.Equal(0, body.gravityScale);
            Assert.Equal(0.7f, Position.y);
            bar.gSkill2();
            Assert.Equal(1, Count("bombTh"));
            bar.eAttackkkk();
            Assert.InRange(Flying("nhenBomb").x, -4, -3);
            Host.Run(6);
            Assert.False(f.sk3);
            Assert.Equal(3, body.gravityScale);
        }

        [Fact]
        public void SasoriGuardsThenShootsSandAndRaisesIt()
        {
            Play(typeof(Sasorii), typeof(Control6));
            // Skill 1 ends within 2.05 s; skill 2 shoots Sa at (18, 0); skill 3 raises one SaU and
            // is over within 0.35 s.
            bar.fSkill1();
            Assert.True(f.sk1 && Sound(f.ban));
            Used(1);
            bar.gSkill2();
            Assert.False(f.sk2);
            Host.Run(2.05f);
            Assert.False(f.sk1);

            bar.gSkill2();
            Assert.True(f.sk2);
            Used(2);
            Host.Run(0.25f);
            Assert.Equal(new Vector2(18, 0), Flying("Sa"));

            bar.hSkill3();
            Assert.True(f.sk3 && Sound(f.ce));
            Used(3);
            Host.Run(0.35f);
            Assert.Equal(1, Count("SaU"));
            Assert.False(f.sk3);
        }

        [Fact]
        public void ItachiShootsRushesAndInItsLongFormCallsItsGuard()
        {
            Play(typeof(Itaachi), typeof(Control7));
            bar.fSkill1();
            Assert.True(f.sk1 && Sound(f.cc));
            Used(1);
            bar.gSkill2();
            Assert.False(f.sk2);
            Host.Run(0.35f);
            Assert.Equal(new Vector2(25, 0), Flying("skil1"));
            Host.Run(0.7f);

            bar.gSkill2();
            Assert.True(f.sk2 && Sound(f.ban));
            Used(2);
            Host.Run(0.45f);
            Assert.Equal(new Vector2(30, 0), V);
            Assert.Equal(0, f.speed);
            Host.Run(1.1f);
            Assert.Equal(10, f.speed);

            // Skill 3 cuts walk speed to 5. 5.1 s in, skill 2 no longer sets sk2 but plays f.ce,
            // spawns one skil2 and restarts skill 2's timer. Speed is 10 again within a further 5
            // s.
            bar.hSkill3();
            Assert.True(f.sk3);
            Used(3);
            Assert.Equal(5, f.speed);
            Host.Run(5.1f);
            bar.gSkill2();
            Assert.False(f.sk2);
            Assert.True(Sound(f.ce));
            Assert.Equal(1, Count("skil2"));
            Used(2);
            Host.Run(5);
            Assert.Equal(10, f.speed);
        }

        [Fact]
        public void KisameShootsSummonsAndCharges()
        {
            Play(typeof(Kisam), typeof(Control8));
            bar.fSkill1();
            Assert.True(f.sk1 && Sound(f.ban));
            Used(1);
            bar.gSkill2();
            Assert.False(f.sk2);
            Host.Run(0.45f);
            Assert.Equal(new Vector2(20, 0), Flying("skil1"));
            Host.Run(0.6f);

            bar.gSkill2();
            Assert.True(f.sk2 && Sound(f.ce));
            Used(2);
            Host.Run(0.45f);
            Assert.Equal(1, Count("skil2"));
            bar.hSkill3();
            Assert.False(f.sk3);
            Host.Run(2.6f);

            // Skill 3 spawns skil3 at once and sets speed 40, yet the velocity 0.45 s in is (30,
            // 0); speed is back to 10 within 4 s.
            bar.hSkill3();
            Assert.True(f.sk3);
            Assert.Equal(1, Count("skil3"));
            Used(3);
            Assert.Equal(40, f.speed);
            Host.Run(0.45f);
            Assert.Equal(new Vector2(30, 0), V);
            Host.Run(4);
            Assert.Equal(10, f.speed);
        }

        [Fact]
        public void GuyStrikesRainsEighteenBlowsAndCharges()
        {
            Play(typeof(Guy), typeof(Control9));
            bar.fSkill1();
            Assert.True(f.sk1 && Sound(f.ban));
            Used(1);
            bar.gSkill2();
            Assert.False(f.sk2);
            Host.Run(0.35f);
            Assert.Equal(1, Count("skil1"));
            Host.Run(0.7f);

            bar.gSkill2();
            Assert.True(f.sk2 && Sound(f.ce));
            Used(2);
            bar.hSkill3();
            Assert.False(f.sk3);
            // Within 2.4 s of skill 2 there are 18 skil2, the last flying at (20, -10).
            Host.Run(2.4f);
            Assert.Equal(18, Count("skil2"));
            Assert.Equal(new Vector2(20, -10), Flying("skil2"));
            Host.Run(0.2f);

            bar.hSkill3();
            Assert.True(f.sk3);
            Used(3);
            Host.Run(0.45f);
            Assert.Equal(new Vector2(50, 0), V);
        }

        [Fact]
        public void LeeGuardsLeapsAndCrossesTheArenaSevenTimes()
        {
            Play(typeof(Le), typeof(Control10));
            // Skill 1 has no sound checked; it stops walking and blocks skill 2 for less than 0.85
            // s.
            bar.fSkill1();
            Assert.True(f.sk1);
            Used(1);
            Assert.Equal(0, f.speed);
            bar.gSkill2();
            Assert.False(f.sk2);
            Host.Run(0.85f);
            Assert.Equal(10, f.speed);

            bar.gSkill2();
            Assert.True(f.sk2);
            Used(2);
            Host.Run(0.25f);
            Assert.Equal(new Vector2(50, 10), V);
            Host.Run(0.3f);

            bar.hSkill3();
            Assert.True(f.sk3 && Sound(f.ce));
            Used(3);
            // The skil3 copy flies at (100, 0); 3.1 s later there are seven, the last at (-20, 0,
            // 0).
            Host.Run(1.15f);
            Assert.Equal(new Vector2(100, 0), Flying("skil3"));
            Host.Run(3.1f);
            Assert.Equal(7, Count("skil3"));
            Assert.Equal(new Vector3(-20, 0, 0), At("skil3"));
            Assert.Equal(new Vector2(100, 0), Flying("skil3"));
        }
    }
}
