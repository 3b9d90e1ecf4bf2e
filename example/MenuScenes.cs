/*
 * Maps each scene name to the method that composes it and builds the menu scenes and the cut
 * scene. Planets makes the orbiting menu camera, its planets and points, and a hidden story panel,
 * and returns the MenuPlanets so that MainMenu can wire its panels to it. MainMenu then builds a
 * language panel that starts shown, hidden menu, new-game, options and graphics panels, a sound
 * toggle and a skybox picker, with every button registered as a named control. Because a press
 * reaches only active objects, the hidden panels' buttons answer only once those panels are shown.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    /// <summary>The scenes that the scripts name, composed with the objects and fields that the scripts read.</summary>
    public static partial class Scenes
    {
        public static void Compose(string name)
        {
            // An unknown name builds nothing and only prints a message, so the scene is left
            // empty.
            switch (name)
            {
                case "SceneMenu1":
                    MainMenu();
                    break;
                case "SceneMenu":
                    OldMenu();
                    break;
                case "SceneMenu1to2":
                    // The two transition menus pass their scene id together with the story id that
                    // one higher, while the main menu passes 0 for both.
                    Planets(1, 2);
                    break;
                case "SceneMenu1to3":
                    Planets(2, 3);
                    break;
                case "CatScene":
                    CatScene();
                    break;
                case "Demo Scene 1":
                    Level1();
                    break;
                case "island scene":
                    Level2();
                    break;
                case "Example":
                    Level3();
                    break;
                case "Controls":
                    ControlsScene();
                    break;
                default:
                    Console.WriteLine("no such scene: " + name);
                    break;
            }
        }

        /// <summary>The menu camera with the three planets, its points and the story panel.</summary>
        static MenuPlanets Planets(int idScene, int storyId)
        {
            GameObject story = Obj("StoryPanel", active: false);
            Add<UIStartLevel1>(story, ("texts", Label("StoryText", story)), ("textProbel", Label("StoryPrompt", story)), ("id", storyId));
            GameObject camera = Obj("MenuCamera", tag: "MainCamera");
            Add<Camera>(camera);
            // The planets lie 300 ahead and 300 to either side, and the two points lie 100 ahead
            // and 100 to either side.
            return Add<MenuPlanets>(camera, ("idScene", idScene), ("speed", 50f), ("canvasText", story), ("textureCursor", new Texture2D("cursor")),
                ("planet1", Obj("Planet1", position: V(0, 0, 300))), ("planet2", Obj("Planet2", position: V(300, 0, 300))),
                ("planet3", Obj("Planet3", position: V(-300, 0, 300))), ("camPoint", Obj("CamPoint", position: V(0, 50, 150))),
                ("point1", Obj("Point1", position: V(-100, 0, 100))), ("point2", Obj("Point2", position: V(100, 0, 100))));
        }

        static void MainMenu()
        {
            MenuPlanets planets = Planets(0, 0);
            // The story panel is reached through the MenuPlanets that Planets returned, because
            // MenuPanel needs its script.
            UIStartLevel1 story = planets.canvasText.GetComponent<UIStartLevel1>();
            GameObject controller = Obj("UIControllerMenu");
            UIControllerMenu ui = Add<UIControllerMenu>(controller);

            GameObject languagePanel = Obj("LanguagePanel", controller);
            LanguagePanel language = Add<LanguagePanel>(languagePanel, ("textLang", Label("LanguageTitle", languagePanel)), ("controllerUI", ui));
            string[] languages = { "Russian", "English", "French", "German" };
            for (int i = 0; i < languages.Length; i++)
            {
                // The index is copied so that each language button keeps its own value, 0 to 3,
                // and does not see the final loop value.
                int id = i;
                Control(languages[i], languagePanel, _ => language.SelectLanguage(id));
            }

            // This and the other panels start inactive, so only the language buttons can be
            // pressed when the menu opens.
            GameObject menuPanel = Obj("MenuPanel", controller, active: false);
            MenuPanel menu = Add<MenuPanel>(menuPanel, ("plash", story), ("menuPlanets", planets), ("controllerUI", ui));
            Text continueText = MenuButton("Continue", menuPanel, _ => menu.Continiune());
            // Each label is made under its button, so its parent is the Continue button object
            // itself.
            Set(menu, ("continiuneButton", continueText.transform.parent.gameObject), ("continiuneText", continueText),
                ("newGame", MenuButton("NewGame", menuPanel, _ => menu.StartNewGame())), ("options", MenuButton("Options", menuPanel, _ => menu.Options())),
                ("exit", MenuButton("Exit", menuPanel, _ => menu.Exit())));

            // The yes button carries the label that NewGamePanel keeps as buttonNo, which reads "Yes".
            GameObject newGamePanel = Obj("NewGamePanel", controller, active: false);
            NewGamePanel newGame = Add<NewGamePanel>(newGamePanel, ("textMenu", Label("Question", newGamePanel)), ("menuPlanets", planets), ("controllerUI", ui));
            Set(newGame, ("buttonNo", Label("YesText", Control("Yes", newGamePanel, _ => newGame.ButtonSelect(0)))),
                ("buttonYes", Label("NoText", Control("No", newGamePanel, _ => newGame.ButtonSelect(1)))));

            GameObject optionsPanel = Obj("OptionsPanel", controller, active: false);
            OptionsPanel options = Add<OptionsPanel>(optionsPanel, ("controllerUI", ui));
            Set(options, ("graphic", Label("GraphicsText", Control("Graphics", optionsPanel, _ => options.menuGraphics()))),
                ("language", Label("LanguageText", Control("Language", optionsPanel, _ => options.menuLanguage()))),
                ("back", Label("BackText", Control("Back", optionsPanel, _ => options.BackButton()))));

            GameObject graphicsPanel = Obj("GraphicsPanel", controller, active: false);
            GraphicsPanel graphics = Add<GraphicsPanel>(graphicsPanel, ("textMenu", Label("ResolutionTitle", graphicsPanel)), ("controllerUI", ui));
            // The pressed argument is the resolution index, so "press Resolution 2" selects 2, and
            // a missing argument makes int.Parse throw.
            Control("Resolution", graphicsPanel, id => graphics.SelectResolutions(int.Parse(id)));
            Set(graphics, ("resolution1", new[] { Label("Resolution0", graphicsPanel), Label("Resolution1", graphicsPanel), Label("Resolution2", graphicsPanel), Label("Resolution3", graphicsPanel) }),
                ("buttonExit", Label("GraphicsBackText", Control("GraphicsBack", graphicsPanel, _ => graphics.ButtonBack()))));
            Set(ui, ("panelLanguage", languagePanel), ("panelMenu", menuPanel), ("panelNewGame", newGamePanel), ("panelOptions", optionsPanel), ("panelGraphic", graphicsPanel));

            GameObject sound = null;
            // The lambda reads the variable only when pressed, by which time it holds the Sound
            // object that Control returned and AudioCheck has been added below.
            sound = Control("Sound", null, _ => sound.GetComponent<AudioCheck>().ClickButton());
            Picture(sound);
            Add<AudioCheck>(sound, ("button_on", new Sprite("sound_on")), ("button_off", new Sprite("sound_off")));
            Add<AudioController>(Obj("AudioController"));

            GameObject skybox = null;
            skybox = Control("Skybox", null, id =>
            {
                // The argument is written into the Dropdown before ChangeSkybox is called, so
                // "press Skybox 1" sets value 1 first.
                skybox.GetComponent<Dropdown>().value = int.Parse(id);
                skybox.GetComponent<SkyboxChanger>().ChangeSkybox();
            });
            Add<Dropdown>(skybox);
            Add<SkyboxChanger>(skybox, ("Skyboxes", new[] { new Material("SkyboxSpace"), new Material("SkyboxNebula"), new Material("SkyboxPlanet") }));
        }

        /// <summary>A main-menu button whose picture swaps under the pointer; returns its label.</summary>
        static Text MenuButton(string name, GameObject panel, Action<string> action)
        {
            GameObject button = Control(name, panel, action);
            // The picture starts with the button_off sprite, and ButtonMouse is given both sprites
            // to swap between.
            Picture(button, "button_off");
            Add<ButtonMouse>(button, ("imageButtonOn", new Sprite("button_on")), ("imageButtonOff", new Sprite("button_off")));
            return Label(name + "Text", button);
        }

        static void OldMenu()
        {
            // The loading canvas starts inactive and is handed to Menu.
            Menu menu = Add<Menu>(Obj("Menu"), ("canvasLevel1", Obj("LoadingCanvas", active: false)));
            Control("Play", null, _ => menu.LoadGame());
            Control("Level3", null, _ => menu.LoadLevel3());
        }

        static void CatScene()
        {
            GameObject player = Obj("Player", tag: "Player");
            Add<Animator>(player);
            GameObject body = Obj("Body", player);
            GameObject[] cameras = new GameObject[7];
            for (int i = 0; i < cameras.Length; i++)
            {
                // Seven cameras stand 2 apart along x; only camera 1 is active and tagged
                // MainCamera.
                cameras[i] = Obj("Camera" + i, position: V(i * 2, 3, -8), tag: i == 1 ? "MainCamera" : null, active: i == 1);
                Add<Camera>(cameras[i]);
            }
            Add<PlayerCatScene>(player, ("teleportEffect", Obj("TeleportEffect", player, active: false)), ("meshRenderer", Add<SkinnedMeshRenderer>(body)),
                ("gunObject", Obj("Gun")), ("posCube", Obj("GunPoint", player, V(0.3f, 1, 0.2f))), ("toplpa", Obj("Toplpa", player)),
                ("canvas", Obj("CatCanvas", active: false)), ("camera0", cameras[0]), ("camera1", cameras[1]), ("camera2", cameras[2]),
                ("camera3", cameras[3]), ("camera4", cameras[4]), ("camera5", cameras[5]), ("camera6", cameras[6]));

            GameObject cat = Obj("Cat", position: V(3, 0, 3));
            Add<NavMeshAgent>(cat);
            Add<Animator>(cat);
            Add<CatScene>(cat);
            // The follower starts away from the player and is given the player as its target.
            GameObject follower = Obj("CatBeg", position: V(-10, 0, 5));
            Add<NavMeshAgent>(follower);
            Add<Animator>(follower);
            Add<CatSceneBeg>(follower, ("target", player));
        }
    }
}
