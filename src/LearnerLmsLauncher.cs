/*
 * Opens a fixed login page in a browser app window. It tries Edge, then Chrome, at their standard
 * install paths, and falls back to the system's default handler for the URL when none is found. A
 * launch failure shows an error dialog instead of crashing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

public class LearnerLmsLauncher
{
    [STAThread]
    public static void Main()
    {
        string url = "https://campus-portal.example/login.html";

        string edgeX86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Microsoft\Edge\Application\msedge.exe";
        string edge64 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Microsoft\Edge\Application\msedge.exe";
        string chrome64 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Google\Chrome\Application\chrome.exe";
        string chromeX86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Google\Chrome\Application\chrome.exe";

        ProcessStartInfo startInfo = new ProcessStartInfo();

        // Check order sets the preference, and the first existing file wins: Edge x86, Edge
        // 64-bit, Chrome 64-bit, then Chrome x86.
        if (File.Exists(edgeX86))
        {
            startInfo.FileName = edgeX86;
            // --app opens the page without tabs or address bar, sized 1366 by 768.
            startInfo.Arguments = "--app=" + url + " --window-size=1366,768";
        }
        else if (File.Exists(edge64))
        {
            startInfo.FileName = edge64;
            startInfo.Arguments = "--app=" + url + " --window-size=1366,768";
        }
        else if (File.Exists(chrome64))
        {
            startInfo.FileName = chrome64;
            startInfo.Arguments = "--app=" + url + " --window-size=1366,768";
        }
        else if (File.Exists(chromeX86))
        {
            startInfo.FileName = chromeX86;
            startInfo.Arguments = "--app=" + url + " --window-size=1366,768";
        }
        else
        {
            // A URL as FileName needs UseShellExecute so the shell picks the default browser, and
            // no size arguments are passed.
            startInfo.FileName = url;
            startInfo.UseShellExecute = true;
        }

        try
        {
            Process.Start(startInfo);
        }
        catch (Exception ex)
        {
            // Any exception from Process.Start is shown with its message, after which Main returns
            // and the program ends.
            MessageBox.Show(
                "Unable to launch Learner LMS: " + ex.Message,
                "Learner LMS",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error
            );
        }
    }
}
