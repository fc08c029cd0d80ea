/*
 * Checks which browser path the launcher starts, and with what arguments, by running it under
 * mono. Launch copies the "browser" file to the chosen paths, Output waits for the launcher and
 * reads its standard output, and the first two tests compare that text exactly.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class LearnerLmsLauncherTests
{
    const string Edge = "/Microsoft/Edge/Application/msedge.exe";
    const string Chrome = "/Google/Chrome/Application/chrome.exe";
    /// <summary>
    /// Each expected output is a browser path followed by these arguments and a trailing newline.
    /// </summary>
    const string Arguments = " --app=https://campus-portal.example/login.html --window-size=1366,768\n";

    /// <summary>
    /// Puts the browser stand-in only at the given paths, then starts the launcher as its users do.
    /// </summary>
    static Process Launch(params string[] browsers)
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        // Both paths are deleted first, so files left by an earlier test cannot decide which
        // browser is found.
        foreach (string path in new[] { Edge, Chrome })
        {
            if (File.Exists(path))
                File.Delete(path);
        }
        foreach (string path in browsers)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Copy(Path.Combine(folder, "browser"), path);
        }

        ProcessStartInfo startInfo = new ProcessStartInfo("mono", "LearnerLmsLauncher.exe");
        startInfo.WorkingDirectory = folder;
        startInfo.UseShellExecute = false;
        startInfo.RedirectStandardOutput = true;
        // Turns on mono's mapping of Windows-style paths for the launcher's file lookups.
        startInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
        return Process.Start(startInfo);
    }

    static string Output(Process launcher)
    {
        // A launcher that hangs fails after 30 seconds instead of blocking the run.
        Assert.True(launcher.WaitForExit(30000));
        return launcher.StandardOutput.ReadToEnd();
    }

    [Fact]
    public void EdgeComesBeforeChrome()
    {
        Assert.Equal(Edge + Arguments, Output(Launch(Edge, Chrome)));
    }

    [Fact]
    public void ChromeOpensThePortalWithoutEdge()
    {
        Assert.Equal(Chrome + Arguments, Output(Launch(Chrome)));
    }

    [Fact]
    public void FailedStartShowsTheErrorBox()
    {
        // With no paths given, neither browser exists.
        Process launcher = Launch();
        // xdotool waits for a window titled exactly Learner LMS and presses Return. If no such
        // window appears, timeout stops it after 30 seconds and the exit code is nonzero.
        ProcessStartInfo pressOk = new ProcessStartInfo("timeout", "30 xdotool search --sync --name \"^Learner LMS$\" key Return");
        pressOk.UseShellExecute = false;
        Process xdotool = Process.Start(pressOk);
        xdotool.WaitForExit();
        Assert.Equal(0, xdotool.ExitCode);
        Assert.True(launcher.WaitForExit(30000));
        Assert.Equal(0, launcher.ExitCode);
    }
}
