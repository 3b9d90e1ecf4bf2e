/*
 * Moves the object one unit per second in whichever of four directions, relative to the camera, is
 * closest to the joystick input.
 */
using UnityEngine;

namespace CustomJoystick
{
    public class FourWayController : MonoBehaviour
    {
        Transform _mainCameraTransform;

        Vector3[] directionalVectors =
        {
            Vector3.forward,
            Vector3.back,
            Vector3.right,
            Vector3.left,
        };

        void Awake()
        {
            // Camera.main must find a camera tagged MainCamera by Awake.
            _mainCameraTransform = Camera.main.transform;
        }

        void Update()
        {
            Vector3 input = new Vector3(CnControls.CnInputManager.GetAxis("Horizontal"), 0, CnControls.CnInputManager.GetAxis("Vertical"));
            // Inputs below a magnitude of about 0.003 are ignored.
            if (input.sqrMagnitude < 0.00001f)
            {
                return;
            }

            Vector3 maxDirection = directionalVectors[0];
            float maxResult = Vector3.Dot(input, maxDirection);
            // Picks the direction with the largest dot product. Input (0.6, 0, 0.8) scores forward
            // 0.8 and right 0.6, so it picks forward. On a tie the earlier entry wins, because the
            // test is strict.
            for (int i = 1; i < directionalVectors.Length; i++)
            {
                float result = Vector3.Dot(input, directionalVectors[i]);
                if (result > maxResult)
                {
                    maxDirection = directionalVectors[i];
                    maxResult = result;
                }
            }

            var direction = _mainCameraTransform.TransformDirection(maxDirection);
            // Flattening and normalizing keep the speed level even when the camera is pitched.
            direction.y = 0;
            direction.Normalize();

            transform.position += direction * Time.deltaTime;
        }
    }
}
