using UnityEngine;

public class GUICtrl : MonoBehaviour
{
    public GameObject CrashOverlay;

    /// <summary>
    /// Toggles the plane's camera between first-person and chase view.
    /// </summary>
    public void ChangeView()
    {
        ThirdCameraCtrl view = GameObject.Find("GamePlane").GetComponent<plane>().ThirdCamera.GetComponent<ThirdCameraCtrl>();
        view.isfrist = !view.isfrist;
    }
}
