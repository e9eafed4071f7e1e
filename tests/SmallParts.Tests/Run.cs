using System;
using System.Diagnostics;
using System.IO;

// Runs a program of the suite as its user would: a copy of its exe in a folder of the test's own,
// under mono with MONO_IOMAP=all.
static class Run
{
    public static string CopyToNewFolder(string exeName)
    {
        var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        var built = AppDomain.CurrentDomain.BaseDirectory;
        File.Copy(Path.Combine(built, exeName), Path.Combine(dir, exeName));
        return dir;
    }

    public static Process Start(string dir, string exeName, string argument)
    {
        var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, exeName) + "\" \"" + argument + "\"")
        {
            WorkingDirectory = dir,
            UseShellExecute = false,
            RedirectStandardError = true,
        };
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        return Process.Start(psi);
    }
}
