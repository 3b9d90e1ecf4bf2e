/*
 * Drives prefab effects and the Controls scene through the Play helpers and checks their timing:
 * particle effects removing themselves, a laser light tied to its emitter, the dissolve amount,
 * four-way and 2D movement, and collision logging read back from console output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class EffectsTests
    {
        /// <summary>
        /// Debug.Log writes to Console, so logged text is read by swapping Console's writer; the
        /// finally puts the old writer back even when the action throws, so later tests still print
        /// normally.
        /// </summary>
        static string Printed(Action run)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                run();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void ParticleEffectsCleanUpAfterThemselvesAndPickupsSpin()
        {
            StartLevel1();
            GameObject blood = Spawn("Blood", Vector3.zero);
            ParticleSystem splash = blood.GetComponentsInChildren<ParticleSystem>()[0];
            Assert.False(splash.enableEmission);
            Do("wait 0.02");
            Assert.True(splash.enableEmission);
            Do("wait 1");
            // The blood is still alive after 1 s but gone by 1.6 s; these checks rely on a
            // destroyed object comparing equal to null.
            Assert.True(splash != null);
            Do("wait 0.6");
            Assert.True(splash == null);
            Assert.True(blood == null);
            GameObject teleport = Obj("TeleportEffect");
            teleport.SetActive(true);
            Do("wait 2.6");
            // The teleport effect switches itself off by 2.6 s but is not destroyed.
            Assert.False(teleport.activeSelf);
            Assert.True(teleport != null);
            GameObject pickup = Spawn("PickupKeyGenerator", new Vector3(0, -2.48f, 0));
            Do("wait 1");
            Assert.Equal(40f, pickup.transform.rotation.eulerAngles.y, 1);
        }

        [Fact]
        public void LaserImpactLightRisesAndFollowsParticlesAndDissolveWraps()
        {
            StartLevel1();
            Spawn("Pickupreilgun", Player.transform.position);
            Do("wait 0.04");
            GameObject flash = Obj("RailgunFlash");
            flash.SetActive(true);
            Do("wait 0.04");
            Transform light = flash.transform.Find("light");
            Assert.Equal(5f, light.localPosition.y, 3);
            Assert.Equal(1f, light.GetComponent<Light>().intensity);
            flash.GetComponent<ParticleEmitter>().particleCount = 25;
            Do("wait 0.02");
            // With the emitter reporting 25 particles, the light intensity falls from 1 to 0.5.
            Assert.Equal(0.5f, light.GetComponent<Light>().intensity);
            string printed = Printed(() =>
            {
                new GameObject("Bare").AddComponent<SU_LaserImpact>();
                Do("wait 0.02");
            });
            Assert.Contains("Missing required child light", printed);

            Timed timed = Get<Timed>("TeleportEffect");
            timed.gameObject.SetActive(true);
            Do("wait 1");
            Assert.Equal(0.1f, timed.m_Mat.GetFloat("_Amount"), 3);
            // After 1 s the dissolve amount is 0.1; pushing m_fTime to 1.499 makes the next frame
            // wrap it back to 0.
            timed.m_fTime = 1.499f;
            Do("wait 0.02");
            Assert.Equal(0f, timed.m_Mat.GetFloat("_Amount"));
        }

        [Fact]
        public void ControlsSceneMovesFourWaysDrivesThe2DCharacterAndRestarts()
        {
            Load("Controls");
            Do("axis Horizontal 0.001", "wait 0.5");
            Assert.Equal(Vector3.zero, Obj("FourWay").transform.position);
            // Vertical -0.8 outweighs Horizontal 0.3, so the four-way mover steps one unit along
            // -z only; the 0.001 tilt before it moved nothing.
            Do("axis Horizontal 0.3", "axis Vertical -0.8", "wait 1");
            Assert.Equal(new Vector3(0, 0, -1), Obj("FourWay").transform.position);
            Obj("MainCamera").transform.rotation = Quaternion.Euler(0, 90, 0);
            // With the camera turned 90 degrees about y, the same input now moves along -x, so the
            // movement follows the camera.
            Do("wait 1");
            Assert.Equal(-1f, Obj("FourWay").transform.position.x, 3);
            GameObject platformer = Obj("Platformer");
            Assert.Equal(3f, platformer.GetComponent<Rigidbody2D>().velocity.x, 3);
            Do("axis Vertical 0", "axis Horizontal 1", "wait 0.5");
            Assert.True(platformer == null);
            Assert.True(Obj("Platformer").transform.position.x < 8);
            Do("hold Jump", "wait 0.04", "release Jump");
            Assert.True(Obj("Platformer").GetComponent<Rigidbody2D>().velocity.y > 0);
        }

        [Fact]
        public void CameraOrbitLogsWhatHitsIt()
        {
            StartLevel1();
            GameObject rock = new GameObject("Rock");
            rock.AddComponent<BoxCollider>();
            // The rock starts 3 units from the pivot and gets one frame there, so its contact with
            // the pivot first happens while output is being captured.
            rock.transform.position = Obj("CameraPivot").transform.position + new Vector3(3, 0, 0);
            Do("wait 0.02");
            string printed = Printed(() =>
            {
                rock.transform.position = Obj("CameraPivot").transform.position;
                Do("wait 0.02");
            });
            Assert.Contains("CpllisionRock", printed);
        }
    }
}
