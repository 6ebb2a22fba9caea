/*
 * Drives the game through Start.Run with scripted commands and checks the printed frames. Frame 0
 * is the start's own and each command adds one, so Start.Mission's five commands fill frames 1 to
 * 5. Runs given one folder share its PlayerPrefs.txt, so the score and unlocks carry over from run
 * to run.
 */
using System.IO;
using Xunit;

public class MissionTests
{
    [Fact]
    public void MissionStartsWithItsObjectiveAndABlinkingTapHint()
    {
        // Frame 5 is 0.04 s into the city, frame 6 is one second later with the hint hidden, and
        // frame 7 comes after tapping the objective.
        var frames = Start.Run(Start.City + "wait 0.04\nwait 1\nclick 600 300\n");
        Assert.Contains("AdMob banner at Bottom: loaded, shown", frames[5]);
        Assert.Contains("button \"Shoot the Man in Black Coat\\n\\n\" at 256,129.6 896x396 size 32", frames[5]);
        Assert.Contains("label \"Tap to Continue\"", frames[5]);
        Assert.Contains("object Mission1", frames[5]);
        Assert.DoesNotContain("object Mission2", frames[5]);
        Assert.DoesNotContain("Tap to Continue", frames[6]);
        Assert.Contains("label \"0 / 1\"", frames[7]);
    }

    [Fact]
    public void ClockRunningOutEndsTheGameWithOneInterstitial()
    {
        // After 999 s a label still reads 1 and the game is not over. Two more seconds bring game
        // over with one interstitial, and one further second shows none.
        var frames = Start.Run(Start.Mission + "wait 999\nwait 2\nwait 1\n");
        Assert.Contains("label \"0 / 1\" at 92.2,79.2 36x43.2 size 20", frames[6]);
        Assert.Contains("label \"1\" at 92.2,165.6", frames[6]);
        Assert.DoesNotContain("game-Over", frames[6]);
        Assert.Contains("texture game-Over", frames[7]);
        Assert.Contains("interstitial at over....\nAdMob interstitial ca-app-pub-0000000000000000/1000000002 shown", frames[7]);
        Assert.DoesNotContain("interstitial", frames[8]);
    }

    [Fact]
    public void PauseResumesRestartsOrReturnsToTheMenu()
    {
        // Escape or a tap at 1200,100 pauses the game. On the pause screen, 400,400 resumes,
        // 600,400 restarts and 800,400 returns to the menu.
        var frames = Start.Run(Start.Mission + "escape\nclick 400 400\nwait 0.04\nclick 1200 100\nclick 600 400\nwait 0.04\nclick 600 300\nclick 1200 100\nclick 800 400\nwait 0.04\n");
        Assert.Contains("Unity Ads interstitial shown", frames[6]);
        Assert.Contains("texture Game-Paused", frames[6]);
        Assert.Contains("label \"0 / 1\"", frames[8]);
        Assert.DoesNotContain("Game-Paused", frames[8]);
        Assert.Contains("Unity At Pause......\nUnity Ads interstitial shown", frames[9]);
        Assert.Contains("Shoot the Man in Black Coat", frames[11]);
        Assert.Contains("texture MenuBG", frames[15]);
    }

    [Fact]
    public void LevelCompleteShowsASecondLaterAndNextAddsTheScore()
    {
        string folder = Start.NewFolder();
        var frames = Start.Run(Start.Mission + "hit 30\nwait 0.9\nwait 0.2\nclick 400 400\nwait 0.04\n", folder);
        Assert.Contains("label \"30\"", frames[6]);
        Assert.DoesNotContain("Level-Complete", frames[7]);
        Assert.Contains("texture Level-Complete", frames[8]);
        Assert.Contains("label \"$ 30\"", frames[10]);

        // The first run's completion carried over, so this run opens on the second mission.
        frames = Start.Run(Start.Mission + "hit 20\nwait 1.1\nclick 600 400\nwait 0.04\n", folder);
        Assert.Contains("Shoot the Man in White Shirt", frames[5]);
        Assert.Contains("Shoot the Man in White Shirt", frames[9]);
        // The balance is still 30, so neither 800,400 here nor the 600,400 button above banked the
        // 20; Next in the run below does.
        frames = Start.Run(Start.Mission + "hit 20\nwait 1.1\nclick 800 400\nwait 0.04\n", folder);
        Assert.Contains("label \"$ 30\"", frames[9]);
        frames = Start.Run(Start.Complete(1, 20) + "wait 0.04\n", folder);
        Assert.Contains("label \"$ 50\"", frames[^1]);
    }

    [Fact]
    public void GameOverButtonsAddTheScore()
    {
        // Three completions open the fourth mission, which has two targets. 40 and 5 points,
        // banked through the 450,400 and 750,400 game-over buttons, make 45.
        var frames = Start.Run(Start.Complete(1, 0) + Start.Complete(1, 0) + Start.Complete(1, 0)
            + Start.Mission + "hit 40\nwait 1001\nclick 450 400\nclick 600 300\nhit 5\nwait 1001\nclick 750 400\nwait 0.04\n");
        Assert.Contains(frames, frame => frame.Contains("You Have 2 Targets"));
        Assert.Contains("label \"$ 45\"", frames[^1]);
    }

    [Fact]
    public void MissionsUnlockInTurnUpToTheLast()
    {
        string folder = Start.NewFolder();
        int[] targets = { 1, 1, 1, 2, 2, 2, 3, 4, 4, 5 };
        string commands = "";
        foreach (int count in targets)
            commands += Start.Complete(count, 1);
        // Ten completions reach the last mission, and the eleventh replays it, so the final
        // Mission still has five targets.
        var frames = Start.Run(commands + Start.Complete(5, 1) + Start.Mission, folder);
        Assert.Contains(frames, frame => frame.Contains("Now The Job is Getting Tough") && frame.Contains("label \"0 / 3\""));
        Assert.Contains("Great Shots so for", frames[^1]);
        Assert.Contains("label \"0 / 5\"", frames[^1]);
        Assert.Contains("ULL=11", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));
    }
}
