/*
 * Runs private copies of WinServiceHelper.exe under mono with one comma-separated argument:
 * service name, window start, window end and interval. The checks read its exit, its standard
 * error, or the WinServiceHelper.txt log it writes beside the exe. Each test gets its own folder,
 * so log contents never mix.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

public class WinServiceHelperTests
{
    private static string Log(string dir) => Path.Combine(dir, "WinServiceHelper.txt");

    [Fact]
    public void InsideTheWindowItAsksTheServiceManager()
    {
        var dir = Run.CopyToNewFolder("WinServiceHelper.exe");
        var p = Run.Start(dir, "WinServiceHelper.exe", "BRIRARIAHardwareWinService,00:00:00,23:59:59,60");
        var err = p.StandardError.ReadToEnd();
        Assert.True(p.WaitForExit(20000));
        // Mono has no Windows service manager: the status query throws and ends the watchdog.
        Assert.Contains("ServiceController.get_Status", err);
    }

    [Fact]
    public void OtherServicesAndWrongPartCountsAreRefused()
    {
        var dir = Run.CopyToNewFolder("WinServiceHelper.exe");
        var p = Run.Start(dir, "WinServiceHelper.exe", "OtherService,00:00:00,23:59:59,60");
        Assert.True(p.WaitForExit(20000));
        Assert.False(File.Exists(Log(dir)));

        // Three parts instead of four are refused and logged, while the other service name above
        // was refused without writing any log file.
        p = Run.Start(dir, "WinServiceHelper.exe", "BRIRARIAHardwareWinService,00:00:00,60");
        Assert.True(p.WaitForExit(20000));
        Assert.Contains("Wrong number of input argument : BRIRARIAHardwareWinService,00:00:00,60", File.ReadAllText(Log(dir)));
    }

    [Fact]
    public void ABadTimeIsLoggedOnEachTick()
    {
        var dir = Run.CopyToNewFolder("WinServiceHelper.exe");
        // The malformed start time and a one-unit interval make the helper log the format error on
        // each tick and keep running, so the test waits for two occurrences and then kills it.
        var p = Run.Start(dir, "WinServiceHelper.exe", "BRIRARIAHardwareWinService,06::00,23:59:59,1");
        try
        {
            for (var i = 0; i < 100 && CountIn(Log(dir), "not with valid numeric format") < 2; i++)
                Thread.Sleep(100);
            Assert.True(CountIn(Log(dir), "not with valid numeric format") >= 2);
            Assert.False(p.HasExited);
        }
        finally { p.Kill(); }
    }

    private static int CountIn(string path, string text)
    {
        // Counts occurrences as the number of pieces minus one; a missing or locked file counts as
        // zero, so polling goes on.
        try { return File.ReadAllText(path).Split(new[] { text }, StringSplitOptions.None).Length - 1; }
        catch (IOException) { return 0; }
    }
}
