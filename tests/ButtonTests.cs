using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using static Play;

public class ButtonTests
{
    [Theory]
    [InlineData("facebook", "facebook!\nOpenURL https://www.facebook.com/ExampleStudio\n")]
    [InlineData("moregames", "OpenURL market://search?q=ExampleStudio\n")]
    [InlineData("moregames_jet", "OpenURL market://details?id=com.example.JetFlightSimulator3d\n")]
    public void Buttons_OpenTheirPage(string button, string opened)
    {
        Run("send " + button + " OnClick");
        Assert.EndsWith(opened, Output);
    }

    [Fact]
    public void MoreGames_AmazonBuildOpensListingByBundleId()
    {
        Run("set AdControl AdControl IsAmazonBuild true", "send moregames OnClick");
        Assert.EndsWith("OpenURL amzn://apps/android?p=com.example.JetFlightSimulator3d&showAll=1.\n", Output);
    }

    [Fact]
    public void HouseAd_ShowsBannerOpensClickLinkAndLoadsNextBanner()
    {
        Run("frames 2");
        Assert.Equal("320x50", Get<UITexture>("Banner").mainTexture.width + "x" + Get<UITexture>("Banner").mainTexture.height);
        Assert.NotNull(GameObject.Find("housead/B/C/D/Banner"));
        More("send Banner OnClick", "frames 1");
        Assert.Contains("AdServer http://ads.example/click.php?id=", Output);
        Assert.Contains("&givelink=1\nOpenURL https://www.example.com/\n", Output);
        More("frames 249");
        Assert.Equal(1, Count("AdServer http://ads.example/md.request.php"));
        More("frames 2");
        Assert.Equal(2, Count("AdServer http://ads.example/md.request.php"));
    }

    [Fact]
    public void HouseAd_LinkThatIsNotWebIsNotOpened()
    {
        RunWith(new AdServer("market://details?id=other"), "frames 2", "send Banner OnClick", "frames 252");
        Assert.DoesNotContain("OpenURL", Output);
        Assert.Equal(2, Count("AdServer http://ads.example/banner.png"));
    }

    [Fact]
    public void HouseAd_NoServerAnsweringShowsNoBanner()
    {
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        System.Net.Http.HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
        Host.Build();
        More("frames 2", "send Banner OnClick", "frames 260");
        Assert.Null(Get<UITexture>("Banner").mainTexture);
        Assert.DoesNotContain("error", Output);
    }

    [Fact]
    public void Interstitial_InitialisedThenLoadedAtStart()
    {
        Run();
        Assert.Contains("AdmobAd Init ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX\nAdmobAd LoadInterstitialAd\n", Output);
    }

    [Fact]
    public void ForceTest_LogsGrowingSpeed()
    {
        Run("active ribodyTest 1", "frames 3");
        float[] speeds = Output.Split('\n').Where(line => float.TryParse(line, out _)).Select(float.Parse).ToArray();
        Assert.Equal(3, speeds.Length);
        for (int step = 0; step < 3; step++)
            Assert.Equal(0.58f * (step + 1), speeds[step], 3);
    }
}
