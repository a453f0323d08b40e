/*
 * Opens a store listing for a fixed app id when the tk2d button is pressed.
 */
using UnityEngine;

public class moregames_jet : MonoBehaviour
{
    public tk2dButton button;

    // Use this for initialization
    void Start()
    {
        button.ButtonPressedEvent += OpenMoreGames;
    }

    private void OpenMoreGames(tk2dButton evt)
    {
        Debug.Log("moregames!!!");
        try
        {
            Application.OpenURL("market://details?id=com.example.JetFlightSimulator3d");
        }
        catch
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.JetFlightSimulator3d");
        }
    }
}
