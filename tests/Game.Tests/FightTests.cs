/*
 * Builds the stage, versus, watch and practice scenes and checks when each spawns its fighters,
 * helper, enemy and control bar. It also checks how the result screens choose panels from the two
 * static health values, what they save under "tiep", and how the health bars scale and drain.
 * Choices are set in PlayerPrefs before a scene is built. The clock advances through Host.Frame
 * and Host.Run.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FightTests : HostTest
    {
        static Vector3 Where(string name)
        {
            // Single throws when zero or several clones exist, so each use also asserts there is
            // exactly one.
            return Host.Scene().Single(g => g.name == name + "(Clone)").transform.position;
        }

        [Theory]
        [InlineData(5, "HoTro2")]
        [InlineData(10, "HoTro3")]
        [InlineData(14, "HoTro10")]
        [InlineData(17, "HoTro3")]
        [InlineData(11, null)]
        public void StageSpawnsItsFighterAtOnceControlsAfterTwoAndAHalfSecondsAndTheEnemyAfterTwenty(int stage, string helper)
        {
            PlayerPrefs.SetInt("sprit", stage);
            SelecImp imp = FightScene.Build();
            // The stage's spawn point is moved to (9, 9, 2) and the fighter appears at (-4, 0, 2),
            // so only that point's z carries over.
            imp.pla[stage - 1].transform.position = new Vector3(9, 9, 2);
            // Stage numbers wrap over ten prefabs: stage 14 uses index 3, and stage 11 uses index
            // 0.
            string fighter = Prefabs.Button[(stage - 1) % 10].Name, bar = Prefabs.Bars[(stage - 1) % 10].Name, enemy = Prefabs.SideTwo[(stage - 1) % 10].Name;
            Host.Frame(Step);
            Assert.Equal("(-4.00, 0.00, 2.00)", Where(fighter).ToString());
            // Stage 11 expects no helper; every other case expects exactly one, of the named kind.
            Assert.Equal(helper == null ? 0 : 1, Host.Scene().Count(g => g.name.StartsWith("HoTro")));
            if (helper != null)
            {
                Assert.Equal(1, Count(helper));
            }
            // The boss picture's sprite name follows the stage, e.g. "boss14".
            Assert.Equal("boss" + stage, UnityEngine.Object.FindObjectOfType<chonBoss>().im.sprite.name);

            // The control bar appears between 2.4 and 2.6 s.
            Host.Run(2.4f);
            Assert.Equal(0, Count(bar));
            Host.Run(0.2f);
            Assert.Equal(1, Count(bar));

            // With timeScale 0, twenty host seconds bring no enemy. After resuming, the enemy
            // appears between 19.9 and 20.1 scaled seconds, counting the 2.6 already run.
            Time.timeScale = 0;
            Host.Run(20);
            Assert.Equal(0, Count(enemy));
            Time.timeScale = 1;
            Host.Run(17.3f);
            Assert.Equal(0, Count(enemy));
            Host.Run(0.2f);
            Assert.Equal("(4.00, 0.00, 0.00)", Where(enemy).ToString());
        }

        /// <summary>Which panels the result screen shows, in order win, lose, draw, award, exit, after seconds.</summary>
        static string Panels<T>(float ene, float pla, float seconds) where T : Component
        {
            // Each call resets the scene, but PlayerPrefs persist between calls, which the "tiep"
            // checks rely on.
            Host.Reset();
            var result = Prefabs.Screen<T>(new GameObject("result"), false);
            HealthEne.Mau = ene;
            HealthPla.Mau = pla;
            Host.Run(seconds);
            // Panel fields are read by reflection, so T needs public GameObject fields with
            // exactly these names. The output lists the active ones in this fixed order, each
            // followed by a space.
            return string.Concat(new[] { "win", "lose", "draw", "awawd", "thoat" }.Select(f => ((GameObject)typeof(T).GetField(f).GetValue(result)).activeSelf ? f + " " : ""));
        }

        [Fact]
        public void StageResultShowsWinThenAwardAndRaisesTheUnlockOrLoseOrDraw()
        {
            PlayerPrefs.SetInt("sprit", 3);
            TienLennn.Len = 1;
            // The enemy below zero shows nothing at 0.95 s, win alone by 1.1 s, and award and exit
            // by 3.1 s.
            Assert.Equal("", Panels<ResulImpos>(-1, 5, 0.95f));
            Assert.Equal("win ", Panels<ResulImpos>(-1, 5, 1.1f));
            Assert.Equal(4, PlayerPrefs.GetInt("tiep"));
            Assert.Equal("win awawd thoat ", Panels<ResulImpos>(-1, 5, 3.1f));
            PlayerPrefs.SetInt("sprit", 1);
            // An enemy at exactly 0 still counts as a win; winning stage 1 leaves "tiep" at 4
            // rather than lowering it.
            Assert.Equal("win awawd thoat ", Panels<ResulImpos>(0, 5, 3.1f));
            Assert.Equal(4, PlayerPrefs.GetInt("tiep"));
            var open = Prefabs.StageButtons();
            Host.Frame(Step);
            // A "tiep" of 4 opens four stage buttons.
            Assert.Equal(4, open.but.Count(b => b.activeSelf));

            Assert.Equal("lose thoat ", Panels<ResulImpos>(5, -1, 3.1f));
            // Both sides at 0 give draw; lose and draw leave "tiep" unchanged.
            Assert.Equal("draw thoat ", Panels<ResulImpos>(0, 0, 3.1f));
            Assert.Equal(4, PlayerPrefs.GetInt("tiep"));
        }

        [Fact]
        public void WinningTheLastStageOpensAllThirtySixAndThePickerRunsOnPastItsLoggedError()
        {
            PlayerPrefs.SetInt("sprit", 36);
            TienLennn.Len = 1;
            Assert.Equal("win ", Panels<ResulImpos>(-1, 5, 1.1f));
            Assert.Equal(37, PlayerPrefs.GetInt("tiep"));

            Host.Reset();
            var open = Prefabs.StageButtons();
            var picker = new GameObject("picker").AddComponent<bangIm>();
            picker.ten = "Fight";
            var log = new System.IO.StringWriter();
            System.IO.TextWriter error = System.Console.Error;
            // Console.Error is swapped for two frames so the logged message can be read, then
            // restored.
            System.Console.SetError(log);
            Host.Run(2 * Step);
            System.Console.SetError(error);
            // With "tiep" at 37 all 36 buttons open, and the picker's start clears "sprit" to 0.
            Assert.Equal(36, open.but.Count(b => b.activeSelf));
            Assert.StartsWith("TienLennn.Start: IndexOutOfRangeException: ", log.ToString());
            Assert.Equal(0, PlayerPrefs.GetInt("sprit"));
            Assert.Equal(37, open.l);

            // The handler builds the fight scene on each load, so Adv36 spawns stage 36's fighter,
            // button prefab index (36 - 1) % 10 = 5.
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) => FightScene.Build();
            picker.Adv36();
            Host.Frame(Step);
            Assert.Equal(1, Count(Prefabs.Button[5].Name));
        }

        [Fact]
        public void VersusResultShowsTheSamePanelsWithNoUnlock()
        {
            PlayerPrefs.SetInt("sprit", 3);
            // The versus screen gives the same panels but never writes "tiep".
            Assert.Equal("win awawd thoat ", Panels<ResultMenuFight>(-1, 5, 3.1f));
            Assert.Equal("lose thoat ", Panels<ResultMenuFight>(5, 0, 3.1f));
            Assert.Equal("draw thoat ", Panels<ResultMenuFight>(0, 0, 3.1f));
            Assert.False(PlayerPrefs.HasKey("tiep"));
        }

        /// <summary>
        /// Slots pla1, pla11, pla111 are side one and pla2, pla22, pla222 side two; 0 leaves a slot
        /// empty.
        /// </summary>
        static void Pick(int pla1, int pla11, int pla111, int pla2, int pla22, int pla222)
        {
            PlayerPrefs.SetInt("pla1", pla1);
            PlayerPrefs.SetInt("pla11", pla11);
            PlayerPrefs.SetInt("pla111", pla111);
            PlayerPrefs.SetInt("pla2", pla2);
            PlayerPrefs.SetInt("pla22", pla22);
            PlayerPrefs.SetInt("pla222", pla222);
        }

        [Fact]
        public void VersusSpawnsBothSidesAfterAQuarterSecondThenTheControlBar()
        {
            Pick(2, 3, 0, 4, 0, 5);
            SelectPla2v2 versus = Scenes.Versus();
            versus.pla[1].transform.position = new Vector3(0, 0, 3);
            Host.Run(0.2f);
            // Nothing is spawned at 0.2 s; both sides appear by 0.3 s.
            Assert.Equal(0, Scenes.Tagged("pla") + Scenes.Tagged("ene"));
            Host.Run(0.1f);
            // The first side-one pick comes from the pla list at plaa with the moved point's z,
            // and the second from pla2; side two's picks 4 and 5 appear as ene4 and ene5.
            Assert.Equal("(-4.00, 1.00, 3.00)", Where("pla2").ToString());
            Assert.Equal(1, Count("pla2_3"));
            Assert.Equal(2, Scenes.Tagged("pla"));
            Assert.Equal("(4.00, 1.00, 0.00)", Where("ene4").ToString());
            Assert.Equal(1, Count("ene5"));
            Assert.Equal(2, Scenes.Tagged("ene"));
            // The "contr2" bar, matching pick 2, appears between 2.7 and 2.9 s.
            Host.Run(2.4f);
            Assert.Equal(0, Count("contr2"));
            Host.Run(0.2f);
            Assert.Equal(1, Count("contr2"));
        }

        [Fact]
        public void WatchSpawnsSideOneFromTheSecondListAndNoControlBar()
        {
            Pick(2, 0, 6, 0, 1, 0);
            var watch = new GameObject("watch").AddComponent<SelectWatch>();
            watch.pla2 = Scenes.Blanks("pla2_", 42, "pla");
            watch.ene = Scenes.Blanks("ene", 42, "ene");
            watch.plaa = Prefabs.Point("plaa", -4, 1);
            watch.enee = Prefabs.Point("enee", 4, 1);
            Host.Run(3);
            // Picks 2 and 6 both come from the pla2 list and side two's 1 from ene; sorting
            // ignores spawn order, and no other clone may appear.
            Assert.Equal(new[] { "ene1(Clone)", "pla2_2(Clone)", "pla2_6(Clone)" }, Host.Scene().Where(g => g.name.Contains("(Clone)")).Select(g => g.name).OrderBy(n => n));
        }

        [Fact]
        public void PracticeShowsTheWaitingEnemyAndSpawnsThePickedFighterAfterHalfASecond()
        {
            PlayerPrefs.SetInt("pla1", 3);
            var test = new GameObject("test").AddComponent<SelectTest>();
            test.pla = Scenes.Blanks("pla", 10, "pla");
            test.contr = Scenes.Blanks("contr", 10);
            test.kec = Prefabs.Point("kec", -2, 1);
            test.Enemy = new GameObject("enemy");
            test.Enemy.SetActive(false);
            Host.Run(0.45f);
            // Between 0.45 and 0.55 s the enemy is activated and pla3 appears at kec with contr3.
            Assert.False(test.Enemy.activeSelf);
            Assert.Equal(0, Count("pla3"));
            Host.Run(0.1f);
            Assert.True(test.Enemy.activeSelf);
            Assert.Equal("(-2.00, 1.00, 0.00)", Where("pla3").ToString());
            Assert.Equal(1, Count("contr3"));
        }

        [Fact]
        public void HealthBarsStartFullScaleToWhatIsLeftAndDrainPerSecond()
        {
            var pla = new GameObject("pla").AddComponent<HealthPla>();
            var ene = new GameObject("ene").AddComponent<HealthEne>();
            pla.mauMax = 20;
            ene.mauMax = 40;
            new GameObject("bar").AddComponent<HuyControl>();
            Host.Frame(Step);
            // After one frame each static equals its mauMax.
            Assert.Equal(20, HealthPla.Mau);
            Assert.Equal(40, HealthEne.Mau);
            for (int i = 0; i < 60; i++)
            {
                HealthPla.TruMau();
                HealthEne.TruNhiuMau();
                Host.Frame(Step);
            }
            // Sixty calls cost 1.5 and 2.5, 0.025 and about 0.0417 per call.
            Assert.Equal(18.5f, HealthPla.Mau, 3);
            Assert.Equal(37.5f, HealthEne.Mau, 3);
            HealthPla.Mau = 5;
            HealthEne.Mau = 10;
            Host.Frame(Step);
            // Scale x is health over the maximum: 5/20 and 10/40 both give 0.25. At -3 the enemy
            // bar scales to 0 and the HuyControl object is gone.
            Assert.Equal(0.25f, pla.transform.localScale.x);
            Assert.Equal(0.25f, ene.transform.localScale.x);
            Assert.Equal(1, Count("bar"));
            HealthEne.Mau = -3;
            Host.Frame(Step);
            Assert.Equal(0, ene.transform.localScale.x);
            Assert.Equal(0, Count("bar"));
        }
    }
}
