using UnityEngine;

/// <summary>
/// The mission timer. time is the seconds left; jin, yin and tong are the gold, silver and bronze
/// thresholds of time left.
/// </summary>
public class MissionCtrl : MonoBehaviour
{
    public float time = 60;
    public float jin = 40;
    public float yin = 25;
    public float tong = 10;
    float startTime;

    void Awake()
    {
        startTime = time;
    }

    void Update()
    {
        if (!GameData.isStop)
        {
            time = Mathf.Max(0, time - Time.deltaTime);
        }
    }

    /// <summary>
    /// Restarts the mission: the timer, the plane back at its start and running, the win screen hidden.
    /// </summary>
    public void ResetMisson()
    {
        time = startTime;
        plane gamePlane = GameObject.Find("GamePlane").GetComponent<plane>();
        gamePlane.Reset();
        gamePlane.Run();
        GameObject win = GameObject.FindGameObjectWithTag("GameGUI").transform.FindChild("Win").gameObject;
        win.GetComponent<CanvasGroup>().blocksRaycasts = false;
        win.SetActive(false);
    }
}
