/*
 * Builds a scene that only holds the joystick and 2D scripts: a main camera, a four-way
 * controller, a platformer object tagged Player that carries a collider and both platformer
 * scripts, and a restarter placed at x 8 whose collider is a trigger.
 */
using CustomJoystick;
using UnityEngine;
using UnityStandardAssets._2D;
using UnityStandardAssets.Copy._2D;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>The joystick and 2D scripts that no game scene holds.</summary>
        static void ControlsScene()
        {
            Add<Camera>(Obj("MainCamera", position: V(0, 5, -10), tag: "MainCamera"));
            Add<FourWayController>(Obj("FourWay"));
            GameObject platformer = Obj("Platformer", tag: "Player");
            Add<Collider2D>(platformer);
            Add<PlatformerCharacter2D>(platformer);
            Add<Platformer2DUserControl>(platformer);
            GameObject restarter = Obj("Restarter", position: V(8, 0, 0));
            // The restarter's collider is made a trigger, unlike the platformer's collider above.
            Add<Collider2D>(restarter, ("isTrigger", true));
            Add<Restarter>(restarter);
        }
    }
}
