/*
 * Exercises the preset features of the main form: browsing, creating, editing, deleting, applying,
 * opening, refreshing, searching and scanning the .wfp files kept in FrmMain.PresetsPath. Each
 * test builds a form with Host.Main from config text and preset files, drives it by calling its
 * handlers by name, and ends with Host.Close. The callbacks handed to Dialogs stand, in order, for
 * the dialogs a click is expected to open, and d.Texts holds the message texts read back. Results
 * are checked through the combo entries, written "Name (n element)" or "Name (n elements)", and
 * through the files on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFavs;
using Xunit;

public class PresetTests
{
    /// <summary>
    /// The trailing slash is cut so the path compares equal to the folder paths the form stores and
    /// reads back; for example "/tmp/" becomes "/tmp".
    /// </summary>
    private static readonly string Temp = Path.GetTempPath().TrimEnd('/');

    /// <summary>
    /// Bare file names in the presets folder, sorted so assertions don't depend on the order the
    /// directory returns them in.
    /// </summary>
    private static List<string> PresetFiles()
    {
        return Directory.GetFiles(FrmMain.PresetsPath).Select(Path.GetFileName).OrderBy(f => f).ToList();
    }

    /// <summary>
    /// Matches on the name followed by " (", so "A" picks "A (1 element)" but not "AB (0
    /// elements)". When nothing matches, FindIndex gives -1, which clears the selection.
    /// </summary>
    private static void Select(FrmMain main, string name)
    {
        main.CbxPresets.SelectedIndex = main.CbxPresets.Items.Cast<string>().ToList().FindIndex(i => i.StartsWith(name + " ("));
    }

    [Fact]
    public void BrowseListsTheSelectedPresetsEntriesAndSwitchesTheView()
    {
        // Host.Preset takes a preset name, then pairs of shortcut name and folder; B's second
        // folder doesn't exist.
        FrmMain main = Host.Main("", Host.Preset("A", "One", Temp), Host.Preset("B", "Two", Temp, "Three", "/no/such"));
        var list = Host.Get<ListView>(main, "LsvList");
        // Switching A, B, A, B checks that each selection rebuilds the list: after four switches
        // only B's two entries are shown and the image list holds two images, not one set per
        // switch.
        Select(main, "A");
        Select(main, "B");
        Select(main, "A");
        Select(main, "B");

        Assert.Equal(new[] { "Three", "Two" }, Host.Items(list));
        Assert.Equal(2, Host.Get<ImageList>(main, "ImgList").Images.Count);
        // The handler takes the view from its sender, so passing MsiList as the sender puts the
        // list into View.List.
        Host.Call(main, "MsiLarge_Click", Host.Get<ToolStripMenuItem>(main, "MsiList"), EventArgs.Empty);
        Assert.Equal(View.List, list.View);
        Host.Close(main);
    }

    [Fact]
    public void CreateNewRefusesAnEmptyNameThenSavesTheNamedPresetWithItsFolders()
    {
        FrmMain main = Host.Main();
        // The first save runs with an empty name and brings up the refusal message, which is the
        // second dialog and is answered OK. The name is then set, Add opens the folder browser
        // (the third dialog), and the second save stores the preset.
        Action<Form> edit = f =>
        {
            Host.Click(f, "BtnSave_Click");
            Host.Get<TextBox>(f, "TxtName").Text = "Docs";
            Host.Click(f, "BtnAdd_Click");
            Host.Click(f, "BtnSave_Click");
        };
        Action<Form> browse = f =>
        {
            // The chosen folder is Temp, so the saved preset holds exactly one folder.
            Host.Get<FolderBrowserDialog>(f, "owner").SelectedPath = Temp;
            f.DialogResult = DialogResult.OK;
        };
        using (var d = new Dialogs(edit, Host.Reply(DialogResult.OK), browse))
        {
            Host.Call(main, "BtnNew_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
            // The refusal message is the second recorded text, after the editor form itself.
            Assert.Equal("Please enter a name for the preset!", d.Texts[1]);
        }

        // One folder gives the singular "element".
        Assert.Equal(new object[] { "Docs (1 element)" }, main.CbxPresets.Items.Cast<object>());
        Assert.Contains("LinkPath=\"" + Temp + "\"", File.ReadAllText(FrmMain.PresetsPath + @"\Docs.wfp"));
        Host.Close(main);
    }

    [Fact]
    public void NewFromCurrentSetupReadsTheAppliedShortcutsAndAUrlFile()
    {
        // Backup prompting and opening Explorer are switched off, so applying Work opens only the
        // result message, which is answered OK.
        FrmMain main = Host.Main("PromptForBackup=False\nOpenExplorer=False\n", Host.Preset("Work", "Temp", Temp));
        List<string> entries = null;
        Action<Form> look = f =>
        {
            entries = Host.Get<ListView>(f, "LsvEntries").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.Tag).OrderBy(e => e).ToList();
            f.DialogResult = DialogResult.Cancel;
        };
        using (new Dialogs(Host.Reply(DialogResult.OK), look))
        {
            Host.Click(main, "MsiApply_Click");
            // The .url file is written into the links folder after applying, so building from the
            // current setup has to read the applied shortcut and an Internet shortcut together.
            File.WriteAllText(Host.Links + @"\Site.url", "[InternetShortcut]\r\nURL=https://example.org/\r\n");
            Host.Click(main, "MsiFromSetup_Click");
        }

        // Entries are "Text=Tag", sorted: the .url contributes its URL and the shortcut its target
        // folder.
        Assert.Equal(new[] { "Site=https://example.org/", "Temp=" + Temp }, entries);
        Host.Close(main);
    }

    [Fact]
    public void NewFromSelectedPresetOrDefaultOpensPrefilledAndCancelWritesNothing()
    {
        FrmMain main = Host.Main("", Host.Preset("A", "One", Temp));
        var seen = new List<string>();
        // The same callback serves both dialogs. It records the entries, renames to "Other" and
        // cancels, so nothing named Other may be written.
        Action<Form> look = f =>
        {
            seen.Add(string.Join(",", Host.Items(Host.Get<ListView>(f, "LsvEntries"))));
            Host.Get<TextBox>(f, "TxtName").Text = "Other";
            Host.Get<Button>(f, "BtnCancel").PerformClick();
        };
        using (new Dialogs(look, look))
        {
            Host.Click(main, "MsiFromPreset_Click");
            Host.Click(main, "MsiFromDefault_Click");
        }

        // From the selected preset the editor shows A's single entry; from the default it shows
        // Desktop and Downloads.
        Assert.Equal(new[] { "One", "Desktop,Downloads" }, seen);
        Assert.Equal(new[] { "A.wfp" }, PresetFiles());
        Host.Close(main);
    }

    [Fact]
    public void EditUnderANewNameReplacesTheOldFile()
    {
        // Renaming in the editor and saving must leave only the new file, with no copy under the
        // old name.
        FrmMain main = Host.Main("", Host.Preset("Old", "One", Temp));
        using (new Dialogs(f =>
        {
            Host.Get<TextBox>(f, "TxtName").Text = "New";
            Host.Click(f, "BtnSave_Click");
        }))
            Host.Click(main, "MsiEdit_Click");

        Assert.Equal(new[] { "New.wfp" }, PresetFiles());
        Assert.Equal(new object[] { "New (1 element)" }, main.CbxPresets.Items.Cast<object>());
        Host.Close(main);
    }

    [Fact]
    public void RemoveAsksFirstNoKeepsThePresetYesDeletesIt()
    {
        // Presets made with only a name have no links and show "0 elements".
        FrmMain main = Host.Main("", Host.Preset("A"), Host.Preset("B"));
        Select(main, "A");
        // The first delete is answered No and the second Yes; the count is checked in between to
        // show that No kept both presets.
        using (new Dialogs(Host.Reply(DialogResult.No), Host.Reply(DialogResult.Yes)))
        {
            Host.Click(main, "MsiDelete_Click");
            Assert.Equal(2, main.CbxPresets.Items.Count);
            Host.Click(main, "MsiDelete_Click");
        }

        Assert.Equal(new object[] { "B (0 elements)" }, main.CbxPresets.Items.Cast<object>());
        Assert.Equal(new[] { "B.wfp" }, PresetFiles());
        Host.Close(main);
    }

    [Fact]
    public void ApplyBacksUpOnYesReplacesTheLinksAndReportsAMissingFolder()
    {
        // Gone points at a folder that doesn't exist, so the apply can only partly succeed.
        // OpenExplorer=True makes a successful apply open Explorer.
        FrmMain main = Host.Main("OpenExplorer=True\n", Host.Preset("Work", "Temp", Temp, "Gone", "/no/such"));
        File.WriteAllText(Host.Links + @"\Old.url", "[InternetShortcut]\nURL=" + Temp);
        // For each of the two applies, the backup prompt is answered Yes and the result message
        // OK.
        using (var d = new Dialogs(Host.Reply(DialogResult.Yes), Host.Reply(DialogResult.OK), Host.Reply(DialogResult.Yes), Host.Reply(DialogResult.OK)))
        {
            Host.Click(main, "MsiApply_Click");
            Host.Click(main, "MsiApply_Click");
            // The second recorded text is the first apply's result, a partial failure caused by
            // the missing folder.
            Assert.Equal("The preset (Work) was not fully applied because of some errors. Some shortcuts might be missing.", d.Texts[1]);
        }

        // Applying replaces the links folder: Old.url is gone, Gone is skipped, and only Temp.lnk
        // is left, pointing at Temp.
        string[] links = Directory.GetFiles(Host.Links);
        Assert.Equal(new[] { "Temp.lnk" }, links.Select(Path.GetFileName));
        Assert.Equal(Temp, FrmMain.GetLnkTarget(links[0]));
        // The first backup holds the link that was there before. The second cannot reuse
        // Backup.wfp, so it is written as "Backup (1).wfp" and holds the Temp link from the first
        // apply.
        Assert.Contains("LinkName=\"Old\"", File.ReadAllText(FrmMain.PresetsPath + @"\Backup.wfp"));
        Assert.Contains("LinkName=\"Temp\"", File.ReadAllText(FrmMain.PresetsPath + @"\Backup (1).wfp"));
        // Explorer is opened without waiting for it, so the test polls until its output file
        // appears.
        Assert.True(Host.Until(() => File.Exists(Host.Explorer)));
        Host.Close(main);
    }

    [Fact]
    public void ApplyFromTheTrayMenuCancelAbortsAndNoSkipsTheBackup()
    {
        FrmMain main = Host.Main("OpenExplorer=False\n", Host.Preset("Work", "Temp", Temp));
        ToolStripItem item = Host.Get<ToolStripMenuItem>(main, "CmiPresets").DropDownItems[0];
        // Cancel on the backup prompt aborts the first apply with nothing written. No on the
        // second prompt skips the backup, applies the preset, and brings up the success message as
        // the third text.
        using (var d = new Dialogs(Host.Reply(DialogResult.Cancel), Host.Reply(DialogResult.No), Host.Reply(DialogResult.OK)))
        {
            item.PerformClick();
            Assert.Empty(Directory.GetFiles(Host.Links));
            item.PerformClick();
            Assert.Equal("The preset (Work) was successfully applied!", d.Texts[2]);
        }

        Assert.Single(Directory.GetFiles(Host.Links));
        // With the backup skipped, no Backup.wfp file sits beside Work.wfp.
        Assert.Equal(new[] { "Work.wfp" }, PresetFiles());
        Host.Close(main);
    }

    [Fact]
    public void OpenCopiesTheChosenFilesIntoPresets()
    {
        FrmMain main = Host.Main();
        // The preset file is made outside the presets folder, so opening it must copy it in.
        string file = Host.Preset("Opened", "Temp", Temp);
        using (new Dialogs(f =>
        {
            // The callback types the file's path into the open dialog's file name box and presses
            // its open button.
            var dialog = Host.Get<FileDialog>(f, "owner");
            Host.Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
            Host.Get<Button>(dialog, "openSaveButton").PerformClick();
        }))
            Host.Click(main, "MsiOpen_Click");

        Assert.Equal(new object[] { "Opened (1 element)" }, main.CbxPresets.Items.Cast<object>());
        Host.Close(main);
    }

    [Fact]
    public void RefreshRescansAndAutoRefreshFollowsItsSetting()
    {
        FrmMain main = Host.Main("AutoRefresh=False\n");
        // With auto refresh off, a file copied in is not picked up: after a three-second wait,
        // during which the condition never holds, the combo is still empty until Refresh rescans.
        File.Copy(Host.Preset("Manual"), FrmMain.PresetsPath + @"\Manual.wfp");
        Host.Until(() => false, 3);
        Assert.Empty(main.CbxPresets.Items);
        Host.Click(main, "MsiRefresh_Click");
        Assert.Single(main.CbxPresets.Items);
        Host.Close(main);

        main = Host.Main("AutoRefresh=True\n");
        File.Copy(Host.Preset("Auto"), FrmMain.PresetsPath + @"\Auto.wfp");
        // With auto refresh on, the new file must show up without a click while Until polls.
        Assert.True(Host.Until(() => main.CbxPresets.Items.Count == 1));
        Host.Close(main);
    }

    [Fact]
    public void SearchSelectsAPresetByNameIgnoringCaseAndEscapeClosesTheBox()
    {
        FrmMain main = Host.Main("", Host.Preset("Alpha"), Host.Preset("Beta"));
        Select(main, "Alpha");
        var search = Host.Get<TextBox>(main, "TxtSearch");
        Action<string, Keys> type = (text, key) =>
        {
            search.Text = text;
            Host.Call(main, "TxtSearch_KeyDown", search, new KeyEventArgs(key));
        };
        // Search shows the text box. Return with no match keeps it open and leaves Alpha selected.
        Host.Click(main, "BtnSearch_Click");
        Assert.True(search.Visible);

        type("nobody", Keys.Return);
        Assert.True(search.Visible);
        Assert.StartsWith("Alpha", (string)main.CbxPresets.SelectedItem);
        // "BETA" selects Beta regardless of case and hides the box.
        type("BETA", Keys.Return);
        Assert.False(search.Visible);
        Assert.StartsWith("Beta", (string)main.CbxPresets.SelectedItem);

        Host.Click(main, "BtnSearch_Click");
        // Escape hides the box even when it is empty.
        type("", Keys.Escape);
        Assert.False(search.Visible);
        Host.Close(main);
    }

    [Fact]
    public void ScanSkipsIncompleteLinksDropsBrokenFilesAndKeepsItsListsAligned()
    {
        string broken = Path.Combine(Path.GetTempPath(), "Broken.wfp");
        // The XML is cut off after "Name=", so it can't be parsed.
        File.WriteAllText(broken, "<Preset Name=");
        string partial = Path.Combine(Path.GetTempPath(), "Partial.wfp");
        // Of its two links, only Ok has both a name and a path, so Partial should count one
        // element.
        File.WriteAllText(partial, "<Preset Name=\"Partial\"><Link LinkName=\"NoPath\" /><Link LinkName=\"Ok\" LinkPath=\"/tmp\" /></Preset>");
        FrmMain main = Host.Main("", broken, partial, Host.Preset("Zed"));

        // Names are the combo texts before " (". The broken file is dropped, and the combo, the
        // tray submenu and the search autocomplete list must hold the same names in the same
        // order.
        List<string> names = main.CbxPresets.Items.Cast<string>().Select(i => i.Substring(0, i.IndexOf(" ("))).ToList();
        Assert.Equal(new[] { "Partial", "Zed" }, names.OrderBy(n => n));
        Assert.Contains("Partial (1 element)", main.CbxPresets.Items.Cast<string>());
        Assert.Equal(names, Host.Get<ToolStripMenuItem>(main, "CmiPresets").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        Assert.Equal(names, Host.Get<TextBox>(main, "TxtSearch").AutoCompleteCustomSource.Cast<string>());
        Host.Close(main);
    }

    [Fact]
    public void OpenFilesSkipsFilesThatAreNotPresetsOrAlreadyInPresets()
    {
        FrmMain main = Host.Main("", Host.Preset("Kept"));
        string notes = Path.Combine(Path.GetTempPath(), "notes.txt");
        File.WriteAllText(notes, "not a preset");

        // The cast to object keeps the array as a single argument instead of it being taken as the
        // argument list. notes.txt is not a preset, and Kept.wfp is already in the presets folder,
        // so neither may add or overwrite a file.
        Host.Call(main, "OpenFiles", (object)new[] { notes, FrmMain.PresetsPath + @"\Kept.wfp" });

        Assert.Equal(new[] { "Kept.wfp" }, PresetFiles());
        Assert.Contains("Kept", File.ReadAllText(FrmMain.PresetsPath + @"\Kept.wfp"));
        Host.Close(main);
    }
}
