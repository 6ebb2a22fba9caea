/*
 * Drives the main menu with clicks, the escape key and waits, and checks the printed frames for
 * its screens, gun models, music setting, links and the move to the city scene. Two tests share a
 * folder across runs so that a saved setting can be checked after a restart.
 */
using System.IO;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void OpeningPlaysSoundShowsCashAndHidesTheGuns()
    {
        // Print lists only active objects, so the absence of Sniper and AK47 means both guns start
        // inactive.
        string frame = Start.Run("")[0];
        Assert.Contains("label \"$ 0\" at 1126.4,76.3 128x36 size 24", frame);
        Assert.Contains("object MainMenu rotation (0, 0, 0) volume 0.8\n", frame);
        Assert.DoesNotContain("Sniper", frame);
        Assert.DoesNotContain("AK47", frame);
    }

    [Fact]
    public void MusicButtonMutesAndTheChoiceSurvivesARestart()
    {
        // PlayerPrefs keeps its file in the working folder, and sharing the folder lets the later
        // runs read what the first one saved.
        string folder = Start.NewFolder();
        string muted = Start.Run("click 100 620\n", folder)[1];
        Assert.Contains("volume 0\n", muted);
        Assert.Contains("AudioListener paused: True", muted);

        // The restart opens muted, and its click turns the music back on.
        var restarted = Start.Run("click 100 620\n", folder);
        Assert.Contains("volume 0\n", restarted[0]);
        Assert.Contains("button musicOff", restarted[0]);
        Assert.Contains("volume 0.8\n", restarted[1]);
        Assert.Contains("AudioListener paused: False", restarted[1]);

        Assert.Contains("volume 0.8\n", Start.Run("", folder)[0]);
    }

    [Fact]
    public void GunSelectionSwitchesModelsAndPlayShowsOnlyWithTheSniper()
    {
        // The second click at 50,120 is handled while the gun screen is drawn, so frames[6] still
        // shows GunBG. Wait 0.04 rounds to one frame (0.04 × 30 = 1.2), and that frame draws
        // MenuBG.
        var frames = Start.Run("click 300 400\nclick 1000 350\nclick 1000 150\nclick 1000 620\nclick 50 120\nclick 50 120\nwait 0.04\n");
        Assert.Contains("object Sniper", frames[1]);
        Assert.Contains("texture SniperDetails", frames[1]);
        Assert.Contains("button texPlay at 960", frames[1]);
        Assert.Contains("object AK47", frames[2]);
        Assert.DoesNotContain("object Sniper", frames[2]);
        Assert.DoesNotContain("button texPlay at 960", frames[2]);
        Assert.Contains("texture Ak47Details", frames[3]);
        Assert.Contains("object Sniper", frames[3]);
        Assert.Contains("button texPlay at 960", frames[3]);
        Assert.Contains("texture mapTittle", frames[4]);
        Assert.DoesNotContain("object Sniper", frames[4]);
        Assert.Contains("object Sniper", frames[5]);
        Assert.Contains("texture GunBG", frames[6]);
        Assert.Contains("texture MenuBG", frames[7]);
    }

    [Fact]
    public void CityMapLoadsTheCityAndTheLockedMapOnlyClicks()
    {
        // frames[3] answers the click at 800,350 and frames[4] the click at 500,350. Wait 2.9 runs
        // 87 frames (2.9 × 30) and wait 0.1 runs 3 more, so the indicator is still running after
        // 87 frames but has stopped after 90, and the city (level 1) shows in the next frame.
        var frames = Start.Run(Start.Map + "click 800 350\nclick 500 350\nwait 2.9\nwait 0.1\nwait 0.04\n");
        Assert.Contains("play clip Click", frames[3]);
        Assert.Contains("texture mapTittle", frames[3]);
        Assert.DoesNotContain("Loading...", frames[3]);
        Assert.Contains("label \"Loading...\" at 998.4,612 256x93.6 size 40", frames[4]);
        Assert.Contains("activity indicator started", frames[4]);
        Assert.Contains("label \"Loading...\"", frames[5]);
        Assert.DoesNotContain("activity indicator stopped", frames[5]);
        Assert.Contains("activity indicator stopped", frames[6]);
        Assert.Contains("-- frame, level 1", frames[7]);
        Assert.Contains("Shoot the Man in Black Coat", frames[7]);
    }

    [Fact]
    public void BackKeyStepsBetweenScreensAndTheQuitDialogAnswers()
    {
        // The last escape is never read. The click at 450,600 calls Application.Quit, which sets
        // Player.quit and ends Program's command loop, so only 13 chunks print: start-up plus the
        // first 12 commands.
        var frames = Start.Run("escape\nescape\nclick 300 400\nescape\nclick 300 400\nclick 1000 620\nescape\nescape\nescape\nclick 800 600\nescape\nclick 450 600\nescape\n");
        Assert.Contains("texture quitDB", frames[1]);
        Assert.Contains("texture MenuBG", frames[2]);
        Assert.DoesNotContain("quitDB", frames[2]);
        Assert.Contains("texture GunBG", frames[3]);
        Assert.Contains("texture MenuBG", frames[4]);
        Assert.DoesNotContain("GunBG", frames[4]);
        Assert.Contains("texture mapTittle", frames[6]);
        Assert.Contains("texture GunBG", frames[7]);
        Assert.Contains("object Sniper", frames[7]);
        Assert.Contains("texture MenuBG", frames[8]);
        Assert.Contains("texture quitDB", frames[9]);
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.shooter&hl=en", frames[10]);
        Assert.Contains("texture quitDB", frames[11]);
        Assert.Contains("quit\n", frames[12]);
        Assert.Equal(13, frames.Length);
    }

    [Fact]
    public void MoreGamesOpensTheDevelopersPageAndShareOnlyClicks()
    {
        var frames = Start.Run("click 400 620\nclick 250 620\n");
        Assert.Contains("open URL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", frames[1]);
        Assert.Contains("play clip Click", frames[2]);
        Assert.DoesNotContain("open URL", frames[2]);
    }

    [Fact]
    public void SoundSettingIsSavedAndAppliedInTheCity()
    {
        string folder = Start.NewFolder();
        Start.Run(Start.Complete(1, 0), folder);
        Assert.Contains("Sound=enabled", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));

        Start.Run("click 100 620\n", folder);
        var frames = Start.Run(Start.City + "wait 0.04\n", folder);
        Assert.Contains("AudioListener paused: True", frames[0]);
        Assert.Contains("AudioListener paused: True", frames[5]);
    }
}
