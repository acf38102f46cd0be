using UnityEngine;

/// <summary>
/// The cockpit camera script on the main camera; the SwitchCam button turns it on and off.
/// </summary>
public class CameraFollowCockpit : MonoBehaviour
{
}
