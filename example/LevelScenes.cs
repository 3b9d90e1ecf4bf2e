/*
 * Builds the three playable levels. Level makes the parts they all share: the scene controller and
 * its HUD, the player with its camera rig, the three weapons, an inactive root of prefabs for
 * bullets, effects, enemies, pickups and the finder, the pause canvas and the respawn points. It
 * hands these back in a LevelSet so that Level1, Level2 and Level3 can hang their own objectives,
 * briefing canvases and bosses on the same player, HUD and controller. Bar, Weapon, EnemyPrefab,
 * Projectile and HintCameras make the repeated pieces, and EnemyPrefab gives each enemy type the
 * extra objects its script reads.
 */
using System;
using ProgressBar;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>The objects of the level set that each level adds its own parts to.</summary>
        sealed class LevelSet
        {
            public Scene scene;
            public GameObject player;
            public GameObject hud;
            public GameObject cameraPlayer;
            public GameObject prefabs;
        }

        /// <summary>
        /// Indexed by the scene count given to Level, so only 0, 1 and 2 are valid and any other
        /// count throws.
        /// </summary>
        static readonly float[] FloorHeights = { -2.48513f, 0.002f, 2.398f };

        /// <summary>
        /// The scene controller with its HUD, the player, the three weapons, the prefabs of bullets,
        /// enemies, projectiles, effects and pickups, the finder, the pause canvas and the cameras.
        /// </summary>
        static LevelSet Level(int sceneCount, Vector3 start, params Type[] enemyTypes)
        {
            // Level1 passes scene count 0, so its floor is -2.48513; Level3 passes 1 and Level2
            // passes 2.
            LevelSet level = new LevelSet();
            float floor = FloorHeights[sceneCount];
            // Every prefab is placed under this inactive root, so none of them is active in the
            // hierarchy.
            level.prefabs = Obj("Prefabs", active: false);
            GameObject control = Obj("SceneControl", tag: "sceneControl");
            level.scene = control.AddComponent<Scene>();
            UIControl ui = control.AddComponent<UIControl>();

            level.hud = Obj("HUD");
            Add<Canvas>(level.hud);
            foreach (string icon in new[] { "image1_1", "image1_2", "image1_3", "image2_1", "image2_2", "image2_3", "image3_1", "image3_2", "image3_3", "image_teleport", "image_teleport2", "image_babah", "image_babah2" })
            {
                // Each icon name is used both as the object's name and as the UIControl field it
                // fills.
                Set(ui, (icon, Picture(Obj(icon, level.hud), icon)));
            }
            Set(ui, ("progress_teleport", Bar("TeleportBar", level.hud)), ("progress_babah", Bar("BlastBar", level.hud)), ("healphBoss", Bar("BossBar", level.hud)),
                ("textRemontCount", Label("RepairCount", level.hud)));
            // This must follow the previous Set, because it reads the progress bars that were just
            // stored on ui.
            Set(ui, ("teleportProgressObject", ui.progress_teleport.gameObject), ("babahProgressObject", ui.progress_babah.gameObject), ("healphBossObject", ui.healphBoss.gameObject));
            // The two ability bars and the boss bar start hidden after their objects are stored.
            ui.progress_teleport.gameObject.SetActive(false);
            ui.progress_babah.gameObject.SetActive(false);
            ui.healphBoss.gameObject.SetActive(false);
            for (int slot = 0; slot <= 6; slot++)
            {
                // The loop variable is copied because a lambda would otherwise capture the single
                // shared slot, and every one of the seven slots, 0 to 6, would pass 7.
                int id = slot;
                Control("Slot" + slot, level.hud, _ => level.scene.ArmorControlls(id));
            }

            // The player stands at the start's x and z on the level's floor, so Level1 puts it at
            // 130, -2.48513, 125.
            level.player = Obj("Player", position: V(start.x, floor, start.z), tag: "Player");
            Add<Animator>(level.player);
            Add<Rigidbody>(level.player);
            Add<AudioSource>(level.player);
            Add<CapsuleCollider>(level.player, ("isTrigger", true), ("height", 1f));
            GameObject pivot = Obj("CameraPivot", position: level.player.transform.position);
            pivot.layer = 8;
            Add<CapsuleCollider>(pivot, ("radius", 0.6f), ("height", 1f));
            Add<CameraOrbit>(pivot, ("playerPosition", level.player.transform));
            // The camera sits 8 up and 6 behind the pivot and looks along 0, -8, 6, which is
            // exactly back toward the pivot's origin.
            level.cameraPlayer = Obj("PlayerCamera", pivot, V(0, 8, -6), "MainCamera");
            level.cameraPlayer.transform.localRotation = Quaternion.LookRotation(V(0, -8, 6));
            Add<Camera>(level.cameraPlayer);
            GameObject teleport = Obj("TeleportEffect", level.player, active: false);
            Add<ParticleSystem>(teleport, ("duration", 2f));
            Add<CFX_AutoDestructShuriken>(teleport, ("OnlyDeactivate", true));
            Add<Timed>(teleport, ("m_Mat", new Material("Dissolve")));
            GameObject neon = Obj("Neon", level.player, active: false);
            Add<SkinnedMeshRenderer>(neon);
            Add<PlayerController>(level.player, ("NeonEffect", neon), ("materialNeon", new[] { new Material("NeonArmor"), new Material("NeonHealth"), new Material("NeonRepair") }),
                ("controllUI", ui), ("armorAnimator", Add<Animator>(Obj("Armor", level.player))), ("lightArmor", Obj("ArmorLight", level.player, active: false)),
                ("cameraPivot", pivot), ("rightRuka", Obj("RightHand", level.player, V(0, 0.2971752f, 0))), ("posCube", Obj("GunPoint", level.player, V(0.2f, 1, 0.3f)).transform),
                ("cameraObject", level.cameraPlayer.GetComponent<Camera>()), ("batteryObject", Obj("CarriedBattery", level.player, active: false)),
                ("progressBar", Bar("HealthBar", level.hud)), ("progressBarArmor", Bar("ArmorBar", level.hud)), ("scene", level.scene),
                ("meshRender", Add<SkinnedMeshRenderer>(Obj("Body", level.player))), ("teleportParticle", teleport), ("pizdickObject", Obj("Blast", active: false)));
            // The component is fetched again after it is added, so the objects of the two bars it
            // was just given can be stored on it as well.
            PlayerController playerController = level.player.GetComponent<PlayerController>();
            Set(playerController, ("progressBarObject", playerController.progressBar.gameObject), ("progressBarArmorObject", playerController.progressBarArmor.gameObject));

            // The muzzles sit on the player, so the bullets fly the way it faces.
            GameObject bullet = Obj("Bullet", level.prefabs, tag: "bullet");
            Add<Rigidbody>(bullet);
            Add<CapsuleCollider>(bullet, ("radius", 0.1f), ("height", 0.2f));
            Add<Bullet>(bullet);
            // Four muzzles are turned by i*6-9 degrees, that is -9, -3, 3 and 9; Shotgan gets all
            // four, Automat only the one at -3 and Reilgan only the one at 3.
            GameObject[] muzzles = new GameObject[4];
            for (int i = 0; i < muzzles.Length; i++)
            {
                muzzles[i] = Obj("Muzzle" + i, level.player, V(0.2f, 0.6f, 0.6f));
                muzzles[i].transform.localRotation = Quaternion.Euler(0, i * 6 - 9, 0);
            }
            GameObject[] weapons = { Weapon("Shotgun", 0), Weapon("Automat", 1), Weapon("Railgun", 2) };
            // Child 0 of each weapon is the inactive flash object that Weapon creates under it.
            Add<Shotgan>(weapons[0], ("bullet", bullet), ("pricel", muzzles), ("particelSystem", weapons[0].transform.GetChild(0).gameObject));
            Add<Automat>(weapons[1], ("bullet", bullet), ("pricel", muzzles[1]), ("particelSystem", weapons[1].transform.GetChild(0).gameObject));
            Add<Reilgan>(weapons[2], ("bullet", bullet), ("pricel", muzzles[2]), ("particelSystem", weapons[2].transform.GetChild(0).gameObject));
            // The railgun's flash also gets a particle emitter, a laser impact and a light.
            GameObject railFlash = weapons[2].transform.GetChild(0).gameObject;
            Add<ParticleEmitter>(railFlash, ("particleCount", 50));
            Add<SU_LaserImpact>(railFlash);
            Add<Light>(Obj("light", railFlash));

            // Blood and the explosion are kept as prefabs and passed into every enemy prefab
            // below.
            GameObject blood = Obj("Blood", level.prefabs);
            Add<CFX_AutodestructWhenNoChildren>(blood);
            GameObject splash = Obj("BloodSplash", blood);
            Add<CFX_AutoDestructShuriken>(splash);
            Add<CFX_ShurikenThreadFix>(splash);
            GameObject explosion = Obj("Explosion", level.prefabs);
            Add<CFX_AutodestructWhenNoChildren>(explosion);
            Add<CFX_AutoDestructShuriken>(Obj("Fire", explosion));
            // Add returns the new Animator, so CactusMagic lands on the same Magic object.
            Add<Animator>(Obj("Magic", explosion)).gameObject.AddComponent<CactusMagic>();

            // One enemy prefab is made for each type given, in the same order as the types.
            GameObject[] enemies = new GameObject[enemyTypes.Length];
            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i] = EnemyPrefab(enemyTypes[i], level.prefabs, blood, explosion);
            }
            string[] pickupTags = { "Battery", "ArmAccum", "aptechka", "KeyGenerator", "automat", "reilgun" };
            GameObject[] pickups = new GameObject[pickupTags.Length];
            for (int i = 0; i < pickups.Length; i++)
            {
                // Each pickup is tagged with its own tag and named after it, so the Battery pickup
                // becomes PickupBattery.
                pickups[i] = Obj("Pickup" + pickupTags[i], level.prefabs, tag: pickupTags[i]);
                Add<BoxCollider>(pickups[i], ("isTrigger", true));
                Add<CFX2_AutoRotate>(pickups[i]);
            }
            GameObject finder = Obj("Finder", level.prefabs);
            Add<NavMeshAgent>(finder);
            Add<Finder>(finder);

            GameObject pause = Obj("PauseCanvas", active: false);
            MenuPause menuPause = Add<MenuPause>(pause, ("scene", level.scene));
            GameObject gameOver = Obj("GameOver", pause);
            // Each pause button is registered as a control, and the label made under it is what
            // MenuPause keeps.
            Set(menuPause, ("buttonConti", Label("ContinueText", Control("Continue", pause, _ => menuPause.ButtonContiniune()))),
                ("buttonRestart", Label("RestartText", Control("Restart", pause, _ => menuPause.Restart()))),
                ("buttonExit", Label("ExitText", Control("Exit", pause, _ => menuPause.ExitGame()))),
                ("gameovertext", Label("GameOverText", gameOver)), ("gameOverObject", gameOver));
            // Reads the Continue entry from Host.Controls, so it has to come after the Continue
            // control above is made.
            Set(menuPause, ("continiButtonObject", Host.Controls["Continue"].shownBy));

            Set(level.scene, ("weapoints", weapons), ("player1", level.player), ("enemys", enemies), ("profits", pickups), ("finder", finder),
                ("textureCursor", new Texture2D("cursor")), ("textureCursorUkaz", new Texture2D("pointer")), ("scene_count", sceneCount),
                ("cameraPlayer", level.cameraPlayer), ("canvas", level.hud), ("canvasPause", pause));
            // The two respawns lie 20 to each side of the start on the floor.
            Set(level.scene, ("respauns", new[] { V(start.x - 20, floor, start.z), V(start.x + 20, floor, start.z) }));
            GameObject[] points = new GameObject[5];
            for (int i = 0; i < points.Length; i++)
            {
                // Even points go 20 to the left and odd ones 20 to the right, while z steps -8,
                // -4, 0, 4, 8 from the start, so Level1's first point is 110, floor, 117.
                points[i] = Obj("SpawnPoint" + i, position: V(start.x + (i % 2 == 0 ? -20 : 20), floor, start.z + i * 4 - 8));
            }
            Set(level.scene, ("respauns2", points));
            return level;
        }

        /// <summary>
        /// A radial bar under parent with a text label of its own, starting empty at fill 0; the
        /// component is returned so callers can reach both it and its object.
        /// </summary>
        static ProgressRadialBehaviour Bar(string name, GameObject parent)
        {
            GameObject bar = Obj(name, parent);
            Add<ProgressRadialBehaviour>(bar, ("ProgressSpeed", 1f), ("m_AttachedText", Label(name + "Text", bar)));
            bar.GetComponent<Image>().fillAmount = 0;
            return bar.GetComponent<ProgressRadialBehaviour>();
        }

        /// <summary>
        /// A weapon object holding an id and 100000 rounds, with an inactive flash as its first
        /// child; Level reads that child through GetChild(0), so it must stay first.
        /// </summary>
        static GameObject Weapon(string name, int id)
        {
            GameObject weapon = Obj(name);
            Add<Weapons>(weapon, ("idGun", id), ("countBullet", 100000));
            Add<AudioSource>(weapon);
            Obj(name + "Flash", weapon, active: false);
            return weapon;
        }

        /// <summary>
        /// One enemy prefab under prefabs, named after its script type, tagged Enemy and given a
        /// navigation agent, an animator, a collider, the shared Enemy script with the blood
        /// effect, and the script of its type. The branches then give that script the objects it
        /// reads; types with no branch get none.
        /// </summary>
        static GameObject EnemyPrefab(Type type, GameObject prefabs, GameObject blood, GameObject explosion)
        {
            GameObject enemy = Obj(type.Name, prefabs, tag: "Enemy");
            Add<NavMeshAgent>(enemy);
            Animator animator = Add<Animator>(enemy);
            // These four types get a 0.8 box collider, and every other type gets a capsule.
            if (type == typeof(Cactus) || type == typeof(CactusKamic) || type == typeof(Ghost) || type == typeof(Krokodil))
            {
                Add<BoxCollider>(enemy, ("size", V(0.8f, 0.8f, 0.8f)), ("center", V(0, 0.6f, 0)));
            }
            else
            {
                Add<CapsuleCollider>(enemy, ("radius", 0.4f), ("height", 0.8f), ("center", V(0, 0.6f, 0)));
            }
            Add<Enemy>(enemy, ("particleBlood", blood));
            // The type's script is added by its runtime type, so Set below fills fields on
            // whichever class was given.
            Component script = enemy.AddComponent(type);
            // Every enemy gets an inactive attack effect in front of it, but only some branches
            // pass it on to their script.
            GameObject attack = Obj("AttackEffect", enemy, V(0, 1, 0.5f), active: false);
            if (type == typeof(BatMagic))
            {
                GameObject ball = Projectile<BatMagicBoll>("BatMagicBall", prefabs);
                Add<Animator>(ball);
                Set(script, ("magicBoll", ball), ("magicTransform", Obj("MagicPoint", enemy, V(0, 1, 0.5f)).transform), ("particleAttack", attack));
            }
            else if (type == typeof(Glazz))
            {
                Add<ParticleSystem>(attack);
                GameObject beam = Obj("Beam", enemy, active: false);
                Add<BoxCollider>(beam, ("isTrigger", true), ("size", V(4, 4, 4)));
                Add<GlazzMagick>(beam);
                Set(script, ("particleAttack", attack), ("particleAttack2", beam));
            }
            else if (type == typeof(Krokodil))
            {
                // Krokodil also gets its animator and two fire points, 0.3 to either side.
                Set(script, ("animaControl", animator), ("magicBoll", Projectile<KrokodilBullet>("KrokodilBullet", prefabs)), ("particleAttack", attack),
                    ("magicTransform", new[] { Obj("MagicPointLeft", enemy, V(-0.3f, 1, 0.5f)).transform, Obj("MagicPointRight", enemy, V(0.3f, 1, 0.5f)).transform }));
            }
            else if (type == typeof(CactusKamic))
            {
                // Only this branch reads explosion, which is why Level2 and Level3 pass null when
                // they make the Golem_boss.
                Set(script, ("particleBabah", explosion));
            }
            else if (type == typeof(Golem) || type == typeof(Golem_boss))
            {
                Set(script, ("particleControll", Obj("Aura", enemy)));
            }
            return enemy;
        }

        /// <summary>
        /// A trigger capsule under prefabs that carries the projectile script T.
        /// </summary>
        static GameObject Projectile<T>(string name, GameObject prefabs) where T : Component
        {
            GameObject projectile = Obj(name, prefabs);
            Add<CapsuleCollider>(projectile, ("isTrigger", true), ("radius", 0.3f), ("height", 0.6f));
            Add<T>(projectile);
            return projectile;
        }

        /// <summary>Cameras that a briefing cycles through.</summary>
        static GameObject[] HintCameras(Vector3 around)
        {
            // The three cameras sit 6 above and 8 behind the given point, at x offsets -5, 0 and
            // 5.
            GameObject[] cameras = new GameObject[3];
            for (int i = 0; i < cameras.Length; i++)
            {
                cameras[i] = Obj("HintCamera" + (i + 1), position: around + V(i * 5 - 5, 6, -8));
                Add<Camera>(cameras[i]);
            }
            return cameras;
        }

        static void Level1()
        {
            // Level1 uses floor index 0, starts at 130, 125 and spawns seven enemy types.
            LevelSet level = Level(0, V(130, 0, 125), typeof(Ghost), typeof(Bat), typeof(Baba), typeof(Cactus), typeof(Scelet), typeof(Palec), typeof(BatMagic));
            // The generator stands at the same height as FloorHeights[0], a little in front of the
            // start.
            GameObject generator = Obj("Generator", position: V(130, -2.48513f, 121));
            Add<BoxCollider>(generator, ("isTrigger", true), ("size", V(2, 2, 2)));
            Add<Animation>(generator);
            GameObject[] batteries = new GameObject[3];
            for (int i = 0; i < batteries.Length; i++)
            {
                // The three inactive batteries sit at x -1, 0 and 1 above the generator.
                batteries[i] = Obj("GeneratorBattery" + i, generator, V(i - 1, 1, 0), active: false);
            }
            Light[] lamps = new Light[4];
            for (int i = 0; i < lamps.Length; i++)
            {
                // The four lamps sit at x -1.5, -0.5, 0.5 and 1.5.
                lamps[i] = Add<Light>(Obj("Lamp" + i, generator, V(i - 1.5f, 2, 0)));
            }
            ProgressRadialBehaviour power = Bar("GeneratorBar", level.hud);
            GameObject eButton = null;
            // The Generator is looked up only when the button is pressed, so the control can be
            // made before Generator is added below; "press Repair down" passes true and any other
            // argument, or none, passes false.
            eButton = Control("Repair", level.hud, action => generator.GetComponent<Generator>().eButtonDownAction(action == "down"));
            // The Repair button starts hidden, so pressing it answers "no control shown" until
            // something activates it.
            eButton.SetActive(false);
            Add<Generator>(generator, ("batterys", batteries), ("lamps", lamps), ("particleLuch", Obj("Beam", generator, active: false)),
                ("particleBead", Obj("Sparks", generator)), ("partclePlayer", Obj("PowerGlow", generator, active: false)), ("scene", level.scene.gameObject),
                ("createPole", generator.GetComponent<Animation>()), ("generatorRemontProgress", Bar("RepairBar", level.hud)), ("eButton", eButton),
                ("progressBar", power), ("progressBarObject", power.gameObject), ("neonObject", Obj("RepairNeon", generator, active: false)));

            GameObject hints = Obj("Hints");
            Add<Canvas>(hints);
            Add<UIHints>(hints, ("scene", level.scene), ("player", level.player), ("uiPlayer", level.hud.GetComponent<Canvas>()), ("camers", HintCameras(level.player.transform.position)),
                ("id", 1), ("text", Label("HintText", hints)), ("textProbel", Label("HintPrompt", hints)));
        }

        static void Level2()
        {
            // Level2 passes index 2 and so stands on the highest floor, 2.398.
            LevelSet level = Level(2, V(100, 0, 130), typeof(Juk), typeof(Glazz), typeof(Golem), typeof(DeadKing), typeof(Krokodil), typeof(CactusKamic));
            Material green = new Material("Green");
            for (int i = 0; i < 6; i++)
            {
                // Six totems ring the player 6 units away in steps of 60 degrees; totem 2, at i 1,
                // sits at about 3, 0, 5.196 from it.
                double angle = i * Math.PI / 3;
                GameObject totem = Obj("Totem" + (i + 1), position: level.player.transform.position + V((float)Math.Cos(angle) * 6, 0, (float)Math.Sin(angle) * 6));
                Add<BoxCollider>(totem, ("isTrigger", true), ("size", V(2, 2, 2)));
                GameObject lamp = Obj("TotemLamp", totem, V(0, 2, 0));
                // Every lamp starts with a red material, while the one green material is shared by
                // all totems.
                Add<MeshRenderer>(lamp, ("material", new Material("Red")));
                GameObject[] glow = { Obj("Glow0", totem), Obj("Glow1", totem) };
                Add<Totem>(totem, ("battery", new[] { Obj("TotemBattery0", totem), Obj("TotemBattery1", totem) }), ("lamp", Add<Light>(lamp)), ("lampObject", lamp),
                    ("materialGreen", green), ("glazzIlumination", glow), ("glazzIluminationParticle", new[] { Add<ParticleSystem>(glow[0]), Add<ParticleSystem>(glow[1]) }),
                    ("particleLuch", Obj("TotemBeam", totem)), ("idTotem", i));
            }
            Add<SaveTwoto>(Obj("SaveTwoto"));
            // The player camera starts off and the preview camera above and behind the start is
            // used instead.
            level.cameraPlayer.SetActive(false);
            GameObject preview = Obj("PreviewCamera", position: level.player.transform.position + V(0, 15, -15));
            Add<Camera>(preview);
            GameObject previewCanvas = Obj("PreviewCanvas");
            Add<UIHintLevel2>(previewCanvas, ("textHint", Label("PreviewHint", previewCanvas)), ("clickSpace", Label("PreviewPrompt", previewCanvas)));
            // The boss is made after Level, so the blood prefab is found by name under the prefab
            // root.
            Set(level.scene, ("bosses", new[] { EnemyPrefab(typeof(Golem_boss), level.prefabs, level.prefabs.transform.Find("Blood").gameObject, null) }),
                ("cameraPreview", preview), ("canvasPrewiew", previewCanvas));
        }

        static void Level3()
        {
            // Level3 passes index 1, so its floor is 0.002.
            LevelSet level = Level(1, V(50, 0, 40), typeof(Bat), typeof(Ghost), typeof(Krokodil), typeof(Glazz), typeof(CactusKamic), typeof(DeadKing));
            for (int i = 0; i < 3; i++)
            {
                // Three bombs stand 4 ahead of the start at x offsets -4, 0 and 4, each with three
                // batteries and an id of 0 to 2.
                GameObject bomb = Obj("Bomb" + (i + 1), position: level.player.transform.position + V(i * 4 - 4, 0, 4));
                Add<BoxCollider>(bomb, ("isTrigger", true), ("size", V(2, 2, 2)));
                Add<Bomb>(bomb, ("battery", new[] { Obj("BombBattery0", bomb), Obj("BombBattery1", bomb), Obj("BombBattery2", bomb) }), ("idTotem", i));
            }
            // The report and credits canvases start inactive and are handed to the scene
            // controller below.
            GameObject report = Obj("ReportCanvas", active: false);
            Add<HintOtschet>(report, ("otshet", Label("Countdown", report)), ("scene", level.scene));
            GameObject credits = Obj("Titri", active: false);
            Add<Titri>(credits);
            Add<SaveThre>(Obj("SaveThre"));
            Set(level.scene, ("canvasOtchet", report), ("scene3End", credits),
                ("bosses", new[] { EnemyPrefab(typeof(Golem_boss), level.prefabs, level.prefabs.transform.Find("Blood").gameObject, null) }));
            GameObject briefing = Obj("Briefing");
            Add<Canvas>(briefing);
            Add<UIHintsLevel3>(briefing, ("scene", level.scene), ("player", level.player), ("uiPlayer", level.hud.GetComponent<Canvas>()),
                ("camers", HintCameras(level.player.transform.position)), ("cameraPlayer", level.cameraPlayer), ("id", 1),
                ("text", Label("BriefingText", briefing)), ("textProbel", Label("BriefingPrompt", briefing)));
        }
    }
}
