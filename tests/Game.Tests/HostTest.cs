using System;
using System.Linq;
using Example;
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
            UnityEngine.Random.InitState(7);
        }

        protected static string ActiveScene
        {
            get { return SceneManager.GetActiveScene().name; }
        }

        /// <summary>A copy of the example's prefab of that fighter, at (x, 0, 0).</summary>
        protected static dynamic Spawn(Type type, bool sideOne, float x)
        {
            return UnityEngine.Object.Instantiate(Prefabs.Fighter(type, sideOne).GetComponent(type), new Vector3(x, 0, 0), Quaternion.identity);
        }

        /// <summary>How many active objects of that name (a prefab's copies: its name and "(Clone)") the scene holds.</summary>
        protected static int Count(string name)
        {
            return Host.Scene().Count(g => g.name == name || g.name == name + "(Clone)");
        }
    }
}
