/*
 * Opens an app store page when the tk2d button is pressed. AdControl's build flag decides which
 * store URL scheme is used.
 */
using UnityEngine;

public class moregames : MonoBehaviour
{
    public tk2dButton button;

    // Use this for initialization
    void Start()
    {
        button.ButtonPressedEvent += OpenMoreGames;
    }

    private void OpenMoreGames(tk2dButton evt)
    {
        if (AdControl.Instance.IsAmazonBuild)
        {
            Debug.Log("MoreGames: Amazon URL");
            Application.OpenURL("amzn://apps/android?p=" + AdControl.Instance.GetBundleID() + "&showAll=1.");
        }
        else
        {
            Debug.Log("MoreGames: Android URL");
            Application.OpenURL("market://search?q=ExampleStudio");
        }
        
    }
}
