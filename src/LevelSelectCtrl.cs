using UnityEngine;

public class LevelSelectCtrl : MonoBehaviour
{
    // The page of the level select to open on.
    public static int firstpage;
}
