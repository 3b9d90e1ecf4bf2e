/*
 * Holds the shared helpers every test calls. Load resets preferences, input, time and the random
 * state before starting a scene, Do passes console commands to Host, and the lookups find objects
 * by name in Engine.Objects. Since all this state is global, the assembly-wide attribute below
 * turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Loads the example's scenes and sends its commands, as a player at the console would.</summary>
    public static class Play
    {
        /// <summary>
        /// Runs before any member of Play is used and points PLAYERPREFS at a temp-folder file
        /// named with the process id, so separate test processes get separate paths.
        /// </summary>
        static Play()
        {
            Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".playerprefs"));
        }

        /// <summary>
        /// Preferences are cleared and the given pairs written before Host.Start, so the new scene
        /// starts with exactly those pairs. Held buttons, axes, time scale and the quit flag are
        /// reset because an earlier test may have changed them. The fixed random seed makes each
        /// run draw the same values.
        /// </summary>
        public static void Load(string scene, params (string key, int value)[] prefs)
        {
            PlayerPrefs.DeleteAll();
            foreach (var (key, value) in prefs)
            {
                PlayerPrefs.SetInt(key, value);
            }
            foreach (string held in new[] { "Jump", "E", "Mouse0" })
            {
                Input.Set(held, false);
            }
            Input.SetAxis("Horizontal", 0);
            Input.SetAxis("Vertical", 0);
            Time.timeScale = 1;
            Engine.QuitRequested = false;
            UnityEngine.Random.InitState(7);
            Host.Start(scene);
        }

        public static void Do(params string[] commands)
        {
            foreach (string command in commands)
            {
                Host.Execute(command);
            }
        }

        /// <summary>
        /// Returns the first object with that name, active or not, or null. Text and Get then throw
        /// a NullReferenceException when nothing matches.
        /// </summary>
        public static GameObject Obj(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name);
        }

        /// <summary>
        /// Unlike Obj, Shown and Count ignore objects that are inactive in the hierarchy.
        /// </summary>
        public static bool Shown(string name)
        {
            return Engine.Objects.Any(o => o.name == name && o.activeInHierarchy);
        }

        public static int Count(string name)
        {
            return Engine.Objects.Count(o => o.name == name && o.activeInHierarchy);
        }

        public static string Text(string name)
        {
            return Obj(name).GetComponent<Text>().text;
        }

        public static T Get<T>(string name)
        {
            return Obj(name).GetComponent<T>();
        }

        /// <summary>
        /// Reads a field by name through Build.FieldOf and casts it to T, which throws
        /// InvalidCastException when the type does not match.
        /// </summary>
        public static T Field<T>(object target, string field)
        {
            return (T)Build.FieldOf(target, field).GetValue(target);
        }

        public static GameObject Spawn(string prefab, Vector3 at)
        {
            // Clones the named object at the given point with no rotation, so the object found by
            // name serves as the template.
            return UnityEngine.Object.Instantiate(Obj(prefab), at, Quaternion.identity);
        }

        /// <summary>
        /// Looked up again on every read, so after each Load it refers to the new scene's
        /// SceneControl.
        /// </summary>
        public static global::Scene Level => Get<global::Scene>("SceneControl");
        public static GameObject Player => Obj("Player");

        /// <summary>Level 1 after its three hints; with no enemies, the spawn cap is kept full.</summary>
        public static void StartLevel1(bool enemies = false)
        {
            Load("Demo Scene 1");
            if (!enemies)
            {
                Level.enemiCount = 1000;
            }
            Do("click", "click", "click");
        }

        /// <summary>Hands the player a battery and walks it into the trigger of the named object.</summary>
        public static void Deliver(string target)
        {
            Player.GetComponent<PlayerController>().BatteryAdd();
            // The player starts 3 units along z from the target and then steps onto it, so the
            // move is an entry into the trigger rather than a start inside it. Each 0.1-second
            // wait gives the scene frames to register the position.
            Player.transform.position = Obj(target).transform.position + new Vector3(0, 0, 3);
            Do("wait 0.1");
            Player.transform.position = Obj(target).transform.position;
            Do("wait 0.1");
        }
    }
}
