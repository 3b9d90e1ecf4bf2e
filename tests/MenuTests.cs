/*
 * Exercises the menu scenes, the flights between levels and the cutscene: language choice and
 * relabelling, the new-game and continue paths with and without a save, graphics modes, sound,
 * exit, pointer effects and scene timing. Each test begins with Play.Load, which clears the stored
 * preferences, so FirstLaunch, Language and Save come only from its pairs. Calling
 * Example.Host.Start alone restarts a scene and keeps the preferences already stored.
 */
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class MenuTests
    {
        /// <summary>
        /// With no FirstLaunch preference the language panel comes first, in English. Pressing
        /// French stores Language 2 and relabels the menu at once. Restarting the scene without
        /// Load keeps that preference, so the second start opens the menu panel directly.
        /// </summary>
        [Fact]
        public void FirstLaunchAsksForTheLanguageInEnglishThenGoesStraightToTheMenu()
        {
            Load("SceneMenu1");
            Do("wait 0.1");
            Assert.Equal("Select language", Text("LanguageTitle"));
            Assert.False(Shown("MenuPanel"));
            Do("press French", "wait 0.1");
            Assert.Equal(2, PlayerPrefs.GetInt("Language", 1));
            Assert.Equal("Nouveau jeu", Text("NewGameText"));
            Example.Host.Start("SceneMenu1");
            Do("wait 0.1");
            Assert.True(Shown("MenuPanel"));
            Assert.False(Shown("LanguagePanel"));
        }

        /// <summary>
        /// Starting at Language 3 gives German labels on the new-game question and on the options
        /// and graphics panels. Choosing Russian relabels the buttons already on screen, and the
        /// story text after Continue follows the new choice too.
        /// </summary>
        [Fact]
        public void PanelsFollowTheChosenLanguageAndRelabelWhenItChanges()
        {
            Load("SceneMenu1", ("FirstLaunch", 1), ("Language", 3), ("Save", 1));
            Do("wait 0.1", "press NewGame", "wait 0.1");
            Assert.Equal("Vergiss alle Fortschritte und starte ein neues Spiel?", Text("Question"));
            Assert.Equal("Ja", Text("YesText"));
            Do("press No", "press Options", "wait 0.1");
            Assert.Equal("Grafik", Text("GraphicsText"));
            Do("press Graphics", "wait 0.1");
            Assert.Equal("Bildschirmauflösung", Text("ResolutionTitle"));
            Do("press GraphicsBack", "press Language", "wait 0.1");
            Assert.Equal("Werden die Sprache wählen", Text("LanguageTitle"));
            Do("press Russian", "wait 0.1");
            Assert.Equal("Продолжить", Text("ContinueText"));
            Do("press Continue", "wait 9.5");
            Assert.StartsWith("Для связи с альянсом", Text("StoryText"));
        }

        /// <summary>
        /// Without a save, New Game skips the confirmation and hides the menu. The story panel
        /// appears by about 6.8 seconds, and CatScene loads about 1.2 seconds later.
        /// </summary>
        [Fact]
        public void NewGameWithoutSaveFliesToPlanetOneAndLoadsTheCutscene()
        {
            Load("SceneMenu1", ("FirstLaunch", 1));
            Do("wait 0.1", "press NewGame", "wait 0.1");
            Assert.False(Shown("MenuPanel"));
            Do("wait 6.7");
            Assert.True(Shown("StoryPanel"));
            Assert.StartsWith("March 17, 3028", Text("StoryText"));
            Do("wait 1.2");
            Assert.Equal("CatScene", Engine.SceneName);
        }

        /// <summary>
        /// With Save 2 the confirmation panel opens first. No returns to the menu, and Yes resets
        /// Save to 0 before CatScene loads.
        /// </summary>
        [Fact]
        public void NewGameWithSaveAsksFirstNoGoesBackAndYesClearsTheSave()
        {
            Load("SceneMenu1", ("FirstLaunch", 1), ("Save", 2));
            Do("wait 0.1", "press NewGame", "wait 0.1");
            Assert.True(Shown("NewGamePanel"));
            Do("press No", "wait 0.1");
            Assert.True(Shown("MenuPanel"));
            Do("press NewGame", "press Yes", "wait 8");
            Assert.Equal(0, PlayerPrefs.GetInt("Save", 0));
            Assert.Equal("CatScene", Engine.SceneName);
        }

        /// <summary>
        /// Continue is absent when there is no save. With Save 2 the flight ends on the level-three
        /// story text and then the Example scene.
        /// </summary>
        [Fact]
        public void ContinueIsHiddenWithoutSaveAndFliesToTheSavedLevel()
        {
            Load("SceneMenu1", ("FirstLaunch", 1));
            Do("wait 0.1");
            Assert.False(Shown("Continue"));
            Load("SceneMenu1", ("FirstLaunch", 1), ("Save", 2));
            Do("wait 0.1", "press Continue", "wait 9.6");
            Assert.StartsWith("Having contacted with Alliance", Text("StoryText"));
            Do("wait 1");
            Assert.Equal("Example", Engine.SceneName);
        }

        /// <summary>
        /// The graphics panel shows the last four modes, from 1280x720 in slot 0 to 1920x1080 in
        /// slot 3. Choosing slot 1 applies a width of 1366 and stores height 768. A restart then
        /// reapplies the stored mode over the 800x600 set in between.
        /// </summary>
        [Fact]
        public void GraphicsListsTheLastFourModesAndTheChoiceIsStoredAndAppliedAlsoWithFewerModes()
        {
            Load("SceneMenu1", ("FirstLaunch", 1));
            Do("wait 0.1", "press Options", "press Graphics", "wait 0.1");
            Assert.Equal("1280x720", Text("Resolution0"));
            Assert.Equal("1920x1080", Text("Resolution3"));
            Do("press Resolution 1");
            Assert.Equal(1366, Screen.width);
            Assert.Equal(768, PlayerPrefs.GetInt("height", 0));
            Screen.SetResolution(800, 600, true);
            Example.Host.Start("SceneMenu1");
            Do("wait 0.1");
            Assert.Equal(1366, Screen.width);
            Resolution[] modes = Screen.resolutions;
            try
            {
                // With only two modes available the four slots still fill, slot 3 showing
                // 1024x768. Selecting slot 0 and then slot 2 leaves the width at 800.
                Screen.resolutions = new[] { modes[0], modes[1] };
                Do("press Options", "press Graphics", "wait 0.1");
                Assert.Equal("1024x768", Text("Resolution3"));
                Do("press Resolution 0", "press Resolution 2");
                Assert.Equal(800, Screen.width);
            }
            finally
            {
                // Restores the full mode list, because Screen.resolutions is shared and Load does
                // not reset it, so later tests see all modes again.
                Screen.resolutions = modes;
            }
        }

        /// <summary>
        /// Pressing Sound shows sound_off and stores audio 0. Forcing the volume back to 1 lasts
        /// only until the next frame, when the controller sets it to 0 again. A second press brings
        /// the volume back to 1.
        /// </summary>
        [Fact]
        public void SoundButtonTogglesVolumeAndTheControllerKeepsItEveryFrame()
        {
            Load("SceneMenu1", ("FirstLaunch", 1));
            Do("wait 0.1", "press Sound", "wait 0.1");
            Assert.Equal("sound_off", Get<UnityEngine.UI.Image>("Sound").sprite.name);
            Assert.Equal(0, PlayerPrefs.GetInt("audio", 1));
            AudioListener.volume = 1;
            Do("wait 0.02");
            Assert.Equal(0f, AudioListener.volume);
            Do("press Sound", "wait 0.02");
            Assert.Equal(1f, AudioListener.volume);
        }

        /// <summary>
        /// Exit only raises Engine.QuitRequested, which Load clears again for the next test.
        /// </summary>
        [Fact]
        public void ExitEndsTheProgram()
        {
            Load("SceneMenu1", ("FirstLaunch", 1));
            Do("wait 0.1", "press Exit");
            Assert.True(Engine.QuitRequested);
        }

        /// <summary>
        /// Hovering swaps the Options sprite to button_on and leaving restores button_off. Skybox
        /// option 2 sets the SkyboxPlanet material, and a mouse move of 300 along x turns the menu
        /// camera until it faces positive x.
        /// </summary>
        [Fact]
        public void PointerSwapsButtonSpritesDropdownSetsSkyboxAndMouseTurnsTheCamera()
        {
            Load("SceneMenu1", ("FirstLaunch", 1));
            Do("wait 0.1", "hover Options");
            Assert.Equal("button_on", Get<UnityEngine.UI.Image>("Options").sprite.name);
            Do("unhover Options", "press Skybox 2");
            Assert.Equal("button_off", Get<UnityEngine.UI.Image>("Options").sprite.name);
            Assert.Equal("SkyboxPlanet", RenderSettings.skybox.name);
            Do("mouse 300 0", "wait 0.02");
            Assert.True(Obj("MenuCamera").transform.forward.x > 0);
        }

        /// <summary>
        /// The old SceneMenu shows its loading canvas and is still loaded 4.9 seconds after Play,
        /// then reaches CatScene by 5.1. Its Level3 button loads Example within one short wait.
        /// </summary>
        [Fact]
        public void OldMenuPlayShowsLoadingThenCutsceneAndLevel3LoadsExample()
        {
            Load("SceneMenu");
            Do("press Play", "wait 4.9");
            Assert.True(Shown("LoadingCanvas"));
            Assert.Equal("SceneMenu", Engine.SceneName);
            Do("wait 0.2");
            Assert.Equal("CatScene", Engine.SceneName);
            Load("SceneMenu");
            Do("press Level3", "wait 0.02");
            Assert.Equal("Example", Engine.SceneName);
        }

        /// <summary>
        /// SceneMenu1to2 brings the menu camera onto CamPoint by 3.18 seconds, shows the story text
        /// in English and then loads the island scene. SceneMenu1to3 reaches Example within 16
        /// seconds.
        /// </summary>
        [Fact]
        public void FlightsBetweenLevelsPassCamPointAndLoadTheNextLevel()
        {
            Load("SceneMenu1to2", ("Language", 1));
            Do("wait 3.18");
            Assert.Equal(Obj("CamPoint").transform.position, Obj("MenuCamera").transform.position);
            Do("wait 8");
            Assert.StartsWith("Nick moves to a planet", Text("StoryText"));
            Do("wait 2");
            Assert.Equal("island scene", Engine.SceneName);
            Load("SceneMenu1to3");
            Do("wait 16");
            Assert.Equal("Example", Engine.SceneName);
        }

        /// <summary>
        /// The cutscene shows the gun and the teleport effect 1.6 seconds in, and switches from
        /// Camera1 to Camera2 by 9.1. Cat stays at (3, 0, 3) and CatBeg at the origin. CatCanvas
        /// appears at about 27.6 seconds, and Demo Scene 1 loads by 32.2.
        /// </summary>
        [Fact]
        public void CutsceneRunsItsTimelineWhileTheCatsStandAndFollow()
        {
            Load("CatScene");
            Do("wait 0.1");
            Assert.False(Shown("Gun"));
            Do("wait 1.5");
            Assert.True(Shown("TeleportEffect"));
            Assert.True(Shown("Gun"));
            Do("wait 7.5");
            Assert.True(Shown("Camera2"));
            Assert.False(Shown("Camera1"));
            Assert.Equal(new Vector3(3, 0, 3), Obj("Cat").transform.position);
            Assert.Equal(Vector3.zero, Obj("CatBeg").transform.position);
            Do("wait 18.5");
            Assert.True(Shown("CatCanvas"));
            Do("wait 4.6");
            Assert.Equal("Demo Scene 1", Engine.SceneName);
        }
    }
}
