/*
 * Opens a fixed web page in the browser each time the assigned tk2d button is pressed. Start
 * subscribes the handler.
 */
using UnityEngine;

public class facebook : MonoBehaviour {

    public tk2dButton button;

	// Use this for initialization
	void Start () {
        button.ButtonPressedEvent += OpenFacebook;       
	}

    private void OpenFacebook(tk2dButton evt)
    {
        Debug.Log("facebook!");
        Application.OpenURL("https://www.facebook.com/ExampleStudio");
    }
}
