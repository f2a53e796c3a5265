/*
 * Black-box tests that start the built Game.dll, type commands into it and check the status line
 * it prints after each command. Each test starts a new process, so PlayerPrefs and the scene begin
 * empty every time. Run joins the commands into one write and closes input, which ends the
 * program's read loop. It then splits the output after each "controllers N", so element i holds
 * the status line of command i, preceded by any log lines printed during that command.
 */
using System.Diagnostics;
using System.Linq;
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
        // TrimEnd drops the last newline, so "…controllers 1\n…controllers 1\n" splits into two
        // elements, not three with an empty one.
        return Regex.Split(p.StandardOutput.ReadToEnd().TrimEnd(), @"(?<=controllers \d+)\n");
    }

    [Fact]
    public void DragSlidesTheCubeAndSnapsBack()
    {
        // The expected pivot 0.6,0.55 is the press point's offset from the handle centre,
        // (560-540, 310-300) = (20, 10), normalised over the 200-wide rect: (20+100)/200 and
        // (10+100)/200.
        var s = Run("frame", "down 560 310", "drag 270 400", "drag 540 400", "drag 2000 400", "up 2000 400");
        Assert.Contains("handle 270,400 pivot 0.6,0.55 cube -0.06 |", s[2]);
        Assert.Contains("cube 0 |", s[3]);
        Assert.Contains("cube 0.12 |", s[4]);
        Assert.Contains("handle 540,300 pivot 0.5,0.5 cube 0.05 |", s[5]);
    }

    [Fact]
    public void SeasonsUnlockWithStarsAtStart()
    {
        // Stars set before a load show after it (s[3]), but raising them to 20 without a load
        // leaves the second season locked (s[5]) until the next load (s[7]).
        var s = Run("frame", "pref TotalStars 10", "load", "frame", "pref TotalStars 20", "frame", "load", "frame");
        Assert.Contains("seasons locked,locked", s[0]);
        Assert.Contains("seasons open,locked", s[3]);
        Assert.Contains("seasons open,locked", s[5]);
        Assert.Contains("seasons open,open", s[7]);
    }

    [Fact]
    public void OneControllerOutlivesSceneLoads()
    {
        Assert.Equal(5, Run("frame", "load", "frame", "load", "frame").Count(printed => printed.Contains("controllers 1")));
    }

    [Fact]
    public void AnAdShowsOnRequestWhileNoneShows()
    {
        // The second request, at s[4], comes while an ad is showing. After the close, time stays
        // at 0 until the next frame.
        var s = Run("frame", "pref ShowUnity 1", "frame", "pref ShowUnity 1", "frame", "close Finished", "frame", "pref ShowUnity 1", "frame");
        Assert.Contains("ad showing timeScale 0 | coins 0 ShowUnity 0", s[2]);
        Assert.Contains("ad showing timeScale 0 | coins 0 ShowUnity 0", s[4]);
        Assert.Contains("ad none timeScale 0 | coins 0", s[5]);
        Assert.Contains("ad showing", s[8]);
    }

    [Fact]
    public void OnlyAFinishedRewardedVideoPays()
    {
        // Coins go from 5 to 105 once, and the skipped and failed closes leave them at 105.
        var s = Run("pref TotalCoins 5", "rewarded", "close Finished", "rewarded", "close Skipped", "rewarded", "close Failed");
        Assert.Contains("Ad Finished. Rewarding player...", s[2]);
        Assert.Contains("Ad skipped", s[4]);
        Assert.Contains("never happened", s[6]);
        Assert.All(new[] { s[2], s[4], s[6] }, printed => Assert.Contains("coins 105", printed));
    }

    [Fact]
    public void TimeStandsStillWhileAnAdShows()
    {
        var s = Run("pref ShowUnity 1", "frame", "frame", "close Finished", "frame", "rewarded", "frame", "close Skipped", "frame");
        // Digit i is the expected timeScale after command i. A rewarded video stops time at once,
        // but a close restores it only on the next frame.
        for (int i = 0; i < 9; i++)
            Assert.Contains("timeScale " + "100010001"[i], s[i]);
    }
}
