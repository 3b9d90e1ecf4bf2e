/*
 * Plays the first level, and in one theory the island scene, through the Play helpers, checking
 * behaviour in numbers: hints, movement and animation states, shooting and weapon slots,
 * abilities, enemies from spawn to removal, damage, pickups, waves, the generator and its repair,
 * and the pause and game-over menus. Many tests set static game state such as
 * PlayerController.Armor, Healfh or Level.enemiCount directly, so the next step starts from a
 * known value.
 */
using System;
using System.Linq;
using ProgressBar;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class Level1Tests
    {
        [Fact]
        public void EachClickShowsTheNextHintAndTheThirdStartsTheGame()
        {
            Load("Demo Scene 1");
            Do("wait 0.1");
            // Before any click the player is hidden and the first hint camera is on; the third
            // click hands over from the Hints canvas to the HUD and brings enemies in.
            Assert.False(Shown("Player"));
            Assert.True(Shown("HintCamera1"));
            Do("click");
            Assert.StartsWith("It is necessary to deliver 3 batteries", Text("HintText"));
            Assert.True(Shown("HintCamera2"));
            Do("click", "click", "wait 0.1");
            Assert.True(Shown("Player"));
            Assert.True(Get<Canvas>("HUD").enabled);
            Assert.False(Get<Canvas>("Hints").enabled);
            Assert.True(Level.enemiCount > 0);
        }

        [Fact]
        public void AxesMoveThePlayerNegatedOnTheFloorThePivotFollowsAndAnyTiltSteersTheShootingRun()
        {
            StartLevel1();
            Do("axis Horizontal 1", "axis Vertical -0.5", "wait 1", "axis Horizontal 0", "axis Vertical 0", "wait 0.02");
            Vector3 position = Player.transform.position;
            Assert.Equal(129f, position.x, 1);
            Assert.Equal(125.5f, position.z, 1);
            // Whatever the tilt, the player stays at floor height -2.48513, and the camera pivot
            // ends exactly on the player.
            Assert.Equal(-2.48513f, position.y, 4);
            Assert.Equal(position, Obj("CameraPivot").transform.position);
            Do("axis Vertical 0.5", "wait 1", "hold Jump", "wait 0.2");
            // With Jump held, the Animator's State is 1 under Vertical 0.5 and 6 under Horizontal
            // -0.5.
            Assert.Equal(1f, Player.GetComponent<Animator>().GetFloat("State"));
            Do("axis Vertical 0", "axis Horizontal -0.5", "wait 0.2");
            Assert.Equal(6f, Player.GetComponent<Animator>().GetFloat("State"));
        }

        [Fact]
        public void HoldingJumpFiresFourPelletsPerShotAndTurnsToTheNearestEnemy()
        {
            StartLevel1();
            GameObject enemy = Spawn("Ghost", Player.transform.position + new Vector3(-6, 0, 0));
            Level.dictionaryEnemy.Add(enemy, enemy.GetComponent<Enemy>());
            Do("hold Jump", "wait 0.1");
            Assert.Equal(4, Count("Bullet(Clone)"));
            // One shot gives four pellets, each with a different yaw once rounded to whole
            // degrees.
            Assert.Equal(4, Engine.Objects.Where(o => o.name == "Bullet(Clone)").Select(o => Mathf.Round(o.transform.rotation.eulerAngles.y)).Distinct().Count());
            Assert.True(Get<AudioSource>("Shotgun").isPlaying);
            Do("wait 1");
            // A dot above 0.9 with Vector3.left means the player faces within about 25 degrees of
            // the ghost placed 6 units toward -x.
            Assert.True(Vector3.Dot(Player.transform.forward, Vector3.left) > 0.9f);
            GameObject bullet = Engine.Objects.First(o => o.name == "Bullet(Clone)");
            Assert.True(bullet.transform.position.x < Player.transform.position.x - 2);
            Do("release Jump", "wait 0.5");
            int fired = Count("Bullet(Clone)");
            Do("wait 0.5");
            // After Jump is released, the pellet count is expected to stay the same over the next
            // half second.
            Assert.Equal(fired, Count("Bullet(Clone)"));
        }

        [Fact]
        public void WeaponSlotsUnlockByPickupAndSwitchByKeyOrButton()
        {
            StartLevel1();
            Do("key Alpha2", "press Slot2");
            // Before the automat is picked up, neither the Alpha2 key nor the Slot2 button moves
            // off the shotgun.
            Assert.True(Shown("Shotgun"));
            Spawn("Pickupautomat", Player.transform.position);
            Do("wait 0.04");
            Assert.True(Shown("Automat"));
            // Picking up the automat selects it at once and gives its slot image full red;
            // switching away dims it to 0.5.
            Assert.Equal(1f, Get<UnityEngine.UI.Image>("image2_1").color.r);
            Do("key Alpha1");
            Assert.True(Shown("Shotgun"));
            Assert.Equal(0.5f, Get<UnityEngine.UI.Image>("image2_1").color.r, 1);
            Do("press Slot1", "wait 0.02");
            Assert.True(Shown("Automat"));
            // The Slot1 button then brings the automat back, and it becomes the gun that fires.
            Assert.Equal(Obj("Automat"), Player.GetComponent<PlayerController>().gunObject);
            Do("hold Jump", "wait 0.1");
            Assert.NotEqual(0, Count("Bullet(Clone)"));
        }

        [Fact]
        public void TeleportJumpsAndWaitsForItsBarWhileBlastKillsAndFinderSeeksTheBattery()
        {
            StartLevel1(enemies: true);
            Do("key Alpha4", "wait 1");
            // The teleport puts the player on a fixed point at floor height and shows its bar; the
            // Slot4 press 1.2 s later leaves the position unchanged.
            Assert.Equal(new Vector3(140.8195f, -2.48513f, 134.9413f), Player.transform.position);
            Assert.True(Shown("TeleportBar"));
            Do("press Slot4", "wait 1.2");
            Assert.Equal(new Vector3(140.8195f, -2.48513f, 134.9413f), Player.transform.position);
            Do("wait 2");
            Enemy[] before = Level.dictionaryEnemy.Values.Where(e => e.live).ToArray();
            Assert.NotEmpty(before);
            Do("key Alpha5", "wait 1.1");
            Assert.True(Shown("BlastBar"));
            // The blast started with Alpha5 kills every enemy that was alive before it.
            Assert.All(before, e => Assert.False(e.live));
            Spawn("PickupBattery", Player.transform.position + new Vector3(10, 0, 0));
            Do("key Alpha6", "wait 0.02");
            GameObject battery = GameObject.FindGameObjectWithTag("Battery");
            float distance = Vector3.Distance(Obj("Finder(Clone)").transform.position, battery.transform.position);
            Do("wait 1");
            // The Finder moves 3.5 units nearer the Battery-tagged pickup per second, checked to
            // one decimal.
            Assert.Equal(distance - 3.5f, Vector3.Distance(Obj("Finder(Clone)").transform.position, battery.transform.position), 1);
        }

        [Theory]
        [InlineData("Demo Scene 1", "Ghost Bat Baba Cactus Scelet Palec BatMagic")]
        [InlineData("island scene", "Juk Glazz Golem DeadKing Krokodil CactusKamic")]
        public void EveryEnemyTypeChasesStrikesDiesOnceDropsAndIsRemoved(string scene, string types)
        {
            Load(scene);
            // enemiCount starts at 1000, so each death can be traced as one step down.
            Level.enemiCount = 1000;
            Do("click", "click", "click");
            // The player already carries a battery, so, as the pickup test shows, dropped
            // batteries stay on the ground and can be counted.
            Player.GetComponent<PlayerController>().BatteryAdd();
            GameObject[] enemies = types.Split(' ').Select(t => Spawn(t, Player.transform.position + new Vector3(4, 0, 0))).ToArray();
            for (int i = 0; i < enemies.Length; i++)
            {
                GameObject enemy = enemies[i];
                enemy.GetComponent<Enemy>().profit = Obj("PickupBattery");
                // Armor is reset for each enemy, so the strike check sees only that enemy's hits.
                PlayerController.Armor = 100;
                enemy.SetActive(true);
                // Only the enemy under test and those already dead stay active, so live enemies
                // don't interfere.
                Array.ForEach(enemies, e => e.SetActive(e == enemy || !e.GetComponent<Enemy>().live));
                Do("wait 7");
                if (enemy.name != "CactusKamic(Clone)")
                {
                    Assert.True(PlayerController.Armor < 100, enemy.name + " did not strike");
                    // After 7 s the enemy has struck and chased but is still counted; CactusKamic
                    // skips these checks and gets no bullets, so it must already be dead by then.
                    Assert.Equal(1000 - i, Level.enemiCount);
                    Assert.True(Vector3.Distance(enemy.transform.position, Player.transform.position) < 3.1f, enemy.name + " did not chase");
                    // Two weapon-2 bullets, 0.6 above the enemy and a frame apart, must kill it;
                    // the count then drops by exactly one and one more battery lies on the ground.
                    GameObject bullet = Spawn("Bullet", enemy.transform.position + new Vector3(0, 0.6f, 0));
                    bullet.GetComponent<Bullet>().setWeapoint(2);
                    Do("wait 0.04");
                    Spawn("Bullet", enemy.transform.position + new Vector3(0, 0.6f, 0)).GetComponent<Bullet>().setWeapoint(2);
                    Do("wait 0.04");
                }
                Assert.True(enemy == null || !enemy.GetComponent<Enemy>().live);
                Assert.Equal(999 - i, Level.enemiCount);
                Assert.Equal(i + 1, Count("PickupBattery(Clone)"));
            }
            Do("wait 80");
            Assert.All(enemies, e => Assert.True(e == null));
        }

        [Fact]
        public void HitsTakeArmourFirstThenHealthAndNoneDuringTeleport()
        {
            StartLevel1();
            PlayerController player = Player.GetComponent<PlayerController>();
            PlayerController.Armor = 1;
            player.SetDamage();
            // One hit takes 2 from armour even when only 1 is left, so armour goes to -1 and
            // health stays 100; the next hit takes 2 from health.
            Assert.Equal(-1, PlayerController.Armor);
            Assert.Equal(100, PlayerController.Healfh);
            player.SetDamage();
            Assert.Equal(98, PlayerController.Healfh);
            // During the teleport, a hit changes nothing.
            Do("key Alpha4");
            player.SetDamage();
            Assert.Equal(98, PlayerController.Healfh);
        }

        [Fact]
        public void AGhostTakesFourShotgunPelletsButOneRailgunShot()
        {
            StartLevel1();
            GameObject ghost = Spawn("Ghost", new Vector3(0, -2.48f, 0));
            for (int pellet = 1; pellet <= 4; pellet++)
            {
                Assert.True(ghost.GetComponent<Enemy>().live);
                // Each pellet starts 0.6 above the ghost's -2.48, at -1.88; weapon 0 needs four
                // such hits, weapon 2 only one.
                Spawn("Bullet", new Vector3(0, -1.88f, 0)).GetComponent<Bullet>().setWeapoint(0);
                Do("wait 0.04");
            }
            Assert.False(ghost.GetComponent<Enemy>().live);
            GameObject second = Spawn("Ghost", new Vector3(10, -2.48f, 0));
            Spawn("Bullet", new Vector3(10, -1.88f, 0)).GetComponent<Bullet>().setWeapoint(2);
            Do("wait 0.04");
            Assert.False(second.GetComponent<Enemy>().live);
        }

        [Fact]
        public void PickupsCarryOneBatteryAndCapHealthArmourAddRepairKits()
        {
            StartLevel1();
            Vector3 here = Player.transform.position;
            Spawn("PickupBattery", here);
            Do("wait 0.04");
            Spawn("PickupBattery", here);
            Do("wait 0.04");
            Assert.True(Shown("CarriedBattery"));
            // The second battery stays on the ground because one is already carried.
            Assert.Equal(1, Count("PickupBattery(Clone)"));
            PlayerController.Healfh = 50;
            PlayerController.Armor = 90;
            Spawn("Pickupaptechka", here);
            Spawn("PickupArmAccum", here);
            Spawn("PickupKeyGenerator", here);
            Do("wait 0.04");
            // The kit adds 20 health, from 50 to 70, and armour from 90 is capped at 100.
            Assert.Equal(70, PlayerController.Healfh);
            Assert.Equal(100, PlayerController.Armor);
            Assert.Equal("10", Text("RepairCount"));
        }

        [Fact]
        public void WavesSpawnAwayFromThePlayerUpToTheCapAndStopOnRequest()
        {
            StartLevel1(enemies: true);
            Do("wait 0.02");
            Vector3 spawned = Level.dictionaryEnemy.Keys.Single().transform.position;
            Assert.Contains(spawned, Level.respauns);
            Assert.True(Vector3.Distance(spawned, Player.transform.position) >= 5);
            Do("wait 0.5");
            // Half a second later the wave has reached its cap of 10, and the tenth enemy carries
            // the battery as its drop.
            Assert.Equal(10, Level.enemiCount);
            Assert.Equal(Obj("PickupBattery"), Level.dictionaryEnemy.Values.ElementAt(9).profit);
            Level.StopVolna();
            Do("wait 5");
            Assert.True(Level.dictionaryEnemy.Values.All(e => !e.live));
            // StopVolna kills every enemy within 5 s but keeps all 10 entries; StartVolna then
            // sets wave 1 and spawns more.
            Assert.Equal(10, Level.dictionaryEnemy.Count);
            Level.StartVolna();
            Do("wait 0.1");
            Assert.Equal(1, Level.Volna);
            Assert.True(Level.dictionaryEnemy.Count > 10);
        }

        [Fact]
        public void GeneratorRunsThirtySecondsOnThreeBatteriesAndRepairCompletesTheLevel()
        {
            StartLevel1();
            Level.SetRemontCount(30);
            Deliver("Generator");
            Deliver("Generator");
            // Two batteries leave waves running; the third fills the bar to 96 and stops them, and
            // a fourth is refused, so the player keeps it.
            Assert.True(global::Scene.VolnaEnabled);
            Deliver("Generator");
            Assert.Equal(96, Get<ProgressRadialBehaviour>("GeneratorBar").Value);
            Deliver("Generator");
            Assert.True(Player.GetComponent<PlayerController>().BatteryExist());
            Assert.False(global::Scene.VolnaEnabled);
            Assert.Equal(Color.white, Get<Light>("Lamp0").color);
            Assert.True(Get<Animation>("Generator").IsPlaying("PoleCreate"));
            Assert.True(Shown("Repair"));
            Do("hold E", "wait 2.5", "release E", "wait 0.5");
            int left = Level.GetRemontGeneratorCount();
            // Holding E for 2.5 s takes the count from 30 to between 17 and 20, about 4 to 5 per
            // second, and the 1 s Repair press later removes about the same.
            Assert.InRange(left, 17, 20);
            Assert.Equal(1, Get<Generator>("Generator").generatorRemontProgress.Value);
            Do("wait 1");
            // With E released, the count holds still.
            Assert.Equal(left, Level.GetRemontGeneratorCount());
            Do("press Repair down", "wait 1", "press Repair up", "wait 0.5");
            Assert.InRange(Level.GetRemontGeneratorCount(), left - 5, left - 4);
            // The 27 s bring the time since the third battery to at least 32.5 s, past the
            // generator's thirty seconds, so waves resume at wave 1 and GeneratorBattery0 is
            // hidden.
            Do("wait 27");
            Assert.True(global::Scene.VolnaEnabled);
            Assert.Equal(1, Level.Volna);
            Assert.False(Shown("GeneratorBattery0"));
            Deliver("Generator");
            Deliver("Generator");
            Deliver("Generator");
            Assert.Equal(96, Get<ProgressRadialBehaviour>("GeneratorBar").Value);
            // Repair progress at 100 with a full generator ends the level in SceneMenu1to2; 12 s
            // and a click there lead to the island scene.
            Get<Generator>("Generator").generatorRemontProgress.Value = 100;
            Do("wait 0.04");
            Assert.Equal("SceneMenu1to2", Engine.SceneName);
            Do("wait 12", "click", "wait 1");
            Assert.Equal("island scene", Engine.SceneName);
            Assert.Contains(Level.dictionaryEnemy.Values, e => e.live);
        }

        [Fact]
        public void EscapePausesAndResumesButNotAfterGameOverAndRestartReloads()
        {
            StartLevel1();
            Deliver("Generator");
            Deliver("Generator");
            Deliver("Generator");
            Do("key Alpha5", "wait 0.5");
            // Language 2 is set before the pause menu opens, and the menu texts then read in
            // French.
            PlayerPrefs.SetInt("Language", 2);
            Do("key Escape");
            Assert.Equal(0f, Time.timeScale);
            // Escape stops time and sets the cursor texture named pointer; pressing Escape again
            // restores timeScale 1.
            Assert.Equal("pointer", Cursor.texture.name);
            Do("wait 0.1");
            Assert.Equal("Continuer", Text("ContinueText"));
            Do("key Escape");
            Assert.Equal(1f, Time.timeScale);
            Do("key Escape", "press Continue");
            Assert.True(Shown("HUD"));
            PlayerController.Healfh = 0;
            Do("wait 0.1", "key Escape");
            Assert.True(Shown("GameOver"));
            // With health 0, Escape shows the game-over panel without Continue.
            Assert.False(Shown("Continue"));
            Assert.Equal("Le jeu est terminé", Text("GameOverText"));
            Do("press Restart", "wait 0.04");
            // Restart reloads the level: time runs again, hints return, and after three clicks
            // enemies are live and the pivot is back on the player.
            Assert.Equal(1f, Time.timeScale);
            Assert.True(Shown("Hints"));
            Do("click", "click", "click", "wait 1");
            Assert.Contains(Level.dictionaryEnemy.Values, e => e.live);
            Assert.Equal(Player.transform.position, Obj("CameraPivot").transform.position);
            Do("key Escape", "press Exit");
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void HudBarsFollowHealthArmourAndAbilities()
        {
            StartLevel1();
            Do("wait 1");
            PlayerController.Armor = 40;
            Player.GetComponent<PlayerController>().SetDamage();
            Do("wait 1");
            // One hit takes armour from 40 to 38, which the bar shows as 0.38, while health stays
            // full.
            Assert.Equal(0.38f, Get<UnityEngine.UI.Image>("ArmorBar").fillAmount, 2);
            Assert.Equal(1f, Get<UnityEngine.UI.Image>("HealthBar").fillAmount, 2);
            Do("key Alpha5", "wait 0.2");
            Assert.True(Shown("BlastBar"));
            // Right after the blast, GetBabahEnabled reports false while BlastBar is shown.
            Assert.False(Get<UIControl>("SceneControl").GetBabahEnabled());
        }
    }
}
