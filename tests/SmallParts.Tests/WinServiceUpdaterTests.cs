/*
 * Builds a folder holding a copied WinServiceUpdater.exe, an installed manager exe, and an
 * extracted update with another manager exe. Both managers are compiled during the test with a
 * chosen informational version. The updater is then run with the argument FromExe-true-. The
 * checks read the installed exe's product version, the copied subfolder file, whether
 * Update/Manager_Extracted remains, and whether the manager wrote started.txt.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.CSharp;
using Xunit;

public class WinServiceUpdaterTests
{
    // An installed manager of one version in dir and an extracted update of another, as the manager
    // leaves them in Update\Manager_Extracted before it calls the updater.
    private static string Prepare(string installed, string extracted, bool withSubfolder = true)
    {
        var dir = Run.CopyToNewFolder("WinServiceUpdater.exe");
        var update = Path.Combine(dir, "Update", "Manager_Extracted");
        // Creating Lang also creates Update/Manager_Extracted; when withSubfolder is false, Lang
        // is deleted again, leaving an update with no subfolder.
        Directory.CreateDirectory(Path.Combine(update, "Lang"));
        Manager(Path.Combine(dir, "BRIRARIAHardwareManager.exe"), installed);
        Manager(Path.Combine(update, "BRIRARIAHardwareManager.exe"), extracted);
        if (withSubfolder)
            File.WriteAllText(Path.Combine(update, "Lang", "fa.txt"), "new");
        else
            Directory.Delete(Path.Combine(update, "Lang"));
        return dir;
    }

    // A manager exe that only notes in its own folder (where it looks for its assemblies) that it was started.
    private static void Manager(string path, string version)
    {
        // AssemblyInformationalVersion becomes the file's ProductVersion, which the first test
        // reads back; when run, the program writes that version to started.txt in its own folder.
        var src = "[assembly: System.Reflection.AssemblyInformationalVersion(\"" + version + "\")]\n" +
                  "class P { static void Main() { System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + \"started.txt\", \"" + version + "\"); } }";
        var result = new CSharpCodeProvider().CompileAssemblyFromSource(
            new CompilerParameters { GenerateExecutable = true, OutputAssembly = path }, src);
        Assert.False(result.Errors.HasErrors);
    }

    private static void Update(string dir)
    {
        var p = Run.Start(dir, "WinServiceUpdater.exe", "FromExe-true-");
        Assert.True(p.WaitForExit(60000));
    }

    [Fact]
    public void ANewerManagerReplacesTheFilesAndStarts()
    {
        var dir = Prepare("1.0.0", "1.1.0");
        Update(dir);

        Assert.Equal("1.1.0", FileVersionInfo.GetVersionInfo(Path.Combine(dir, "BRIRARIAHardwareManager.exe")).ProductVersion);
        Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "Lang", "fa.txt")));
        Assert.False(Directory.Exists(Path.Combine(dir, "Update", "Manager_Extracted")));
        var started = Path.Combine(dir, "started.txt");
        // The manager runs as a process of its own, so its started.txt is awaited for up to about
        // 10 seconds.
        for (var i = 0; i < 100 && !File.Exists(started); i++)
            Thread.Sleep(100);
        Assert.Equal("1.1.0", File.ReadAllText(started));
    }

    [Fact]
    public void AnUpdateThatIsNotNewerOrHasNoSubfolderIsLeftAlone()
    {
        // Equal versions, and a missing subfolder, each leave the extracted update in place and
        // the manager unstarted.
        foreach (var dir in new[] { Prepare("1.1.0", "1.1.0"), Prepare("1.0.0", "1.1.0", withSubfolder: false) })
        {
            Update(dir);
            Assert.True(Directory.Exists(Path.Combine(dir, "Update", "Manager_Extracted")));
            Assert.False(File.Exists(Path.Combine(dir, "started.txt")));
        }
    }
}
