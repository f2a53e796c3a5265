using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

public class GameTests
{
    // Starts the built program, types the commands and gives what each printed, logs and state.
    static string[] Run(params string[] commands)
    {
        var p = Process.Start(new ProcessStartInfo("dotnet", "Game.dll") { RedirectStandardInput = true, RedirectStandardOutput = true });
        p.StandardInput.WriteLine(string.Join("\n", commands));
        p.StandardInput.Close();
        return Regex.Split(p.StandardOutput.ReadToEnd(), @"(?<=controllers \d+)\n");
    }

    [Fact]
    public void DragSlidesTheCubeAndSnapsBack()
    {
        var s = Run("frame", "down 560 310", "drag 200 400", "drag 540 400", "drag 2000 400", "up 2000 400");
        Assert.Contains("handle 200,400 pivot 0.6,0.55 cube -0.12 |", s[2]);
        Assert.Contains("cube 0 |", s[3]);
        Assert.Contains("cube 0.12 |", s[4]);
        Assert.Contains("handle 540,300 pivot 0.5,0.5 cube 0 |", s[5]);
    }

    [Fact]
    public void SeasonsUnlockWithStarsAtStart()
    {
        var s = Run("frame", "pref TotalStars 10", "load", "frame", "pref TotalStars 20", "frame", "load", "frame");
        Assert.Contains("seasons locked,locked", s[0]);
        Assert.Contains("seasons open,locked", s[3]);
        Assert.Contains("seasons open,locked", s[5]);
        Assert.Contains("seasons open,open", s[7]);
    }
}
