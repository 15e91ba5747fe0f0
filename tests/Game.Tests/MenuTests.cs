/*
 * Drives the menu components by calling their public button methods and stepping frames. Checks
 * read PlayerPrefs, the active scene, the sprites shown and the ad objects' recorded Made, shown,
 * destroyed and timesShown state. Several tests touch the static Ran1dom.Ran flag and set it back
 * to false before ending. Random draws come from the seed HostTest sets.
 */
using System.Linq;
using Example;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MenuTests : HostTest
    {
        [Fact]
        public void MenuAndFightButtonsLoadTheScenesNamedInTheirFields()
        {
            // Each button loads the scene named in its field. After VS1 the menu object is
            // destroyed, so Unity's bool conversion reports it as false.
            var menu = new GameObject("menu").AddComponent<MenuMode>();
            menu.c1 = "Stage";
            menu.c2 = "Versus";
            menu.ve = "Main";
            var fight = new GameObject("fight").AddComponent<Fight11>();
            fight.main = "Home";
            fight.figh = "Fight";
            string loaded = null;
            // The handler keeps the last loaded name; only the first check uses it.
            SceneManager.sceneLoaded += (scene, mode) => loaded = scene.name;

            menu.VS1();
            Assert.Equal("Stage", loaded);
            Assert.False(menu.gameObject);
            menu.VS2();
            Assert.Equal("Versus", ActiveScene);
            menu.VEE();
            Assert.Equal("Main", ActiveScene);
            fight.Veee();
            Assert.Equal("Home", ActiveScene);
            fight.Len();
            Assert.Equal("Fight", ActiveScene);
        }

        static int OpenStages()
        {
            var open = Prefabs.StageButtons();
            Host.Frame(Step);
            return open.but.Count(b => b.activeSelf);
        }

        [Fact]
        public void StagePickerClearsTheStageStoresThePressedOneAndOpensTheUnlockedButtons()
        {
            PlayerPrefs.SetInt("sprit", 9);
            var picker = new GameObject("picker").AddComponent<bangIm>();
            picker.ten = "Fight";
            picker.Tro = "Main";
            // The picker's first frame clears a leftover "sprit" of 9 to 0.
            Host.Frame(Step);
            Assert.Equal(0, PlayerPrefs.GetInt("sprit"));

            // Adv36 stores 36 and loads ten; Vee loads Tro.
            picker.Adv36();
            Assert.Equal(36, PlayerPrefs.GetInt("sprit"));
            Assert.Equal("Fight", ActiveScene);
            picker.Vee();
            Assert.Equal("Main", ActiveScene);

            // With no "tiep" saved one button opens, and with 4 saved, four open.
            Assert.Equal(1, OpenStages());
            PlayerPrefs.SetInt("tiep", 4);
            Assert.Equal(4, OpenStages());
        }

        [Fact]
        public void OwnFighterPickClearsSideOneSoARandom3v3LeavesNoExtraFighters()
        {
            var random = Scenes.Random();
            Host.Frame(Step);
            random.Random3v3v();
            Assert.NotEqual(0, PlayerPrefs.GetInt("pla111"));
            // Ran is cleared before ChonPla1 starts; its first frame must then zero all three
            // side-one keys.
            Ran1dom.Ran = false;

            var pick = new GameObject("pick").AddComponent<ChonPla1>();
            Host.Frame(Step);
            Assert.Equal(new[] { 0, 0, 0 }, new[] { "pla1", "pla11", "pla111" }.Select(PlayerPrefs.GetInt));
            // Each press overwrites pla1, so the last press, 3, wins.
            pick.con42();
            Assert.Equal(42, PlayerPrefs.GetInt("pla1"));
            pick.con3();
            Assert.Equal(3, PlayerPrefs.GetInt("pla1"));

            SceneManager.LoadScene("Versus");
            Scenes.Versus();
            // With only pla1 = 3 set, versus spawns a single side-one fighter, pla3.
            Host.Run(0.5f);
            Assert.Equal(1, Scenes.Tagged("pla"));
            Assert.Equal(1, Count("pla3"));
        }

        [Fact]
        public void SideTwoPicksFillThreeSlotsOnceEachAndShowTheirPortraits()
        {
            PlayerPrefs.SetInt("pla2", 9);
            var hero = Prefabs.Screen<ChonHero2>(new GameObject("hero2"), true);
            hero.chose = new bool[36];
            hero.spi = Prefabs.Sprites("hero", 36);
            hero.ui = new Sprite("ui");
            Image[] slots = new[] { hero.anh1, hero.anh2, hero.anh3 }.Select(a => a.AddComponent<Image>()).ToArray();
            // The first frame clears the leftover pla2 of 9, and every slot shows ui.
            Host.Frame(Step);
            Assert.Equal(0, PlayerPrefs.GetInt("pla2"));
            Assert.All(slots, s => Assert.Same(hero.ui, s.sprite));

            // Presses 5, 5, 7, 9, 11 must leave the keys at 5, 7 and 11. With sprites
            // hero1..hero36, pick n shows hero n.
            hero.con5();
            hero.con5();
            hero.con7();
            hero.con9();
            hero.con11();
            Assert.Equal(new[] { 5, 7, 11 }, new[] { "pla2", "pla22", "pla222" }.Select(PlayerPrefs.GetInt));
            Host.Frame(Step);
            Assert.Equal(new[] { "hero5", "hero7", "hero11" }, slots.Select(s => s.sprite.name));

            // While Ran is true, Reload keeps the portraits; the first frame with Ran false zeroes
            // the three keys, restores ui, and a new 5 lands in pla2.
            Ran1dom.Ran = true;
            hero.Reload();
            Host.Frame(Step);
            Assert.Equal("hero5", slots[0].sprite.name);
            Ran1dom.Ran = false;
            Host.Frame(Step);
            Assert.Equal(new[] { 0, 0, 0 }, new[] { "pla2", "pla22", "pla222" }.Select(PlayerPrefs.GetInt));
            Assert.All(slots, s => Assert.Same(hero.ui, s.sprite));
            hero.con5();
            Assert.Equal(5, PlayerPrefs.GetInt("pla2"));
        }

        [Fact]
        public void RandomTeamsStoreHeroesOneToMaxAndShowThem()
        {
            var random = Scenes.Random();
            Host.Frame(Step);
            var seen = new System.Collections.Generic.HashSet<int>();
            // 200 draws must keep pla1 within 1..10, hit all ten values, and show spi[value - 1]
            // in portrait 0 for side one and portrait 3 for side two.
            for (int i = 0; i < 200; i++)
            {
                random.Random1v1v();
                int one = PlayerPrefs.GetInt("pla1"), two = PlayerPrefs.GetInt("pla2");
                Assert.InRange(one, 1, 10);
                Assert.Same(random.spi[one - 1], random.ima[0].sprite);
                Assert.Same(random.spi[two - 1], random.ima[3].sprite);
                seen.Add(one);
            }
            Assert.Equal(10, seen.Count);
            Assert.True(random.Du.activeSelf && random.danh.activeSelf);
            Assert.False(Ran1dom.Ran);
            Assert.Equal(0, PlayerPrefs.GetInt("pla11"));

            // 3v3 sets Ran and fills all six portraits in key order.
            random.Random3v3v();
            Assert.True(Ran1dom.Ran);
            string[] keys = { "pla1", "pla11", "pla111", "pla2", "pla22", "pla222" };
            for (int i = 0; i < 6; i++)
            {
                Assert.Same(random.spi[PlayerPrefs.GetInt(keys[i]) - 1], random.ima[i].sprite);
            }
            Host.Frame(Step);
            Ran1dom.Ran = false;
        }

        [Fact]
        public void PauseStopsTimeAndHidesTheControlsUntilResumedAndTheBackKeyQuits()
        {
            var fighter = (Narutoo)Scenes.Fighter(typeof(Narutoo), typeof(Control1), out MonoBehaviour bar);
            var chan = ((Control1)bar).Chan;
            var pause = Prefabs.Screen<PauMe>(new GameObject("pause"), false);
            pause.tenn = "Main";
            // A second after Dung, the menu shows, Chan is hidden and fighter.t1 is unchanged;
            // after Tipp, a second adds more than 0.9 to it.
            pause.Dung();
            float t1 = fighter.t1;
            Host.Run(1);
            Assert.True(pause.PauMeenu.activeSelf);
            Assert.False(chan.activeSelf);
            Assert.Equal(t1, fighter.t1);

            pause.Tipp();
            Host.Run(1);
            Assert.False(pause.PauMeenu.activeSelf);
            Assert.True(chan.activeSelf);
            Assert.True(fighter.t1 > t1 + 0.9f);

            // Each Audioo call toggles the volume between 0 and 1.
            pause.Audioo();
            Assert.Equal(0, AudioListener.volume);
            pause.Audioo();
            Assert.Equal(1, AudioListener.volume);
            pause.Likke();
            Assert.StartsWith("https://", Application.openedURL);
            // VeMain after Dung restores timeScale 1 and loads tenn.
            pause.Dung();
            pause.VeMain();
            Assert.Equal(1, Time.timeScale);
            Assert.Equal("Main", ActiveScene);

            // QQQ quits only after Escape is pressed.
            new GameObject("quit").AddComponent<QQQ>();
            Host.Frame(Step);
            Assert.False(Application.quitCalled);
            Host.PressKey(KeyCode.Escape);
            Host.Frame(Step);
            Assert.True(Application.quitCalled);
        }

        [Fact]
        public void AdsShowTheBannerAfterASecondUntilItsSceneGoesAndAFreshKeptInterstitialOnEachExit()
        {
            // Made lists are static, so they are cleared first.
            BannerView.Made.Clear();
            InterstitialAd.Made.Clear();
            var banner = new GameObject("banner").AddComponent<admmobb>();
            var full = new GameObject("full").AddComponent<QCfull>();
            // The interstitial is created and loaded between 0.4 and 0.6 s; the banner is shown at
            // the bottom between 0.6 and 1.1 s, and after banner.an() it is no longer shown.
            Host.Run(0.4f);
            Assert.Empty(InterstitialAd.Made);
            Host.Run(0.2f);
            Assert.True(InterstitialAd.Made.Single().IsLoaded());
            Assert.Empty(BannerView.Made);
            Host.Run(0.5f);
            BannerView shown = BannerView.Made.Single();
            Assert.True(shown.shown);
            Assert.Equal(AdPosition.Bottom, shown.position);
            banner.an();
            Assert.False(shown.shown);

            // Loading "Main" keeps the QCfull object but removes the banner object and destroys
            // its view.
            SceneManager.LoadScene("Main");
            Assert.True(full.gameObject);
            Assert.False(banner.gameObject);
            Assert.True(shown.destroyed);
            var exit = new GameObject("exit").AddComponent<thoatTroLai>();
            Host.Frame(Step);
            // Two Thoat calls leave three ads shown 1, 1 and 0 times, so each exit shows an
            // unshown ad and leaves a new one.
            exit.Thoat();
            exit.Thoat();
            Assert.Equal(new[] { 1, 1, 0 }, InterstitialAd.Made.Select(ad => ad.timesShown));

            var other = new GameObject("other");
            // "full" matches the QCfull object, which is removed a frame later; "none" matches
            // nothing, and other survives.
            var delete = new GameObject("delete").AddComponent<deleteAD>();
            delete.ad = "full";
            new GameObject("delete none").AddComponent<deleteAD>().ad = "none";
            Host.Frame(Step);
            Assert.False(full.gameObject);
            Assert.True(other);
        }

        [Fact]
        public void ArenaShowsTheCountdownOncePlacesABackgroundAndSetsTheCameraAspect()
        {
            var game = Prefabs.Screen<GameMana>(new GameObject("game"), false);
            var seen = new System.Collections.Generic.List<bool>();
            for (int i = 0; i < 20; i++)
            {
                Host.Frame(0.3f);
                seen.Add(game.dem.activeSelf);
            }
            // Frame i ends at i * 0.3 s, so the countdown is active only at 1.2, 1.5 and 1.8 s.
            Assert.Equal(Enumerable.Range(1, 20).Select(i => i >= 4 && i <= 6), seen);

            var backs = Scenes.Blanks("back", 4);
            foreach (var b in backs)
            {
                b.transform.position = new Vector3(7, 2, 5);
            }
            for (int i = 0; i < 10; i++)
            {
                // Ten components with Max 2 place ten clones, only of back1 and back2, each at x 0
                // keeping the source's y and z.
                var bg = new GameObject("bg").AddComponent<backgroundd>();
                bg.backk = backs;
                bg.Max = 2;
            }
            Host.Frame(Step);
            var placed = Host.Scene().Where(g => g.name.StartsWith("back")).ToList();
            Assert.Equal(10, placed.Count);
            Assert.Contains(placed, g => g.name == "back1(Clone)");
            Assert.Contains(placed, g => g.name == "back2(Clone)");
            Assert.All(placed, g => Assert.Equal("(0.00, 2.00, 5.00)", g.transform.position.ToString()));
            Assert.All(placed, g => Assert.True(g.name == "back1(Clone)" || g.name == "back2(Clone)"));

            var cam = new GameObject("camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            var scale = new GameObject("scale").AddComponent<cameraScale>();
            scale.width = 4;
            scale.height = 3;
            Host.Frame(Step);
            // cameraScale must set Camera.main.aspect to width over height, 4/3.
            Assert.Equal(4f / 3, Camera.main.aspect);
        }
    }
}
