// Stand-in for Vuforia's camera device: it faces back until Init is given another direction, keeps
// that direction through Stop and Deinit, and prints it when the camera starts.
using System;

namespace Vuforia
{
    public class CameraDevice
    {
        public enum CameraDirection
        {
            CAMERA_DIRECTION_BACK,
            CAMERA_DIRECTION_FRONT
        }

        public static CameraDevice Instance { get; } = new CameraDevice();

        CameraDirection direction;
        bool initialised = true;
        bool running;

        public bool Stop()
        {
            running = false;
            return true;
        }

        /// <summary>
        /// Fails while the camera runs; Stop comes first.
        /// </summary>
        public bool Deinit()
        {
            if (running)
            {
                return false;
            }
            initialised = false;
            return true;
        }

        public bool Init(CameraDirection cameraDirection)
        {
            direction = cameraDirection;
            return initialised = true;
        }

        public bool Start()
        {
            if (initialised)
            {
                running = true;
                Console.WriteLine("AR camera: " + (direction == CameraDirection.CAMERA_DIRECTION_FRONT ? "front" : "back"));
            }
            return running;
        }

        public CameraDirection GetCameraDirection()
        {
            return direction;
        }
    }
}
