using UnityEngine;

/// <summary>
/// Game-wide state: the level being played, the pause and sound switches and the star gates.
/// </summary>
public static class GameData
{
    public static int nowLevel = 1;
    public static bool isStop;
    public static bool isSoundOn = true;

    // Stars needed at the gates of levels 6, 11 and 16, at indexes 1 to 3.
    public static int[] levelkstar = { 0, 10, 20, 30 };

    /// <summary>
    /// Totals the best rating of each of the 20 levels into allstars and saves.
    /// </summary>
    public static void SaveData()
    {
        int stars = 0;
        for (int i = 1; i <= 20; i++)
        {
            stars += PlayerPrefs.GetInt("levelstars" + i, 0);
        }
        PlayerPrefs.SetInt("allstars", stars);
        PlayerPrefs.Save();
    }
}
