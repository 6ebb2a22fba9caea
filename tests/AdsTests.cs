/*
 * Checks how AdsManager drives the stub ad networks by reading the example program's printed
 * output: start-up, a failed interstitial load, the static show and hide calls, and the per-screen
 * ads chosen by SetScene. The tests expect index 0 of the frames array to be the start-up frame
 * and each later index to answer one command.
 */
using System.Linq;
using Xunit;

public class AdsTests
{
    [Fact]
    public void StartUpKeepsOneAdsManagerAndClearsTheOverlayWhenTheInterstitialLoads()
    {
        // For OnAdLoaded to appear in frames[0], the load must be queued before the first Frame
        // copies Player.nextFrame; a load queued during Start or later is answered one frame
        // after.
        var frames = Start.Run(Start.Mission + "click 1200 100\nclick 800 400\nwait 0.04\n");
        Assert.Contains("AdMob banner at Bottom: loaded, shown\nAdMob banner at Bottom: loaded, hidden\nUnity Ads initialized for 1000001\nHeyzap started", frames[0]);
        Assert.Contains("Video Ad is Available.", frames[0]);
        Assert.Contains("texture Loading", frames[0]);
        Assert.Contains("OnAdLoaded event received.\nAdMob interstitial ca-app-pub-0000000000000000/1000000002 shown", frames[0]);
        Assert.DoesNotContain("texture Loading", frames[1]);
        Assert.Single(frames, frame => frame.Contains("Unity Ads initialized"));
        Assert.Contains("texture MenuBG", frames[^1]);
        // Print lists only active objects, so exactly one AdsManager line means no second active
        // AdsManager remains after the scene changes.
        Assert.Single(frames[^1].Split('\n'), line => line.StartsWith("object AdsManager"));
    }

    [Fact]
    public void InterstitialThatFailsToLoadPrintsItsMessageAndClearsTheOverlay()
    {
        // With an empty ad unit id, the stub InterstitialAd answers the load through
        // OnAdFailedToLoad with the message "no ad unit id" and never shows.
        var frames = Start.Run("wait 0.04\n", null, "");
        Assert.Contains("texture Loading", frames[0]);
        Assert.Contains("Interstitial Failed to load: no ad unit id", frames[0]);
        Assert.DoesNotContain("AdMob interstitial", frames[0]);
        Assert.DoesNotContain("texture Loading", frames[1]);
    }

    [Fact]
    public void StaticCallsReachTheirNetworks()
    {
        var frames = Start.Run(string.Concat(new[] { "HideBanner", "ShowBanner", "ShowAdmobInterstitial", "ShowUnityInterstitial", "ShowStaticInterstitial",
            "ShowVidoeInterstitial", "ShowInterstitial", "ShowStartAppInterstitial", "ShowMediationTestSuit" }.Select(name => "ads " + name + "\n")));
        Assert.Contains("AdMob banner at Bottom: loaded, hidden", frames[1]);
        Assert.Contains("AdMob banner at Bottom: loaded, shown", frames[2]);
        Assert.Contains("AdMob interstitial ca-app-pub-0000000000000000/1000000002 shown", frames[3]);
        Assert.Contains("Unity Ads interstitial shown", frames[4]);
        Assert.Contains("Heyzap interstitial shown", frames[5]);
        Assert.Contains("Video Ad is Shown.\nVideo Ad is Available.", frames[6]);
        Assert.Contains("Video Ad is Shown.\nVideo Ad is Available.", frames[7]);
        Assert.Contains("StartApp interstitial shown\nStartApp interstitial loaded", frames[8]);
        Assert.Contains("Heyzap mediation test suite shown", frames[9]);
    }

    [Fact]
    public void SetSceneSwitchesEachScreensAdsOnceAndSkipsTheFirstMainMenuInterstitial()
    {
        // The networks follow Program.cs's ShowInterstitial setup: LevelsMenu StartApp, MainMenu
        // AdMob, GameOver Heyzap mediation, LevelComplete Heyzap video, PauseMenu none. frames[2]
        // starts at the frame line because a repeated MainMenu shows nothing, and PlayScene hides
        // the banner.
        var frames = Start.Run(string.Concat(new[] { "MainMenu", "MainMenu", "LevelsMenu", "MainMenu", "GameOver", "LevelComplete", "PauseMenu", "PlayScene" }
            .Select(name => "scene " + name + "\n")));
        Assert.StartsWith("AdMob banner at Bottom: loaded, shown\n-- frame", frames[1]);
        Assert.StartsWith("-- frame", frames[2]);
        Assert.StartsWith("StartApp interstitial shown\nStartApp interstitial loaded\nAdMob banner at Bottom: loaded, shown", frames[3]);
        Assert.StartsWith("AdMob interstitial ca-app-pub-0000000000000000/1000000002 shown\nAdMob banner", frames[4]);
        Assert.StartsWith("Heyzap interstitial shown\nAdMob banner", frames[5]);
        Assert.StartsWith("Video Ad is Shown.\nVideo Ad is Available.\nAdMob banner", frames[6]);
        Assert.StartsWith("AdMob banner at Bottom: loaded, shown\n-- frame", frames[7]);
        Assert.StartsWith("AdMob banner at Bottom: loaded, hidden\n-- frame", frames[8]);
    }
}
