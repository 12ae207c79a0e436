/*
 * Checks how the main form keeps its settings and what they do. The config is given as "Key=Value"
 * lines; the form restores it at start and saves it when it closes, and a second form created
 * afterwards reads back what the first one saved. Other tests check the registry values written by
 * the start-with-Windows and file-integration items, hiding to the tray on minimize, opening the
 * presets folder in Explorer, and the About dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using WinFavs;
using Xunit;

public class SettingsTests
{
    /// <summary>
    /// The four items the first test ticks and then expects to find ticked in a new form.
    /// </summary>
    private static readonly string[] Toggles = { "MsiPromptBackup", "MsiOpenExplorer", "MsiMinimizeTray", "MsiAutoRefresh" };

    private static ToolStripMenuItem Item(FrmMain main, string name)
    {
        return Host.Get<ToolStripMenuItem>(main, name);
    }

    [Fact]
    public void SettingsAreRestoredAtStartAndSavedOnExit()
    {
        // Every option is off, View=2 is expected to give the List view, and LastViewed=B selects
        // B.
        FrmMain main = Host.Main("StartWithWindows=False\nIntegrate=False\nPromptForBackup=False\nOpenExplorer=False\nMinimizeToTray=False\nAutoRefresh=False\nView=2\nLastViewed=B\n",
            Host.Preset("A"), Host.Preset("B"));
        Assert.All(Toggles.Concat(new[] { "MsiStart", "MsiCheckOnStart", "MsiIntegrate" }), t => Assert.False(Item(main, t).Checked));
        Assert.Equal(View.List, Host.Get<ListView>(main, "LsvList").View);
        Assert.StartsWith("B", (string)main.CbxPresets.SelectedItem);

        foreach (string t in Toggles) Item(main, t).Checked = true;
        // Passing MsiTile as the sender switches the list to the Tile view.
        Host.Call(main, "MsiLarge_Click", Item(main, "MsiTile"), EventArgs.Empty);
        // This flips between the two presets: from B at index 1 to A at index 0, so A becomes the
        // last viewed preset.
        main.CbxPresets.SelectedIndex = 1 - main.CbxPresets.SelectedIndex;
        Host.Close(main);

        // Created directly from the saved config, with no arguments.
        main = new FrmMain(new string[0]);
        Assert.All(Toggles, t => Assert.True(Item(main, t).Checked));
        // Start with Windows was not ticked, so it stays off.
        Assert.False(Item(main, "MsiStart").Checked);
        Assert.Equal(View.Tile, Host.Get<ListView>(main, "LsvList").View);
        Assert.StartsWith("A", (string)main.CbxPresets.SelectedItem);
        Host.Close(main);
    }

    [Fact]
    public void AViewOutsideTheMenuFallsBackToLargeIcons()
    {
        // 4 is not one of the views the menu offers, so the form uses LargeIcon and ticks its
        // item.
        FrmMain main = Host.Main("View=4\n");
        Assert.Equal(View.LargeIcon, Host.Get<ListView>(main, "LsvList").View);
        Assert.True(Item(main, "MsiLarge").Checked);
        Host.Close(main);
    }

    [Fact]
    public void StartWithWindowsWritesAndRemovesTheRunValue()
    {
        FrmMain main = Host.Main("StartWithWindows=False\n");
        // The HKCU Run value named WinFavs; it reads null once the value is removed.
        Func<object> run = () => Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").GetValue("WinFavs");
        // Each click toggles the item: the first writes the quoted executable path, the second
        // deletes the value.
        Item(main, "MsiStart").PerformClick();
        Assert.Equal("\"" + Application.ExecutablePath + "\"", run());
        Item(main, "MsiStart").PerformClick();
        Assert.Null(run());
        Host.Close(main);
    }

    [Fact]
    public void IntegrateWritesAnAssociationWhoseCommandImportsTheFile()
    {
        FrmMain main = Host.Main();
        // The first click is expected to remove both keys and the second to write them back.
        Item(main, "MsiIntegrate").PerformClick();
        Assert.Null(Registry.ClassesRoot.OpenSubKey(".wfp"));
        Assert.Null(Registry.ClassesRoot.OpenSubKey("wfpfile"));
        Item(main, "MsiIntegrate").PerformClick();
        Assert.Equal("wfpfile", Registry.ClassesRoot.OpenSubKey(".wfp").GetValue(""));
        string command = (string)Registry.ClassesRoot.OpenSubKey(@"wfpfile\shell\open\command").GetValue("");
        // The opened file is passed as %1, followed by the -e flag.
        Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\" -e", command);
        Host.Close(main);

        // The shell puts the file in place of %1 and splits the command into arguments.
        string[] args = Regex.Matches(command.Replace("%1", Host.Preset("Shell")), "\"([^\"]*)\"|(\\S+)")
            .Cast<Match>().Skip(1).Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
        // Starting with these arguments imports the file, as the shell would.
        main = Host.Main("", args);
        Assert.Equal(new object[] { "Shell (0 elements)" }, main.CbxPresets.Items.Cast<object>());
        Host.Close(main);
    }

    [Fact]
    public void MinimizeHidesToTheTrayOnlyWhileTickedAndTheTrayShowsOrExits()
    {
        // Minimized through the window manager that stubs/run starts on its Xvfb, as a user minimizes.
        FrmMain main = Host.Main("MinimizeToTray=False\n");
        // The tray's Show item is available only while the window is hidden in the tray.
        ToolStripMenuItem show = Host.Get<ToolStripMenuItem>(main, "CmiShow");
        main.WindowState = FormWindowState.Minimized;
        // The condition never holds, so this just waits half a second for the minimize to settle.
        // With the option off, the window stays visible.
        Host.Until(() => false, 0.5);
        Assert.True(main.Visible);
        Assert.False(show.Available);

        main.WindowState = FormWindowState.Normal;
        Host.Until(() => false, 0.5);
        // Ticked now, the next minimize should hide the window.
        Item(main, "MsiMinimizeTray").Checked = true;
        main.WindowState = FormWindowState.Minimized;
        Assert.True(Host.Until(() => !main.Visible));
        Assert.True(show.Available);
        Host.Click(main, "showToolStripMenuItem_Click");
        // Restored and painted: the empty list shows its own colour on the screen.
        ListView list = Host.Get<ListView>(main, "LsvList");
        // A check of the flags alone can pass before the window is painted again, so the test
        // polls the screen pixel instead.
        Assert.True(Host.Until(() => ScreenColor(list) == list.BackColor.ToArgb()));
        Assert.Equal(FormWindowState.Normal, main.WindowState);
        Assert.True(main.Visible);
        Assert.False(show.Available);

        Host.Close(main);

        main = Host.Main("MinimizeToTray=True\n");
        // The config is deleted first, so finding it again proves that Exit from the tray rewrote
        // it.
        File.Delete(FrmMain.ConfigPath);
        Host.Get<ToolStripMenuItem>(main, "CmiExit").PerformClick();
        Host.Close(main);
        // Closing must also hide the tray icon.
        Assert.False(Host.Get<NotifyIcon>(main, "NtiMain").Visible);
        Assert.Contains("MinimizeToTray=True", File.ReadAllText(FrmMain.ConfigPath));
    }

    // The colour on the screen in the middle of the control.
    private static int ScreenColor(Control control)
    {
        using (Bitmap pixel = new Bitmap(1, 1))
        {
            using (Graphics g = Graphics.FromImage(pixel))
                g.CopyFromScreen(control.PointToScreen(new Point(control.Width / 2, control.Height / 2)), Point.Empty, pixel.Size);
            return pixel.GetPixel(0, 0).ToArgb();
        }
    }

    [Fact]
    public void ShowPresetsFolderOpensExplorerOnIt()
    {
        FrmMain main = Host.Main();
        Host.Click(main, "MsiShowPresets_Click");
        Assert.True(Host.Until(() => File.Exists(Host.Explorer)));
        // The file that Explorer writes holds the opened path; Trim drops the line break after it.
        Assert.Equal(FrmMain.PresetsPath, File.ReadAllText(Host.Explorer).Trim());
        Host.Close(main);
    }

    [Fact]
    public void AboutShowsTheNameAndTheVersion()
    {
        FrmMain main = Host.Main();
        string[] labels = null;
        using (new Dialogs(f =>
        {
            // Records the text of each label and closes the dialog with OK.
            labels = f.Controls.OfType<Label>().Select(l => l.Text).ToArray();
            f.DialogResult = DialogResult.OK;
        }))
            Host.Click(main, "aboutToolStripMenuItem_Click");
        Assert.Equal(new[] { "WinFavs", "Version 1.0.0" }, labels);
        Host.Close(main);
    }
}
