using UnityEngine;

/// <summary>
/// The chase camera script on the main camera; the SwitchCam button turns it on and off.
/// </summary>
public class CameraFollow : MonoBehaviour
{
}
