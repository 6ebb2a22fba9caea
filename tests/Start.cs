using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Runs the start (example/) in its own process and working folder, as a user runs it: static state
/// lasts as long as the process, and PlayerPrefs.txt lives in the working folder.
/// </summary>
static class Start
{
    // Menu: Play, then the gun selection's Play, then the city map, loading for 3 s; the next frame is the city.
    public const string Map = "click 300 400\nclick 1000 620\n";
    public const string City = Map + "click 500 350\nwait 3\n";
    // City's first frame: tap the objective.
    public const string Mission = City + "click 600 300\n";

    public static string NewFolder() => Directory.CreateTempSubdirectory("sniper").FullName;

    /// <summary>What each command printed, ending with its frame; the first is the start's own.</summary>
    public static string[] Run(string commands, string folder = null, params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = folder ?? NewFolder() };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
        args.ToList().ForEach(start.ArgumentList.Add);
        using var process = Process.Start(start);
        process.StandardInput.Write(commands);
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return Regex.Split(output, @"(?<=AudioListener paused: \w+\n)").Where(s => s.Length > 0).ToArray();
    }

    /// <summary>Plays the highest unlocked mission from the menu, shooting all its targets, and takes Next.</summary>
    public static string Complete(int targets, int points) =>
        Mission + string.Concat(Enumerable.Repeat("hit " + points + "\n", targets)) + "wait 1.1\nclick 400 400\n";
}
