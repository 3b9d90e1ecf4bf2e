/*
 * Drives the program from typed text. Start installs a composer that empties Controls and then
 * builds the named scene through Scenes.Compose, and it loads the first scene. Run then feeds each
 * input line to Execute, which turns the line into timed frames, input changes, presses of
 * registered UI controls or a listing of the active objects. Controls is filled while a scene is
 * composed and is read here by the press command, so it only ever holds the controls of the scene
 * loaded last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The host's part of the engine: loads the scenes through Scenes.Compose, runs frames of 0.02 s
    /// and turns typed commands into input and UI events.
    /// </summary>
    public static class Host
    {
        /// <summary>The UI controls of the loaded scene by name: the object that shows it and what it runs.</summary>
        public static readonly Dictionary<string, (GameObject shownBy, Action<string> action)> Controls = new Dictionary<string, (GameObject, Action<string>)>();

        public static void Start(string scene)
        {
            // The composer empties Controls before each scene is built, so a press can never reach
            // a control of a scene that is gone.
            Engine.Composer = name =>
            {
                Controls.Clear();
                Scenes.Compose(name);
            };
            Engine.SceneLoaded = name => Console.WriteLine("scene: " + name);
            Engine.LoadScene(scene);
        }

        public static void Run(TextReader input)
        {
            string line;
            // Stops at the end of input or as soon as a command asks the engine to quit.
            while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
            {
                try
                {
                    Execute(line);
                }
                catch (Exception e)
                {
                    // A failing line is logged and the loop goes on with the next line, so a bad
                    // number or a missing argument never ends the run.
                    Debug.LogException(e);
                }
            }
        }

        public static void Execute(string line)
        {
            // The first word is the command, the second its name and the third its argument; blank
            // lines and lines that start with # do nothing.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                return;
            }
            string name = words.Length > 1 ? words[1] : null;
            string argument = words.Length > 2 ? words[2] : null;
            switch (words[0])
            {
                case "wait":
                    // The seconds are turned into a whole count of frames, so with frames of 0.02
                    // s "wait 0.5" runs 25 frames and "wait 0.01" rounds to 0 or 1; quitting
                    // during the wait stops it early.
                    for (int i = (int)Math.Round(Number(name) / Engine.FrameTime); i > 0 && !Engine.QuitRequested; i--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "key":
                case "click":
                    // The key stays down for exactly one frame; with no key named, the left mouse
                    // button is clicked.
                    name = name ?? "Mouse0";
                    Input.Set(name, true);
                    Engine.Frame();
                    Input.Set(name, false);
                    break;
                case "hold":
                case "release":
                    // Unlike key, hold and release run no frame and only change the state that the
                    // next frame reads.
                    Input.Set(name, words[0] == "hold");
                    break;
                case "axis":
                    Input.SetAxis(name, Number(argument));
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(Number(name), Number(argument), 0);
                    break;
                case "press":
                    // A control is pressed only while its object is active in the hierarchy, so a
                    // hidden panel's buttons answer "no control shown"; the third word, or null,
                    // goes to its action.
                    if (Controls.TryGetValue(name, out var control) && control.shownBy.activeInHierarchy)
                    {
                        control.action(argument);
                    }
                    else
                    {
                        Console.WriteLine("no control shown: " + name);
                    }
                    break;
                case "hover":
                case "unhover":
                    ButtonMouse button = Engine.Objects.Where(o => o.activeInHierarchy && o.name == name).Select(o => o.GetComponent<ButtonMouse>()).FirstOrDefault(b => b != null);
                    if (words[0] == "hover")
                    {
                        button.OnMouse();
                    }
                    else
                    {
                        button.OffMouse();
                    }
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }

        static float Number(string text)
        {
            // The invariant culture makes "0.5" parse the same way on every system.
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Prints the scene name, then one line per active object with its tag and position, its
        /// text, a disabled canvas, and its sprite, colour and fill shown with two decimals, such
        /// as 0.50.
        /// </summary>
        static void Show()
        {
            Console.WriteLine("active scene: " + Engine.SceneName);
            foreach (GameObject item in Engine.Objects.Where(o => o.activeInHierarchy))
            {
                string line = "  " + item.name + " [" + item.tag + "] " + item.transform.position;
                Text text = item.GetComponent<Text>();
                Image image = item.GetComponent<Image>();
                if (text != null)
                {
                    line += " text \"" + text.text + "\"";
                }
                if (item.GetComponent<Canvas>() != null && !item.GetComponent<Canvas>().enabled)
                {
                    line += " canvas off";
                }
                if (image != null)
                {
                    line += " image " + (image.sprite == null ? "-" : image.sprite.name) + " " + image.color + " fill " + image.fillAmount.ToString("F2", CultureInfo.InvariantCulture);
                }
                Console.WriteLine(line);
            }
        }
    }
}
