/*
 * Manages presets of folder shortcuts. Each preset is an XML .wfp file in the presets folder that
 * lists named folder paths, and applying one replaces the .lnk and .url files in the user's Links
 * folder with shortcuts to those folders. The constructor copies .wfp files passed as arguments
 * into the presets folder, loads settings from the INI config into checked menu items and scans
 * the folder. ScanForPresets rebuilds _loadedPresets, the combo box, the search autocomplete list
 * and the tray submenu in one pass, and every handler finds the current preset through
 * CbxPresets.SelectedIndex. The file watcher and the create, edit, delete and open actions all end
 * with a rescan, settings are written back when the form closes, and update checks run on a
 * separate thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net;
using System.Xml.Linq;
using System.Threading;
using Caveo;
using Shell32;
using WinFavs.Classes;
using WinFavs.Properties;
using IWshRuntimeLibrary;
using File = System.IO.File;

namespace WinFavs
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Both paths sit under the user's Documents (Personal) folder and are static, so static
        /// members such as SavePreset can build file paths without an instance.
        /// </summary>
        public static readonly string PresetsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\WinFavs\Presets";
        public static readonly string ConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\WinFavs\Config.ini"; 
        /// <summary>
        /// ApplyPreset deletes and recreates shortcuts in this folder, and PresetFromSetup reads
        /// them back into a preset.
        /// </summary>
        private readonly string LinksPath = Environment.GetEnvironmentVariable("USERPROFILE") + @"\Links";
        /// <summary>
        /// Kept index-aligned with CbxPresets.Items and the tray submenu: entry i in each describes
        /// the same preset, because ScanForPresets fills all three from the same loop order.
        /// </summary>
        private List<Preset> _loadedPresets = new List<Preset>();
        // ReSharper disable once InconsistentNaming
        private Configurator _c = new Configurator();
        /// <summary>
        /// Cleared after the first tray balloon, so the tip appears at most once per run.
        /// </summary>
        private bool _showMessage = true;
        
        /// <summary>
        /// args are file paths, for example from the shell open command registered by Associate.
        /// Only existing .wfp files outside the presets folder are used, and anything else is
        /// ignored by OpenFiles.
        /// </summary>
        public FrmMain(IEnumerable<string> args)
        {
            // Check if another instance of the app is running
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Count() > 1)
            {
                // Instances are counted by process name. A second copy shows this message and
                // kills itself before the log, folders or controls are created.
                MessageBox.Show("Another instance of the app is currently running. This one will close!");
                Process.GetCurrentProcess().Kill();
                return;
            }

            // The log is opened before anything else logs, and FrmMain_FormClosing closes it.
            UnLogger.OpenLog();
            UnLogger.Log("Starting app...", UnLogger.Mode.Start, 0, UnLogger.LogType.Info, true);
            // To avoid threading errors
            // Might break if the app is migrated to WPF
            CheckForIllegalCrossThreadCalls = false;
            
            // Create Presets folder
            Directory.CreateDirectory(PresetsPath);
            
            // Controls must exist before Configure and ScanForPresets, which set menu checks, the
            // list view and the combo box.
            InitializeComponent();

            // Files are copied before the scan below so that they are listed on the first load.
            OpenFiles(args);

            // A missing config file is treated as the first run. Here the registry entries are
            // written without the administrator check that the menu handlers apply.
            if (!File.Exists(ConfigPath))
            {
                // Add to start and associate (automatically) on the first time running
                AddToStart();
                Associate();
            }

            // The watcher path is set after the presets folder has been created above, because a
            // watcher needs an existing directory.
            FswPresets.Path = PresetsPath;
            Configure();
            ScanForPresets();
            // Select the last viewed preset
            int presetIndex = _loadedPresets.FindIndex(x => x.Name == _c.Configure("Main", "LastViewed", ""));
            if (CbxPresets.Items.Count > 0 && presetIndex >= 0) CbxPresets.SelectedIndex = presetIndex;
            
            UnLogger.Log("Finished loading ({0})", UnLogger.Mode.Stop, 0, UnLogger.LogType.Info, true);
        }
        
        // Quick save
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            UnLogger.Log("Saving settings...", UnLogger.Mode.Start, 1, UnLogger.LogType.Info, true);
            // Every setting is written on each close, whether the form was closed from the File
            // menu, the tray menu or the window itself.
            _c.AddValue("Main", "StartWithWindows", MsiStart.Checked, false);
            _c.AddValue("Main", "CheckForUpdates", MsiCheckOnStart.Checked, false);
            _c.AddValue("Main", "Integrate", MsiIntegrate.Checked, false);
            _c.AddValue("Main", "PromptForBackup", MsiPromptBackup.Checked, false);
            _c.AddValue("Main", "OpenExplorer", MsiOpenExplorer.Checked, false);
            _c.AddValue("Main", "MinimizeToTray", MsiMinimizeTray.Checked, false);
            // The view is stored as its position in the View submenu (0 to 3), the same index that
            // SelectView takes on the next start.
            _c.AddValue("Main", "View", GetViewIndex(), false);
            _c.AddValue("Main", "AutoRefresh", MsiAutoRefresh.Checked, false);
            // The preset name is saved instead of the index, because file order can change between
            // runs.
            _c.AddValue("Main", "LastViewed", CbxPresets.SelectedIndex != -1 ? _loadedPresets[CbxPresets.SelectedIndex].Name : "", false);
            _c.Save(Configurator.FileType.Ini);
            // Remove notifier
            NtiMain.Visible = false;
            UnLogger.Log("Finished saving ({0})", UnLogger.Mode.Stop, 1, UnLogger.LogType.Info, true);
            UnLogger.CloseLog();
        }

        private void FrmMain_Resize(object sender, EventArgs e)
        {
            // Only minimizing with "Minimize to tray" ticked hides the window to the tray; the balloon
            // tip is shown only on the first minimize per run.
            if (WindowState != FormWindowState.Minimized || !MsiMinimizeTray.Checked) return;
            // The Show item is made visible only while the window is hidden, so the tray menu
            // offers it only then.
            CmiShow.Visible = true;
            Visible = false;
            if (!_showMessage) return;
            _showMessage = false;
            // The balloon is shown for 5000 ms.
            NtiMain.ShowBalloonTip(5000);
        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CmiShow.Visible = false;
            // Shown, then restored: restored while hidden, the window comes back unpainted. Showing a
            // minimized window raises Resize under Mono, which would hide it to the tray again.
            Resize -= FrmMain_Resize;
            Visible = true;
            Resize += FrmMain_Resize;
            WindowState = FormWindowState.Normal;
        }

        private void CbxPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the list view from the entries of the preset at the same index in
            // _loadedPresets.
            GetIcons(_loadedPresets[CbxPresets.SelectedIndex].Entries); // Get link icons from the selected preset
        }

        private void MsiFromSetup_Click(object sender, EventArgs e)
        {
            // The preset built from the current Links folder has an empty name and is opened with
            // edit set to false.
            ShowEdit(PresetFromSetup(), false);
        }
        
        private void MsiShowPresets_Click(object sender, EventArgs e)
        {
            // The path is quoted so that folders with spaces open correctly.
            Process.Start("explorer", "\"" + PresetsPath + "\"");
        }

        private void MsiExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which saves the settings.
            Close();
        }

        private void MsiDelete_Click(object sender, EventArgs e)
        {
            // The confirmation and the rescan are done inside DeletePreset.
            DeletePreset(CbxPresets.SelectedIndex);
        }
        
        private void MsiRefresh_Click(object sender, EventArgs e)
        {
            ScanForPresets();
        }

        private void MsiNewPreset_Click(object sender, EventArgs e)
        {
            // A new preset starts with no name and an empty entry list.
            var p = new Preset { Entries = new List<Shortcut>() };
            ShowEdit(p, false);
        }

        private void MsiAutoRefresh_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked before Click runs, so the watcher follows
            // the new state.
            FswPresets.EnableRaisingEvents = MsiAutoRefresh.Checked;
        }

        private void MsiEdit_Click(object sender, EventArgs e)
        {
            // The loaded preset itself is passed, with edit set to true.
            ShowEdit(_loadedPresets[CbxPresets.SelectedIndex], true);
        }

        private void TmrCheckEnable_Tick(object sender, EventArgs e)
        {
            // Polled every 10 ms by the timer set up in the designer instead of being updated on
            // each change. Every preset-dependent command is enabled only while at least one
            // preset is loaded.
            MsiEdit.Enabled = MsiApply.Enabled = MsiDelete.Enabled = BtnEdit.Enabled = BtnApply.Enabled =
            BtnDelete.Enabled = MsiFromPreset.Enabled = CsiFromPreset.Enabled = CmiPresets.Enabled =
            CbxPresets.Items.Count > 0;
        }

        private void MsiApply_Click(object sender, EventArgs e)
        {
            ApplyPreset(_loadedPresets[CbxPresets.SelectedIndex]); // Apply the selected preset
        }

        private void FswPresets_Changed(object sender, FileSystemEventArgs e)
        {
            // Created, Changed, Deleted and Renamed events all end here. SynchronizingObject is
            // the form, so the rescan runs on the UI thread.
            ScanForPresets();
        }
        
        private void MsiCheckForUpdates_Click(object sender, EventArgs e)
        {
            // A non-silent check also reports the up-to-date and failure results.
            CheckForUpdates(false);
        }

        private void MsiFromDefault_Click(object sender, EventArgs e)
        {
            // Default preset
            var p = new Preset
            {
                Entries = new List<Shortcut>
                {
                    new Shortcut
                    {
                        // The default preset points at the Desktop folder and at Downloads, which
                        // is built from USERPROFILE because there is no SpecialFolder value for
                        // it.
                        Name = "Desktop",
                        Path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                    },
                    new Shortcut
                    {
                        Name = "Downloads",
                        Path = Environment.GetEnvironmentVariable("USERPROFILE") + @"\Downloads"
                    }
                }
            };
            ShowEdit(p, false);
        }

        private void MsiCheckOnStart_Click(object sender, EventArgs e)
        {
            // Clicking this item runs a silent check immediately, whether it was just ticked or
            // unticked.
            CheckForUpdates(true);
        }

        private void MsiStart_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked. A non-administrator gets it flipped back
            // by CancelIfNotAdmin, and otherwise the new state decides between adding and
            // removing.
            if (!CancelIfNotAdmin(MsiStart)) return;
            if (!MsiStart.Checked) RemoveFromStart(); else AddToStart();
        }

        private void MsiIntegrate_Click(object sender, EventArgs e)
        {
            if (!CancelIfNotAdmin(MsiIntegrate)) return;
            // Associate and Dissociate write under HKEY_CLASSES_ROOT.
            if (!MsiIntegrate.Checked) Dissociate(); else Associate();
        }

        private void MsiFromPreset_Click(object sender, EventArgs e)
        {
            // The selected preset is opened with edit set to false, so it serves as the base for a
            // new one.
            Preset p = _loadedPresets[CbxPresets.SelectedIndex];
            ShowEdit(p, false);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FrmAbout().ShowDialog();
        }

        private void BtnNew_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // This acts as a split button: the left 7/8 of the width creates a new preset. With
            // the designer width of 139, 139*7/8 is 121 in integer math, so clicks at X 121 or
            // more toggle the dropdown menu.
            if (e.X < BtnNew.Width*7/8)
            {
                MsiNewPreset_Click(null, null);
            }
            else if (CmsSplit.Visible)
            {
                CmsSplit.Visible = false;
            }
            else CmsSplit.Show(BtnNew, 0, BtnNew.Height);
        }

        private void MsiFeedback_Click(object sender, EventArgs e)
        {
            new FrmFeedback().ShowDialog();
        }

        private void MsiOpen_Click(object sender, EventArgs e)
        {
            // Multiselect lets several .wfp files be imported at once.
            var fd = new OpenFileDialog
            {
                Filter = "WinFavs preset file (*.wfp)|*.wfp",
                InitialDirectory = PresetsPath,
                Title = "Open preset file",
                Multiselect = true
            };
            if (fd.ShowDialog() != DialogResult.OK) return;
            // OpenFiles skips files already in the presets folder and overwrites same-named
            // copies. The rescan then lists them.
            OpenFiles(fd.FileNames);
            ScanForPresets();
        }

        private void MsiLarge_Click(object sender, EventArgs e)
        {
            // Four View items share this handler. The sender's position in the submenu (Large 0,
            // Small 1, List 2, Tile 3) is the index SelectView maps to a ListView mode.
            SelectView(MsiView.DropDownItems.IndexOf((ToolStripMenuItem)sender));
        }

        private void GetIcons(IEnumerable<Shortcut> pathCollection)
        {
            // Both lists are cleared together so that Count - 1 below is always the icon that was
            // just added for the same item.
            LsvList.Items.Clear(); // Probably not efficient (yet?)
            ImgList.Images.Clear();
            foreach (Shortcut sc in pathCollection)
            {
                ImgList.Images.Add(FolderIcon.GetIcon(sc.Path));
                var i = new ListViewItem(sc.Name, ImgList.Images.Count - 1);
                LsvList.Items.Add(i);
            }
        }

        private void ScanForPresets()
        {
            UnLogger.Log("Scanning for presets...", UnLogger.Mode.Start, 3, UnLogger.LogType.Info, true);
            // When the folder is missing it is recreated and the method returns without clearing
            // the lists, so the previously shown presets remain.
            if (!Directory.Exists(PresetsPath))
            {
                Directory.CreateDirectory(PresetsPath);
                return;
            }
            string previousName = "";
            // The selected preset's name is remembered so that it can be reselected after the
            // rebuild.
            if (_loadedPresets.Count > 0) previousName = _loadedPresets[CbxPresets.SelectedIndex].Name;
            // Cleanup
            _loadedPresets.Clear();
            CbxPresets.Items.Clear();
            ImgList.Images.Clear();
            LsvList.Items.Clear();
            CmiPresets.DropDownItems.Clear();
            TxtSearch.AutoCompleteCustomSource.Clear();
            
            foreach (string file in Directory.GetFiles(PresetsPath))
            {
                // EndsWith here is case-sensitive, so a file named "A.WFP" is not listed.
                if (!file.EndsWith(".wfp")) continue; // WFP = WinFavs preset
                Preset p = ReadPreset(file);
                // Files that fail to parse are logged by ReadPreset and left out of every list,
                // which keeps the indices aligned.
                if (p.HasFailedLoading) continue;
                // For example, a preset named Work with 1 entry shows as "Work (1 element)", and
                // with 3 entries as "Work (3 elements)".
                CbxPresets.Items.Add(String.Format("{0} ({1} element{2})", p.Name, p.Entries.Count, p.Entries.Count == 1 ? "" : "s")); // Populate presets combobox
                TxtSearch.AutoCompleteCustomSource.Add(p.Name);
                _loadedPresets.Add(p); // Add to presets list
            }
            
            // Populate presets menu strip
            var i = 0;
            foreach (var prs in _loadedPresets)
            {
                // Tag holds the preset's index in _loadedPresets, which tmi_Click reads back.
                var buffer = new ToolStripMenuItem(prs.Name)
                {
                    Tag = i, Text = prs.Name
                };
                CmiPresets.DropDownItems.Add(buffer);
                i++;
                buffer.Click += tmi_Click;
            }

            // Select the old one if created, updated or deleted
            if (CbxPresets.Items.Count > 0)
            {
                // The preset is reselected by name. If it was deleted or renamed, FindIndex
                // returns -1 and the next line falls back to the first preset.
                CbxPresets.SelectedIndex = previousName != "" ? _loadedPresets.FindIndex(x => x.Name == previousName) : 0;
                if (CbxPresets.SelectedIndex == -1) CbxPresets.SelectedIndex = 0;
            }

            UnLogger.Log("Found " + CbxPresets.Items.Count + " preset(s) ({0})", UnLogger.Mode.Stop, 3, UnLogger.LogType.Info, true);
        }

        private void tmi_Click(object sender, EventArgs e)
        {
            // The Tag index is valid until the next rescan, which rebuilds these items together
            // with _loadedPresets.
            ApplyPreset(_loadedPresets[Convert.ToInt32(((ToolStripMenuItem)(sender)).Tag)]);
        }

        private Preset ReadPreset(string filePath)
        {
            var p = new Preset();
            try
            {
                // Expected format: a root element with a Name attribute and Link children carrying
                // LinkName and LinkPath attributes, the same layout SavePreset writes.
                XDocument xml = XDocument.Load(filePath);
                // A root without a Name attribute throws here, and the catch below marks the
                // preset as failed.
                p.Name = xml.Root.Attribute("Name").Value;


                p.FileName = filePath;
                p.Entries = new List<Shortcut>(); // Link list

                foreach (XElement e in xml.Root.Elements("Link"))
                {
                    XAttribute linkName = e.Attribute("LinkName");
                    XAttribute linkPath = e.Attribute("LinkPath");
                    // Link elements missing either attribute are skipped without logging.
                    if (linkName == null || linkPath == null) continue;
                    p.Entries.Add(new Shortcut { Name = linkName.Value, Path = linkPath.Value });
                }
                return p;
            }
            catch (Exception ex)
            {
                UnLogger.Log(String.Format("Exception while reading preset: {0} ({1})", ex.Message, filePath), UnLogger.LogType.Error, true);
                // The preset is flagged and returned instead of throwing, so the scan can move on
                // to the next file.
                p.HasFailedLoading = true;
                return p;
            }
        }
        
        public static void SavePreset(Preset p)
        {
            UnLogger.Log("Saving preset...", UnLogger.Mode.Start, 4, UnLogger.LogType.Info, true);
            var xw = new XWriter();
            // The file name comes from the preset name, so saving a preset whose name is already
            // used replaces that file.
            xw.Open(PresetsPath + "\\" + p.Name + ".wfp", true);
            // The Version attribute records the app version and is not read back by ReadPreset.
            xw.WriteElement("Preset", new Attribute("Name", p.Name), new Attribute("Version", Application.ProductVersion));
            foreach (Shortcut l in p.Entries)
            {
                xw.WriteElement("Link", true, new Attribute("LinkName", l.Name), new Attribute("LinkPath", l.Path));
            }
            xw.Close(true);
            UnLogger.Log("Saved preset ({0})", UnLogger.Mode.Stop, 4, UnLogger.LogType.Info, true);
        }

        private void DeletePreset(int presetIndex)
        {
            // Any answer other than Yes leaves the file untouched.
            if (MessageBox.Show(@"Are you sure you would like to delete this preset (" + _loadedPresets[presetIndex].Name + ")?", @"Delete confirmation", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            try
            {
                File.Delete(_loadedPresets[presetIndex].FileName);
                ScanForPresets();
            }
            catch (Exception ex)
            {
                UnLogger.Log(string.Format("Exception while deleting preset: {0} ({1})", ex.Message, _loadedPresets[presetIndex].Name), UnLogger.LogType.Error, true);
                Notifier.Show("Failed to delete preset: " + ex.Message);
            }
        }

        private void ShowEdit(Preset p, bool edit)
        {
            // The current list view mode is passed to the edit form.
            var f = new FrmEdit(p, edit, LsvList.View);
            // Only an OK result triggers a rescan.
            if (f.ShowDialog() != DialogResult.OK) return;
            ScanForPresets();
        }

        private void ApplyPreset(Preset targetPreset)
        {
            // The question is asked only when the backup setting is ticked. No applies without a
            // backup, and Cancel returns before anything in the Links folder changes.
            if (MsiPromptBackup.Checked)
            switch (MessageBox.Show("Would you like to backup your current setup?", "Backup confirmation", MessageBoxButtons.YesNoCancel))
            {
                case DialogResult.Yes:
                    Preset c = PresetFromSetup();
                    c.Name = "Backup";
                    if (File.Exists(PresetsPath + "\\" + c.Name + ".wfp"))
                    {
                        // This picks the first free name: if Backup.wfp and Backup (1).wfp both
                        // exist, the loop skips i = 1 and settles on "Backup (2)".
                        for (int i = 1; ; i++)
                        {
                            if (File.Exists(PresetsPath + "\\" + c.Name + " (" + i + ").wfp"))
                                continue;
                            c.Name = "Backup (" + i + ")";
                            break;
                        }
                    }
                    // SavePreset builds its path from Name, so this value matches the file it
                    // writes.
                    c.FileName = PresetsPath + "\\" + c.Name + ".wfp";
                    SavePreset(c);
                    break;
                case DialogResult.Cancel:
                    return;
            }
            
            UnLogger.Log(String.Format("Applying preset ({0} shortcut(s))...", targetPreset.Entries.Count), UnLogger.Mode.Start, 5, UnLogger.LogType.Info, true);
            // Only .lnk and .url files are removed. Other files in the Links folder are kept.
            foreach (var lnk in Directory.GetFiles(LinksPath))
            {
                if (!lnk.EndsWith(".lnk") && !lnk.EndsWith(".url")) continue;
                File.Delete(lnk);
            }
            bool errors = false;
            // The Where predicate calls CreateShortcut as the loop enumerates, so every entry is
            // attempted, and errors becomes true if any one fails.
            foreach (Shortcut p in targetPreset.Entries.Where(shortcut => !CreateShortcut(shortcut.Name, shortcut.Path)))
            {
                errors = true;
            }
            
            if (MsiOpenExplorer.Checked) Process.Start("explorer"); // Open Windows Explorer
            UnLogger.Log("Applied ({0})", UnLogger.Mode.Stop, 5, UnLogger.LogType.Info, true);
            // The format string is chosen by errors, and the preset name is filled into either
            // message.
            Notifier.Show(String.Format(errors ? "The preset ({0}) was not fully applied because of some errors. Some shortcuts might be missing." : "The preset ({0}) was successfully applied!", targetPreset.Name));
        }

        private bool CreateShortcut(string name, string path)
        {
            try
            {
                // Only existing directories get a shortcut. A missing folder or a file path counts
                // as a failure.
                if (!Directory.Exists(path)) return false;
                var shell = new WshShellClass();
                // The shortcut file is named after the entry: an entry named "Work" becomes
                // Work.lnk in the Links folder.
                var shortcut = shell.CreateShortcut(LinksPath + @"\" + name + @".lnk") as IWshShortcut;
                shortcut.TargetPath = path;
                shortcut.Description = "Created using WinFavs";
                shortcut.Save();
                return true;
            }
            catch (Exception ex)
            {
                UnLogger.Log("Failed to create shortcut: " + ex.Message, UnLogger.LogType.Error, true);
                return false;
            }
        }
        
        // http://stackoverflow.com/questions/312862/how-to-get-target-of-a-link-lnk-file-of-a-shortcut
        public static string GetLnkTarget(string lnkPath)
        {
            var shell = new Shell();
            // The shell namespace is opened on the link's folder and the item is looked up by file
            // name, so the path is first made absolute.
            lnkPath = Path.GetFullPath(lnkPath);
            var folder = shell.NameSpace(Path.GetDirectoryName(lnkPath));
            var folderItem = folder.Items().Item(Path.GetFileName(lnkPath));

            // The target path is read from the item's shell link object.
            var lnk = (ShellLinkObject)folderItem.GetLink;
            return lnk.Target.Path;
        }
        
        private Preset PresetFromSetup()
        {
            var p = new Preset
            {
                Name = "",
                Entries = new List<Shortcut>()
            };
            foreach (string file in Directory.GetFiles(LinksPath).Where(file => file.EndsWith(".lnk") || file.EndsWith(".url")))
            {
                // The entry name is the file name without its extension, so Projects.lnk becomes
                // "Projects".
                p.Entries.Add(new Shortcut { Name = Path.GetFileNameWithoutExtension(file), Path = GetLnkTarget(file) });
            }
            return p;
        }

        private void Configure()
        {
            UnLogger.Log("Configuring...", UnLogger.Mode.Start, 2, UnLogger.LogType.Info, true);
            _c.LoadFromFile(ConfigPath, Configurator.FileType.Ini, false);
            MsiStart.Checked = _c.Configure("Main", "StartWithWindows", true); // Default: Enabled
            MsiCheckOnStart.Checked = _c.Configure("Main", "CheckForUpdates", true); // Default: Enabled
            MsiIntegrate.Checked = _c.Configure("Main", "Integrate", true); // Default: Enabled
            MsiPromptBackup.Checked = _c.Configure("Main", "PromptForBackup", true); // Default: Enabled
            MsiOpenExplorer.Checked = _c.Configure("Main", "OpenExplorer", true); // Default: Enabled
            MsiMinimizeTray.Checked = _c.Configure("Main", "MinimizeToTray", true); // Default: Enabled
            SelectView(_c.Configure("Main", "View", 0, 3, 0)); // Default: 0
            MsiAutoRefresh.Checked = _c.Configure("Main", "AutoRefresh", true); // Default: Enabled
            // The watcher follows the stored setting, replacing the enabled state set in the
            // designer.
            FswPresets.EnableRaisingEvents = MsiAutoRefresh.Checked;
            
            // The startup check is silent: only an available update is reported.
            if(MsiCheckOnStart.Checked) CheckForUpdates(true);
            UnLogger.Log("Finished configuring ({0})", UnLogger.Mode.Stop, 2, UnLogger.LogType.Info, true);
        }

        private void CheckForUpdates(bool isSilent)
        {
            // Disable the button to prevent multiple threads from running. Kind of lazy.
            MsiCheckForUpdates.Enabled = false;
            // Network calls run on this thread, which also shows the update MessageBox and
            // re-enables the menu item. That works because CheckForIllegalCrossThreadCalls was
            // turned off in the constructor.
            var t = new Thread(delegate(object x)
            {
                try
                {
                    UnLogger.Log("Searching for updates", UnLogger.LogType.Info, true);
                    var u = new Updater("https://updates.example/WFV/Version.txt", false);
                    var currentVersion = Application.ProductVersion.Split('.');
                    Updater.UpdateState result = u.CheckWithVersion(new Updater.version
                    {
                        Version = Convert.ToUInt16(currentVersion[0]),
                        SubVersion = Convert.ToUInt16(currentVersion[1]),
                        Revision = Convert.ToUInt16(currentVersion[2])
                    });
                    string message = "";
                    // isNew becomes false for Failed and UpToDate. Every other state leads to the
                    // changelog prompt.
                    bool isNew = true;
                    switch (result)
                    {
                        case Updater.UpdateState.Failed:
                            message = "Failed to check for updates";
                            isNew = false;
                            break;
                        case Updater.UpdateState.RevisionAvailable:
                            message = "New revision is available for download";
                            break;
                        case Updater.UpdateState.SubVersionAvailable:
                            message = "New subversion is available for download";
                            break;
                        case Updater.UpdateState.VersionAvailable:
                            message = "New version is available for download";
                            break;
                        case Updater.UpdateState.UpToDate:
                            message = "You are up to date";
                            isNew = false;
                            break;
                    }
                    UnLogger.Log("Update state: " + message, UnLogger.LogType.Info, true);
                    // Notifier is marshalled to the UI thread through BeginInvoke.
                    if (!isNew && !isSilent) BeginInvoke(new MethodInvoker(delegate { Notifier.Show(message); }));
                    if (!isNew) return;
                    // Only the first 20 lines of the changelog are shown, followed by "..." when it has more.
                    message += "\n" + "Changelog: " + "\n" + Trim(new WebClient().DownloadString("https://updates.example/WFV/Changelog.txt"), 20) + "\n\n" + "Would you like to download it?";
                    if (MessageBox.Show(message, @"Update",
                        MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                    string downloadUrl = new WebClient().DownloadString("https://updates.example/WFV/Download.txt");
                    Uri downloadUri;
                    // The downloaded link is opened only when it parses as an absolute http or
                    // https URI.
                    if (Uri.TryCreate(downloadUrl, UriKind.Absolute, out downloadUri) &&
                        (downloadUri.Scheme == Uri.UriSchemeHttp || downloadUri.Scheme == Uri.UriSchemeHttps))
                        Process.Start("explorer", downloadUri.AbsoluteUri);
                }
                catch (Exception ex)
                {
                    UnLogger.Log("Failed to start update: " + ex.Message, UnLogger.LogType.Error, true);
                    if (!isSilent) Notifier.Show("Failed to start update: " + ex.Message);
                }
                finally
                {
                    // Runs on every path, including the early returns, so the item is always
                    // re-enabled.
                    MsiCheckForUpdates.Enabled = true;
                }
                
            });
            t.Start();
        }

        private void Associate()
        {
            try
            {
                //https://support.microsoft.com/en-us/kb/555232
                RegistryKey preset = Registry.ClassesRoot.CreateSubKey(".wfp");
                // The extension's default value names the wfpfile class that the keys below
                // describe.
                preset.SetValue("", "wfpfile", RegistryValueKind.ExpandString);

                RegistryKey desc = Registry.ClassesRoot.CreateSubKey("wfpfile");
                desc.SetValue("", "WinFavs Preset File", RegistryValueKind.ExpandString);
                // The icon is expected as wfp.ico next to the executable.
                desc.CreateSubKey("DefaultIcon").SetValue("", "\"" + Path.GetDirectoryName(Application.ExecutablePath) + "\\wfp.ico\"", RegistryValueKind.ExpandString);
                // The open command passes the file as "%1" plus -e. OpenFiles imports the file,
                // and -e is not an existing file, so it is ignored.
                desc.CreateSubKey("shell").CreateSubKey("open").CreateSubKey("command").SetValue("", "\"" + Application.ExecutablePath + "\" \"%1\" -e");
            }
            catch (Exception e)
            {
                UnLogger.Log("Failed to associate: " + e.Message, UnLogger.LogType.Error, true);
            }
        }

        private void Dissociate()
        {
            try
            {
                // If deleting the first tree throws, the second is not attempted and the error is
                // only logged.
                Registry.ClassesRoot.DeleteSubKeyTree(".wfp");
                Registry.ClassesRoot.DeleteSubKeyTree("wfpfile");
            }
            catch (Exception e)
            {
                UnLogger.Log("Failed to dissociate: " + e.Message, UnLogger.LogType.Error, true);
            }
        }
    
        private void AddToStart()
        {
            try
            {
                // This is the per-user Run key under HKEY_CURRENT_USER. The value is the quoted
                // executable path, so paths with spaces work.
                RegistryKey runKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                runKey.SetValue("WinFavs", "\"" + Application.ExecutablePath + "\"");
            }
            catch (Exception ex)
            {
                UnLogger.Log("Failed to add to start: " + ex.Message, UnLogger.LogType.Error, true);
            }
        }
        
        private void RemoveFromStart()
        {
            try
            {
                RegistryKey runKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                // Passing false means a missing value does not throw.
                runKey.DeleteValue("WinFavs", false);
            }
            catch (Exception ex)
            {
                UnLogger.Log("Failed to remove from start: " + ex.Message, UnLogger.LogType.Error, true);
            }
        }

        private bool IsUserAdministrator()
        {
            bool isAdmin;
            try
            {
                WindowsIdentity user = WindowsIdentity.GetCurrent();
                var principal = new WindowsPrincipal(user);
                isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch
            {
                // Any failure while reading the identity counts as not an administrator.
                isAdmin = false;
            }
            return isAdmin;
        }

        private bool CancelIfNotAdmin(ToolStripMenuItem msi)
        {
            if (IsUserAdministrator()) return true;
            MessageBox.Show("The app is not running with administrator privileges! Please restart the app by right clicking and choosing 'Run as administrator'");
            // Reverts the toggle that CheckOnClick already applied, so the menu keeps showing the
            // unchanged setting.
            msi.Checked = !msi.Checked;
            return false;
        }

        private void OpenFiles(IEnumerable<string> collection)
        {
            // Full paths are compared, so a relative argument that points into the presets folder
            // is also skipped.
            foreach (var s in collection.Where(s => File.Exists(s) && s.EndsWith(".wfp") && Path.GetDirectoryName(Path.GetFullPath(s)) != Path.GetFullPath(PresetsPath)))
            {
                // true overwrites a same-named preset file.
                File.Copy(s, PresetsPath + @"\" + Path.GetFileName(s), true);
            }
        }

        private void SelectView(int viewIndex)
        {
            // Every item is unchecked and then one is checked, so exactly one stays checked, which
            // GetViewIndex relies on.
            foreach (ToolStripMenuItem msi in MsiView.DropDownItems)
            {
                msi.Checked = false;
            }

            ((ToolStripMenuItem)MsiView.DropDownItems[viewIndex]).Checked = true;

            switch (viewIndex)
            {
                // default covers index 0, LargeIcon.
                default:
                    LsvList.View = View.LargeIcon;
                    break;
                case 1:
                    LsvList.View = View.SmallIcon;
                    break;
                case 2:
                    LsvList.View = View.List;
                    break;
                case 3:
                    LsvList.View = View.Tile;
                    break;
            }
        }

        private int GetViewIndex()
        {
            for (int i = 0; i < MsiView.DropDownItems.Count; i++)
            {
                if (((ToolStripMenuItem) MsiView.DropDownItems[i]).Checked)
                    return i;
            }
            // Falls back to the first view when nothing is checked.
            return 0;
        }
        private string Trim(string text, int length)
        {
            string[] lines = text.TrimEnd('\r', '\n').Split('\n');
            // Text with no more lines than the limit, its last line break aside, is returned whole
            // without the trailing "...".
            if (lines.Count() <= length) return text;
            string output = lines[0];
            for (int i = 1; i < length; i++)
            {
                output += "\n" + lines[i];
            }
            return output + "...";
        }

        private void FswPresets_Renamed(object sender, RenamedEventArgs e)
        {
            // A rename is handled like any other change, with a full rescan.
            FswPresets_Changed(null, null);
        }

        private void BtnSearch_Click(object sender, EventArgs e)
        {
            // While the search box is visible and has text, a click clears the text only. A second
            // click then switches back to the combo box.
            if (TxtSearch.Visible && !string.IsNullOrEmpty(TxtSearch.Text))
            {
                TxtSearch.Text = "";
                return;
            }
            // The search box and the combo box sit at the same location, and only one of them is
            // visible at a time.
            if (CbxPresets.Visible)
            {
                CbxPresets.Visible = false;
                TxtSearch.Visible = true;
            }
            else
            {
                CbxPresets.Visible = true;
                TxtSearch.Visible = false;
            }
            if (TxtSearch.Visible) TxtSearch.Focus();
            // While searching, the button shows the Delete image.
            BtnSearch.BackgroundImage = TxtSearch.Visible ? Resources.Delete : Resources.Search_Find;
        }

        private void TxtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Only a full name matches, ignoring case under the current culture. Partial text
                // does nothing, and the box stays open.
                int idx = _loadedPresets.FindIndex(x => string.Equals(x.Name, TxtSearch.Text, StringComparison.CurrentCultureIgnoreCase));
                if (idx == -1) return;
                // Setting the index raises SelectedIndexChanged, which loads that preset's icons.
                CbxPresets.SelectedIndex = idx;
                CbxPresets.Visible = true;
                TxtSearch.Visible = false;
                BtnSearch.BackgroundImage = Resources.Search_Find;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape behaves like the button: it clears the text if there is any, otherwise it
                // hides the search box.
                BtnSearch_Click(null, null);
            }
        }

        private void TxtSearch_Leave(object sender, EventArgs e)
        {
            // When focus moves to the search button, BtnSearch_Click handles the change, so Leave
            // does not switch the view first.
            if (BtnSearch.ContainsFocus) return;
            CbxPresets.Visible = true;
            TxtSearch.Visible = false;
            BtnSearch.BackgroundImage = Resources.Search_Find;
        }

        private void LsvList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Any selection is cleared as soon as it is made, so the list only displays the
            // shortcuts.
            if (e.IsSelected) LsvList.SelectedIndices.Clear();
        }
    }
}
