/*
 * Switches the shared Vuforia camera between back and front by stopping it, deinitializing it,
 * reinitializing it with the other direction and starting it again.
 */
using Vuforia;
using UnityEngine;

public class CameraSwitching : MonoBehaviour
{
    public void ToggleCam()
    {
        CameraDevice.Instance.Stop();
        CameraDevice.Instance.Deinit();
        CameraDevice.Instance.Init(getNextCamera());
        CameraDevice.Instance.Start();
    }

    /// <summary>
    /// Front maps to back; back, and any direction not listed through the default branch, maps to
    /// front.
    /// </summary>
    CameraDevice.CameraDirection getNextCamera()
    {
        switch (CameraDevice.Instance.GetCameraDirection())
        {
            default:
            case CameraDevice.CameraDirection.CAMERA_DIRECTION_BACK:
            return CameraDevice.CameraDirection.CAMERA_DIRECTION_FRONT;
            case CameraDevice.CameraDirection.CAMERA_DIRECTION_FRONT:
            return CameraDevice.CameraDirection.CAMERA_DIRECTION_BACK;
        }
    }
}
