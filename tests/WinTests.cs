using UnityEngine;
using Xunit;
using static Play;

public class WinTests
{
    [Fact]
    public void LevelComplete_RatesStoresUnlocksStopsPlaneAndAnimatesMedals()
    {
        Run("send GUI ChangeView", "set a_Mission MissionCtrl time 45", "send Win OnShow");
        Assert.Contains("\n3\n", Output);
        Assert.Equal((3, 1, 3), (PlayerPrefs.GetInt("levelstars1"), PlayerPrefs.GetInt("level2"), PlayerPrefs.GetInt("allstars")));
        Assert.True(Plane.rigidbody.isKinematic);
        Assert.False(Plane.flySound.isPlaying);
        Assert.False(Plane.ThirdCamera.GetComponent<ThirdCameraCtrl>().isfrist);

        More("frames 20");
        foreach (string medal in new[] { "MedalOne", "MedalTwo", "MedalThree", "TopBanner" })
            Assert.Equal("(1.00, 1.00, 1.00)", GameObject.Find("GUI/Win/" + medal).transform.localScale.ToString());
        Assert.Contains("ps_Star volume 1 pitch 1\nPlayOneShot ps_Star volume 1 pitch 1.2\nPlayOneShot ps_Star volume 1 pitch 1.6\nPlayOneShot ps_HitWindow", Output);
        Assert.NotEqual("(0.00, 0.00, 0.00)", GameObject.Find("Win").transform.position.ToString());
    }

    [Theory]
    [InlineData(40, 3)]
    [InlineData(39.9f, 2)]
    [InlineData(25, 2)]
    [InlineData(10, 1)]
    [InlineData(9.9f, 0)]
    public void LevelComplete_MedalThresholdsAtTheirEdges(float time, int medals)
    {
        Run("set a_Mission MissionCtrl time " + time, "send Win OnShow", "frames 20");
        Assert.Equal(medals, PlayerPrefs.GetInt("levelstars1"));
        Assert.Equal(medals, Count("ps_Star"));
        Assert.Equal(medals > 0, GameObject.Find("GUI/Win/TopBanner") != null);
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
    }

    [Fact]
    public void LevelComplete_KeepsBestRatingTotalsStarsAndUnlocksNothingPast20()
    {
        Run("prefs levelstars1 3", "prefs levelstars7 2", "set a_Mission MissionCtrl time 30", "send Win OnShow");
        Assert.Equal((3, 5), (PlayerPrefs.GetInt("levelstars1"), PlayerPrefs.GetInt("allstars")));

        Run("set GameData nowLevel 20", "send Win OnShow");
        Assert.Equal(3, PlayerPrefs.GetInt("levelstars20"));
        Assert.DoesNotContain("level21", Output);
    }

    [Fact]
    public void NextLevel_LoadsTheNextLevel()
    {
        Run("send Win OnNext");
        Assert.Equal(2, GameData.nowLevel);
        Assert.EndsWith("PlayerPrefs level_num = 2\nLoadScene LoadLevelScene\n", Output);
    }

    [Theory]
    [InlineData(5, 10, 1)]
    [InlineData(10, 20, 2)]
    [InlineData(15, 30, 3)]
    public void NextLevel_StarGatesSendToLevelSelectUntilPassed(int level, int stars, int page)
    {
        LevelSelectCtrl.firstpage = 0;
        Run("prefs level_num " + level, "prefs allstars " + stars, "send Win OnNext");
        Assert.Equal(page, LevelSelectCtrl.firstpage);
        Assert.EndsWith("LoadScene LevelSelect\n", Output);
        Assert.Equal(level, GameData.nowLevel);

        More("prefs allstars " + (stars + 1), "send Win OnNext");
        Assert.Equal(level + 1, GameData.nowLevel);
        Assert.EndsWith("LoadScene LoadLevelScene\n", Output);
    }

    [Fact]
    public void NextLevel_After20LoadsOnlyTheEnding()
    {
        Run("prefs level_num 20", "send Win OnNext");
        Assert.EndsWith("PlayerPrefs level_num = 20\nLoadScene ending\n", Output);
        Assert.Equal(20, GameData.nowLevel);
    }

    [Fact]
    public void Retry_RestartsTheMission()
    {
        Run("frames 100", "send Win OnShow", "set GameData isStop true", "send Win Retry");
        Assert.False(GameData.isStop);
        Assert.Equal(60, Get<MissionCtrl>("a_Mission").time);
        Assert.Equal((PlaneState.Flying, "(0.00, 50.00, 0.00)"), (Plane.state, Plane.transform.position.ToString()));
        Assert.False(Plane.rigidbody.isKinematic);
        Assert.True(Plane.flySound.isPlaying);
        Assert.Null(GameObject.Find("Win"));
        Assert.False(GameObject.FindGameObjectWithTag("GameGUI").transform.FindChild("Win").GetComponent<CanvasGroup>().blocksRaycasts);
    }

    [Fact]
    public void Retry_ThenWinningAgainRatesAfresh()
    {
        Run("set a_Mission MissionCtrl time 45", "send Win OnShow", "frames 20", "send Win Retry",
            "set a_Mission MissionCtrl time 45", "send Win OnShow", "frames 20");
        Assert.Equal((6, 2), (Count("ps_Star"), Count("ps_HitWindow")));

        More("send Win Retry", "set a_Mission MissionCtrl time 5", "send Win OnShow", "frames 20");
        Assert.Equal(6, Count("ps_Star"));
        Assert.Null(GameObject.Find("GUI/Win/MedalOne"));
        Assert.Null(GameObject.Find("GUI/Win/TopBanner"));
    }

    [Fact]
    public void LevelSelect_LoadsLevelSelect()
    {
        Run("send Win LevelSelect");
        Assert.EndsWith("LoadScene LevelSelect\n", Output);
    }
}
