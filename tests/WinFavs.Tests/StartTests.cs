/*
 * Checks the main form's start-up: importing a preset file passed as an argument, writing the log,
 * saving the config on exit, and setting up the Run value and the .wfp association on a first run.
 */
using System.IO;
using System.Linq;
using Caveo;
using Microsoft.Win32;
using WinFavs;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartImportsTheArgumentListsItLogsAndSavesSettingsOnExit()
    {
        // Both links count, even the one whose folder doesn't exist.
        string file = Host.Preset("Work", "Temp", Path.GetTempPath(), "Gone", "/no/such/folder");
        FrmMain main = Host.Main("", file);

        Assert.True(File.Exists(FrmMain.PresetsPath + @"\Work.wfp"));
        Assert.Equal(new object[] { "Work (2 elements)" }, main.CbxPresets.Items.Cast<object>());
        // The log records when loading finished.
        Assert.Contains("Finished loading (", File.ReadAllText(UnLogger._logPath));

        Host.Close(main);
        string config = File.ReadAllText(FrmMain.ConfigPath);
        Assert.Contains("LastViewed=Work", config);
        Assert.Contains("MinimizeToTray=True", config);
    }

    [Fact]
    public void FirstRunWithoutConfigAddsTheRunValueAndTheAssociation()
    {
        // A form is opened and closed, then its config and registry entries are deleted, so the
        // next form starts as a first run.
        Host.Close(Host.Main());
        File.Delete(FrmMain.ConfigPath);
        Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true).DeleteValue("WinFavs", false);
        Registry.ClassesRoot.DeleteSubKeyTree(".wfp", false);

        FrmMain main;
        // No handlers are given: any dialog would be unexpected here.
        using (new Dialogs())
        {
            main = new FrmMain(new string[0]);
            // The first run checks for updates silently; the test waits for that to end.
            Assert.True(Host.Until(() => Host.Get<System.Windows.Forms.ToolStripMenuItem>(main, "MsiCheckForUpdates").Enabled));
        }

        Assert.NotNull(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").GetValue("WinFavs"));
        Assert.Equal("wfpfile", Registry.ClassesRoot.OpenSubKey(".wfp").GetValue(""));
        Host.Close(main);
    }
}
