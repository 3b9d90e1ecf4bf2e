/*
 * Drives levels two and three (the "island scene" and "Example" scenes) through Play's shared
 * helpers. The tests check previews, battery deliveries, the boss fight, the briefing and the
 * closing countdown. Every test starts through StartLevel, and its Load clears the stored
 * preferences, so no test depends on an earlier one.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class Level23Tests
    {
        /// <summary>
        /// Loads the scene with Language 2, whose French texts the assertions expect, then sends
        /// the given number of clicks; 0 leaves the opening preview or briefing on screen. Setting
        /// enemiCount to 1000 right after loading, before any click, keeps the spawn cap full as in
        /// Play.StartLevel1, so no enemies join the test.
        /// </summary>
        static void StartLevel(string scene, int clicks)
        {
            Load(scene, ("Language", 2));
            Level.enemiCount = 1000;
            for (int i = 0; i < clicks; i++)
            {
                Do("click");
            }
        }

        /// <summary>
        /// Entering level two stores Save 1 even before the first click. That click swaps the
        /// preview camera and canvas for the player camera and HUD.
        /// </summary>
        [Fact]
        public void Level2OpensOnThePreviewAndTheFirstClickStartsIt()
        {
            StartLevel("island scene", 0);
            Do("wait 0.1");
            Assert.True(Shown("PreviewCamera"));
            Assert.False(Shown("HUD"));
            Assert.StartsWith("Les totems sont", Text("PreviewHint"));
            Assert.Equal(1, PlayerPrefs.GetInt("Save", 0));
            Do("click");
            Assert.True(Shown("PlayerCamera"));
            Assert.True(Shown("HUD"));
            Assert.False(Shown("PreviewCanvas"));
        }

        /// <summary>
        /// A single battery leaves the lamp unlit and the second turns it green, with Volna at 4
        /// and one totem counted. After all six totems the preview returns. The scene is still the
        /// island at 7 seconds and has moved to SceneMenu1to3 by 8.
        /// </summary>
        [Fact]
        public void TwoBatteriesLightATotemAndTheSixthEndsTheLevel()
        {
            StartLevel("island scene", 1);
            Deliver("Totem1");
            Assert.NotEqual(Color.green, Get<Light>("TotemLamp").color);
            Deliver("Totem1");
            Assert.Equal(Color.green, Get<Light>("TotemLamp").color);
            Assert.Equal("Green", Get<MeshRenderer>("TotemLamp").material.name);
            Assert.Equal(4, Level.Volna);
            Assert.Equal(1, Level.GetTotem());
            for (int totem = 2; totem <= 6; totem++)
            {
                Deliver("Totem" + totem);
                Deliver("Totem" + totem);
            }
            Assert.True(Shown("PreviewCamera"));
            Assert.False(Shown("HUD"));
            Do("wait 3");
            Assert.Equal(6.51f, Get<ParticleSystem>("Glow0").main.startSize);
            Do("wait 4");
            Assert.Equal("island scene", Engine.SceneName);
            Do("wait 1");
            Assert.Equal("SceneMenu1to3", Engine.SceneName);
        }

        /// <summary>
        /// AccumAdded, enemyCountLevel and enemyAccumCount are preset so the coming spawn rounds
        /// bring the boss, and zeroing enemiCount lets the spawner run. The bullet with
        /// setWeapoint(2) takes one point off the 100 shown. With lives forced to 0.5, the
        /// setWeapoint(0) bullet ends the fight and hides the bar.
        /// </summary>
        [Fact]
        public void BossComesOnceAfterElevenBatteriesWithItsHealthBar()
        {
            StartLevel("island scene", 1);
            Example.Build.Set(Level, ("AccumAdded", 10), ("enemyCountLevel", 50));
            Level.enemyAccumCount = 9;
            Level.enemiCount = 0;
            Do("wait 0.1");
            Assert.Equal(new[] { Obj("Pickupautomat"), Obj("PickupBattery") }, Level.dictionaryEnemy.Values.Select(e => e.profit));
            Level.enemiCount = 0;
            Do("wait 5");
            Assert.Equal(1, Count("Golem_boss(Clone)"));
            GameObject boss = Obj("Golem_boss(Clone)");
            Assert.True(Shown("BossBar"));
            Assert.Equal(100, Get<UIControl>("SceneControl").healphBoss.Value);
            // Spawning 0.6 above the boss's position puts the bullet where it meets the boss
            // during the next short wait.
            Spawn("Bullet", boss.transform.position + new Vector3(0, 0.6f, 0)).GetComponent<Bullet>().setWeapoint(2);
            Do("wait 0.1");
            Assert.Equal(99, Get<UIControl>("SceneControl").healphBoss.Value);
            Example.Build.Set(boss.GetComponent<Golem_boss>(), ("lives", 0.5f));
            Spawn("Bullet", boss.transform.position + new Vector3(0, 0.6f, 0)).GetComponent<Bullet>().setWeapoint(0);
            Do("wait 0.1");
            Assert.False(Shown("BossBar"));
            Do("wait 2");
            // Counts over all objects, inactive ones included, to check that two more seconds
            // after the defeat bring no second boss.
            Assert.Equal(1, Engine.Objects.Count(o => o.name == "Golem_boss(Clone)"));
        }

        /// <summary>
        /// Entering level three stores Save 2. The first click switches to HintCamera2 and two more
        /// end the briefing. Resetting enemiCount to 0 afterwards shows that spawning is live,
        /// because the count rises within 0.1 seconds.
        /// </summary>
        [Fact]
        public void Level3BriefingCyclesCamerasThenStartsThePlayer()
        {
            StartLevel("Example", 0);
            Do("wait 0.1");
            Assert.Equal(2, PlayerPrefs.GetInt("Save", 0));
            Assert.Equal("Placez les batteries et survivez jusqu'à l'arrivée de l'alliance.", Text("BriefingText"));
            Do("click");
            Assert.True(Shown("HintCamera2"));
            Do("click", "click");
            Assert.False(Shown("Briefing"));
            Assert.True(Shown("Player"));
            Assert.True(Shown("PlayerCamera"));
            Level.enemiCount = 0;
            Do("wait 0.1");
            Assert.True(Level.enemiCount > 0);
        }

        /// <summary>
        /// Language is switched to 1 only after the scene has started, yet the countdown is
        /// expected in English, so it picks its language later. Three batteries for each of the
        /// three bombs open the report. About two minutes later the player is moved to a fixed
        /// point and the Titri credits replace the HUD, and the menu loads 15 seconds after that.
        /// </summary>
        [Fact]
        public void ThreeFullBombsStartTheCountdownThatEndsInTheCredits()
        {
            StartLevel("Example", 3);
            PlayerPrefs.SetInt("Language", 1);
            for (int bomb = 1; bomb <= 3; bomb++)
            {
                Assert.False(Shown("ReportCanvas"));
                Deliver("Bomb" + bomb);
                Deliver("Bomb" + bomb);
                Deliver("Bomb" + bomb);
            }
            Assert.True(Shown("BombBattery2"));
            Assert.True(Shown("ReportCanvas"));
            Do("wait 1.05");
            Assert.Equal("The alliance will arrive via: 1:59", Text("Countdown"));
            Do("wait 121");
            Assert.False(Shown("Titri"));
            Do("wait 1");
            Assert.Equal(new Vector3(6.8f, 0.002f, 37.6f), Player.transform.position);
            Assert.True(Shown("Titri"));
            Assert.False(Shown("HUD"));
            Do("wait 15");
            Assert.Equal("SceneMenu", Engine.SceneName);
        }
    }
}
