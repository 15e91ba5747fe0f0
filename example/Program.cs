using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Plays one stage as the engine would: the stage picker, the button press, the fight scene,
    /// the player's buttons, the hits the physics engine would report, and the result.
    /// </summary>
    public static class Program
    {
        const float Step = 1f / 60;

        public static int Main(string[] args)
        {
            int n = 1;
            // With no argument n stays 1. TryParse leaves n at 0 on failure, which sends it to the
            // error, so only 1 to 36 passes.
            if (args.Length > 0 && (!int.TryParse(args[0], out n) || n < 1 || n > 36))
            {
                Console.Error.WriteLine("stage must be a whole number from 1 to 36");
                return 2;
            }

            var picker = new GameObject("bangIm").AddComponent<bangIm>();
            picker.ten = "Fight";
            picker.Tro = "Main";
            var open = Prefabs.StageButtons();
            Host.Frame(Step);
            Console.WriteLine("stage picker: " + open.but.Count(b => b.activeSelf) + " stage(s) open");

            SelecImp imp = null;
            // Subscribed before the press because the stub's LoadScene raises sceneLoaded inside
            // the call. A load of any other scene sets imp back to null.
            SceneManager.sceneLoaded += (scene, mode) => imp = scene.name == "Fight" ? FightScene.Build() : null;
            typeof(bangIm).GetMethod("Adv" + n).Invoke(picker, null);
            Console.WriteLine("pressed Adv" + n + ": sprit = " + PlayerPrefs.GetInt("sprit") + ", scene " + SceneManager.GetActiveScene().name + " loaded");

            // Stage n uses index (n - 1) % 10, the same slot FightScene fills at i % 10. For
            // example, stage 12 gives index 1, so Sakuraa, Control2 and SakuraE.
            Type fighterType = Prefabs.Button[(n - 1) % 10], barType = Prefabs.Bars[(n - 1) % 10], enemyType = Prefabs.SideTwo[(n - 1) % 10];
            Host.Frame(Step);
            var fighter = (MonoBehaviour)FindObject(fighterType);
            Console.WriteLine(Stamp() + fighterType.Name + " spawned at " + fighter.transform.position + "; stage image " + imp.n + " shows " + UnityEngine.Object.FindObjectOfType<chonBoss>().im.sprite.name);

            MonoBehaviour bar = RunUntil(barType, 5);
            Console.WriteLine(Stamp() + barType.Name + " spawned");
            foreach (string button in new[] { "cRight", "cThoi", "cLeft", "cThoi", "dJumpp", "eAttackkkk", "fSkill1" })
            {
                barType.GetMethod(button).Invoke(bar, null);
                Host.Run(0.1f);
                var body = fighter.GetComponent<Rigidbody2D>();
                Console.WriteLine(Stamp() + "pressed " + button + ": velocity " + body.velocity + ", facing " + (fighter.transform.localScale.x > 0 ? "right" : "left")
                    + ", att " + Field(fighter, "att") + ", sk1 " + Field(fighter, "sk1") + ", sk2 " + Field(fighter, "sk2") + ", sk3 " + Field(fighter, "sk3"));
            }

            MonoBehaviour enemy = RunUntil(enemyType, 25);
            Console.WriteLine(Stamp() + enemyType.Name + " spawned at " + enemy.transform.position);
            Console.WriteLine(Stamp() + "health: player " + HealthPla.Mau + ", enemy " + HealthEne.Mau);
            int hits = 0;
            // The loop stops after 100 hits even if health never reaches 0. Each hit is a fresh
            // collider at the fighter's x, sent straight to the enemy's OnTriggerEnter2D and then
            // destroyed.
            while (HealthEne.Mau > 0 && hits < 100)
            {
                Collider2D hit = Prefabs.Hit("danh", fighter.transform.position.x, 0);
                enemy.gameObject.SendMessage("OnTriggerEnter2D", hit);
                UnityEngine.Object.Destroy(hit.gameObject);
                hits++;
                Host.Run(0.6f);
                Console.WriteLine(Stamp() + "hit " + hits + " (danh): enemy health " + HealthEne.Mau.ToString("0.00") + ", bar " + GameObject.Find("HealthEne").transform.localScale.x.ToString("0.00"));
            }

            Host.Run(3.5f);
            var result = UnityEngine.Object.FindObjectOfType<ResulImpos>();
            // The first shown panel is taken in the order win, lose, draw.
            string panel = result.win.activeSelf ? "win" : result.lose.activeSelf ? "lose" : result.draw.activeSelf ? "draw" : "none";
            Console.WriteLine(Stamp() + "result: " + panel + " panel, award " + (result.awawd.activeSelf ? "shown" : "hidden") + ", exit " + (result.thoat.activeSelf ? "shown" : "hidden"));
            Console.WriteLine("unlocked stages (tiep): " + PlayerPrefs.GetInt("tiep"));
            return panel == "win" ? 0 : 1;
        }

        static string Stamp()
        {
            // A Time.time of 3.5 prints as [03.50s].
            return "[" + Time.time.ToString("00.00") + "s] ";
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name)?.GetValue(o);
        }

        static MonoBehaviour FindObject(Type type)
        {
            return (MonoBehaviour)typeof(UnityEngine.Object).GetMethod("FindObjectOfType").MakeGenericMethod(type).Invoke(null, null);
        }

        static MonoBehaviour RunUntil(Type type, float seconds)
        {
            MonoBehaviour found = null;
            // Runs at most about seconds / Step frames (5 s is about 300) and stops after the
            // first frame in which the type is found. If it is never found, found stays null.
            for (float t = 0; found == null && t < seconds; t += Step)
            {
                Host.Frame(Step);
                found = FindObject(type);
            }
            // Host.Frame starts only the scripts alive when the frame began. One more frame
            // therefore lets an object made during the last frame run Start and Update before it
            // is used.
            Host.Frame(Step);
            return found;
        }
    }
}
