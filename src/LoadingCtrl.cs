/*
 * Switches scenes by passing the name straight to SceneManager.LoadScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingCtrl : MonoBehaviour
{
    public static void ChangeScene(string name)
    {
        SceneManager.LoadScene(name);
    }
}
