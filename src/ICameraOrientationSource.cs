/*
 * Supplies the camera's current orientation as a Quaternion.
 */
using UnityEngine;

internal interface ICameraOrientationSource
{
    Quaternion GetCameraOrientation();
}
