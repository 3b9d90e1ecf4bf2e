// Stand-in for the CN Controls joystick package: its input manager reads the Unity stand-in's Input,
// where the host sets the axes and buttons that the on-screen controls would.
using UnityEngine;

namespace CnControls
{
    public class CnInputManager
    {
        public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }
        public static bool GetButtonDown(string buttonName) { return Input.GetButtonDown(buttonName); }
        public static bool GetButtonUp(string buttonName) { return Input.GetButtonUp(buttonName); }
    }
}
