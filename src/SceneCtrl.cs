/*
 * Opens a page by loading the scene of that name through SceneManager.LoadScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneCtrl : MonoBehaviour
{
    public static void LoadPage(string name)
    {
        SceneManager.LoadScene(name);
    }
}
