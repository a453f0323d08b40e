using UnityEngine;

/// <summary>
/// Follows the plane: at the plane in first-person view, otherwise behind and above it. Either way
/// the camera looks the plane's way.
/// </summary>
public class ThirdCameraCtrl : MonoBehaviour
{
    public bool isfrist;
    Transform target;

    void Start()
    {
        target = GameObject.Find("GamePlane").transform;
    }

    void Update()
    {
        transform.position = isfrist ? target.position : target.position - target.forward * 15 + Vector3.up * 5;
        transform.rotation = target.rotation;
    }
}
