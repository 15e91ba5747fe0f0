using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts with an empty scene, a fresh clock, no saved settings and a seeded Random.</summary>
    public abstract class HostTest
    {
        protected const float Step = 1f / 60;

        protected HostTest()
        {
            Host.Reset();
            PlayerPrefs.DeleteAll();
            Random.InitState(7);
        }

        protected static string ActiveScene
        {
            get { return SceneManager.GetActiveScene().name; }
        }

        /// <summary>How many active objects of that name (a prefab's copies: its name and "(Clone)") the scene holds.</summary>
        protected static int Count(string name)
        {
            return Host.Scene().Count(g => g.name == name || g.name == name + "(Clone)");
        }
    }
}
