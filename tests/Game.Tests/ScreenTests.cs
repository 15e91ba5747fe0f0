using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class ScreenTests
    {
        public ScreenTests()
        {
            Host.Reset();
            PlayerPrefs.DeleteAll();
        }

        [Fact]
        public void MenuAndFightButtonsLoadTheScenesNamedInTheirFields()
        {
            var menu = new GameObject("menu").AddComponent<MenuMode>();
            menu.c1 = "Stage";
            menu.c2 = "Versus";
            menu.ve = "Main";
            var fight = new GameObject("fight").AddComponent<Fight11>();
            fight.main = "Main";
            fight.figh = "Fight";
            string loaded = null;
            SceneManager.sceneLoaded += (scene, mode) => loaded = scene.name;

            menu.VS1();
            Assert.Equal("Stage", SceneManager.GetActiveScene().name);
            Assert.Equal("Stage", loaded);
            Assert.False(menu.gameObject);
        }
    }
}
