namespace WinFavs
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.LsvList = new System.Windows.Forms.ListView();
            this.ImgList = new System.Windows.Forms.ImageList(this.components);
            this.CbxPresets = new System.Windows.Forms.ComboBox();
            this.MspMain = new System.Windows.Forms.MenuStrip();
            this.MsiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiShowPresets = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiPreset = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiNewPreset = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiFromCurrent = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiFromPreset = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiFromDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.MsiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiApply = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.MsiRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiStart = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiCheckOnStart = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiIntegrate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.MsiPromptBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiOpenExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.MsiView = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiLarge = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiSmall = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiList = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiTile = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiAutoRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.MsiMinimizeTray = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.MsiCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.MsiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.MsiFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.TmrCheckEnable = new System.Windows.Forms.Timer(this.components);
            this.FswPresets = new System.IO.FileSystemWatcher();
            this.BtnNew = new System.Windows.Forms.Button();
            this.BtnDelete = new System.Windows.Forms.Button();
            this.BtnEdit = new System.Windows.Forms.Button();
            this.BtnRefresh = new System.Windows.Forms.Button();
            this.BtnApply = new System.Windows.Forms.Button();
            this.CmsSplit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CmiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.CmiFromPreset = new System.Windows.Forms.ToolStripMenuItem();
            this.CsiFromPreset = new System.Windows.Forms.ToolStripMenuItem();
            this.CsiFromDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.NtiMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.CmsNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CmiPresets = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.CmiShow = new System.Windows.Forms.ToolStripMenuItem();
            this.CmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnOpen = new System.Windows.Forms.Button();
            this.LblPresets = new System.Windows.Forms.Label();
            this.BtnSearch = new System.Windows.Forms.Button();
            this.TxtSearch = new System.Windows.Forms.TextBox();
            this.MspMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FswPresets)).BeginInit();
            this.CmsSplit.SuspendLayout();
            this.CmsNotify.SuspendLayout();
            this.SuspendLayout();
            // 
            // LsvList
            // 
            this.LsvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LsvList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LsvList.LargeImageList = this.ImgList;
            this.LsvList.Location = new System.Drawing.Point(12, 59);
            this.LsvList.MultiSelect = false;
            this.LsvList.Name = "LsvList";
            this.LsvList.ShowGroups = false;
            this.LsvList.ShowItemToolTips = true;
            this.LsvList.Size = new System.Drawing.Size(508, 342);
            this.LsvList.SmallImageList = this.ImgList;
            this.LsvList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.LsvList.TabIndex = 3;
            this.LsvList.UseCompatibleStateImageBehavior = false;
            this.LsvList.View = System.Windows.Forms.View.Tile;
            this.LsvList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.LsvList_ItemSelectionChanged);
            // 
            // ImgList
            // 
            this.ImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ImgList.ImageSize = new System.Drawing.Size(32, 32);
            this.ImgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // CbxPresets
            // 
            this.CbxPresets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CbxPresets.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.CbxPresets.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.CbxPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbxPresets.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CbxPresets.FormattingEnabled = true;
            this.CbxPresets.Location = new System.Drawing.Point(63, 32);
            this.CbxPresets.Name = "CbxPresets";
            this.CbxPresets.Size = new System.Drawing.Size(428, 21);
            this.CbxPresets.TabIndex = 1;
            this.CbxPresets.SelectedIndexChanged += new System.EventHandler(this.CbxPresets_SelectedIndexChanged);
            // 
            // MspMain
            // 
            this.MspMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MsiFile,
            this.MsiPreset,
            this.MsiSettings,
            this.MsiHelp});
            this.MspMain.Location = new System.Drawing.Point(0, 0);
            this.MspMain.Name = "MspMain";
            this.MspMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.MspMain.Size = new System.Drawing.Size(677, 24);
            this.MspMain.TabIndex = 0;
            this.MspMain.Text = "menuStrip1";
            // 
            // MsiFile
            // 
            this.MsiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MsiShowPresets,
            this.MsiExit});
            this.MsiFile.Name = "MsiFile";
            this.MsiFile.Size = new System.Drawing.Size(37, 20);
            this.MsiFile.Text = "File";
            // 
            // MsiShowPresets
            // 
            this.MsiShowPresets.Name = "MsiShowPresets";
            this.MsiShowPresets.Size = new System.Drawing.Size(177, 22);
            this.MsiShowPresets.Text = "Show presets folder";
            this.MsiShowPresets.Click += new System.EventHandler(this.MsiShowPresets_Click);
            // 
            // MsiExit
            // 
            this.MsiExit.Name = "MsiExit";
            this.MsiExit.Size = new System.Drawing.Size(177, 22);
            this.MsiExit.Text = "Exit";
            this.MsiExit.Click += new System.EventHandler(this.MsiExit_Click);
            // 
            // MsiPreset
            // 
            this.MsiPreset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MsiOpen,
            this.MsiNew,
            this.toolStripMenuItem7,
            this.MsiEdit,
            this.MsiDelete,
            this.MsiApply,
            this.toolStripMenuItem2,
            this.MsiRefresh});
            this.MsiPreset.Name = "MsiPreset";
            this.MsiPreset.Size = new System.Drawing.Size(51, 20);
            this.MsiPreset.Text = "Preset";
            // 
            // MsiOpen
            // 
            this.MsiOpen.Name = "MsiOpen";
            this.MsiOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.MsiOpen.Size = new System.Drawing.Size(214, 22);
            this.MsiOpen.Text = "Open";
            this.MsiOpen.Click += new System.EventHandler(this.MsiOpen_Click);
            // 
            // MsiNew
            // 
            this.MsiNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MsiNewPreset,
            this.MsiFromCurrent,
            this.MsiFromPreset,
            this.MsiFromDefault});
            this.MsiNew.Name = "MsiNew";
            this.MsiNew.Size = new System.Drawing.Size(214, 22);
            this.MsiNew.Text = "New";
            // 
            // MsiNewPreset
            // 
            this.MsiNewPreset.Name = "MsiNewPreset";
            this.MsiNewPreset.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.MsiNewPreset.Size = new System.Drawing.Size(280, 22);
            this.MsiNewPreset.Text = "Create new";
            this.MsiNewPreset.Click += new System.EventHandler(this.MsiNewPreset_Click);
            // 
            // MsiFromCurrent
            // 
            this.MsiFromCurrent.Name = "MsiFromCurrent";
            this.MsiFromCurrent.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
            this.MsiFromCurrent.Size = new System.Drawing.Size(280, 22);
            this.MsiFromCurrent.Text = "New from current setup";
            this.MsiFromCurrent.Click += new System.EventHandler(this.MsiFromSetup_Click);
            // 
            // MsiFromPreset
            // 
            this.MsiFromPreset.Name = "MsiFromPreset";
            this.MsiFromPreset.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.MsiFromPreset.Size = new System.Drawing.Size(280, 22);
            this.MsiFromPreset.Text = "New from selected preset";
            this.MsiFromPreset.Click += new System.EventHandler(this.MsiFromPreset_Click);
            // 
            // MsiFromDefault
            // 
            this.MsiFromDefault.Name = "MsiFromDefault";
            this.MsiFromDefault.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D)));
            this.MsiFromDefault.Size = new System.Drawing.Size(280, 22);
            this.MsiFromDefault.Text = "New from default";
            this.MsiFromDefault.Click += new System.EventHandler(this.MsiFromDefault_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(211, 6);
            // 
            // MsiEdit
            // 
            this.MsiEdit.Name = "MsiEdit";
            this.MsiEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.MsiEdit.Size = new System.Drawing.Size(214, 22);
            this.MsiEdit.Text = "Edit";
            this.MsiEdit.Click += new System.EventHandler(this.MsiEdit_Click);
            // 
            // MsiDelete
            // 
            this.MsiDelete.Name = "MsiDelete";
            this.MsiDelete.ShortcutKeyDisplayString = "←";
            this.MsiDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.MsiDelete.Size = new System.Drawing.Size(214, 22);
            this.MsiDelete.Text = "Remove";
            this.MsiDelete.Click += new System.EventHandler(this.MsiDelete_Click);
            // 
            // MsiApply
            // 
            this.MsiApply.Name = "MsiApply";
            this.MsiApply.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.A)));
            this.MsiApply.Size = new System.Drawing.Size(214, 22);
            this.MsiApply.Text = "Apply preset";
            this.MsiApply.Click += new System.EventHandler(this.MsiApply_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(211, 6);
            // 
            // MsiRefresh
            // 
            this.MsiRefresh.Name = "MsiRefresh";
            this.MsiRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.MsiRefresh.Size = new System.Drawing.Size(214, 22);
            this.MsiRefresh.Text = "Refresh presets";
            this.MsiRefresh.Click += new System.EventHandler(this.MsiRefresh_Click);
            // 
            // MsiSettings
            // 
            this.MsiSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MsiStart,
            this.MsiCheckOnStart,
            this.MsiIntegrate,
            this.toolStripMenuItem4,
            this.MsiPromptBackup,
            this.MsiOpenExplorer,
            this.toolStripMenuItem5,
            this.MsiView,
            this.MsiAutoRefresh,
            this.toolStripMenuItem8,
            this.MsiMinimizeTray,
            this.toolStripMenuItem3,
            this.MsiCheckForUpdates});
            this.MsiSettings.Name = "MsiSettings";
            this.MsiSettings.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            this.MsiSettings.Size = new System.Drawing.Size(61, 20);
            this.MsiSettings.Text = "Settings";
            // 
            // MsiStart
            // 
            this.MsiStart.CheckOnClick = true;
            this.MsiStart.Name = "MsiStart";
            this.MsiStart.Size = new System.Drawing.Size(255, 22);
            this.MsiStart.Text = "Start with Windows";
            this.MsiStart.Click += new System.EventHandler(this.MsiStart_Click);
            // 
            // MsiCheckOnStart
            // 
            this.MsiCheckOnStart.CheckOnClick = true;
            this.MsiCheckOnStart.Name = "MsiCheckOnStart";
            this.MsiCheckOnStart.Size = new System.Drawing.Size(255, 22);
            this.MsiCheckOnStart.Text = "Check for updates on startup";
            this.MsiCheckOnStart.Click += new System.EventHandler(this.MsiCheckOnStart_Click);
            // 
            // MsiIntegrate
            // 
            this.MsiIntegrate.CheckOnClick = true;
            this.MsiIntegrate.Name = "MsiIntegrate";
            this.MsiIntegrate.Size = new System.Drawing.Size(255, 22);
            this.MsiIntegrate.Text = "Integrate WFP files with shell";
            this.MsiIntegrate.Click += new System.EventHandler(this.MsiIntegrate_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(252, 6);
            // 
            // MsiPromptBackup
            // 
            this.MsiPromptBackup.CheckOnClick = true;
            this.MsiPromptBackup.Name = "MsiPromptBackup";
            this.MsiPromptBackup.Size = new System.Drawing.Size(255, 22);
            this.MsiPromptBackup.Text = "Prompt for backup when applying";
            // 
            // MsiOpenExplorer
            // 
            this.MsiOpenExplorer.CheckOnClick = true;
            this.MsiOpenExplorer.Name = "MsiOpenExplorer";
            this.MsiOpenExplorer.Size = new System.Drawing.Size(255, 22);
            this.MsiOpenExplorer.Text = "Open Explorer after applying";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(252, 6);
            // 
            // MsiView
            // 
            this.MsiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MsiLarge,
            this.MsiSmall,
            this.MsiList,
            this.MsiTile});
            this.MsiView.Name = "MsiView";
            this.MsiView.Size = new System.Drawing.Size(255, 22);
            this.MsiView.Text = "View";
            // 
            // MsiLarge
            // 
            this.MsiLarge.Name = "MsiLarge";
            this.MsiLarge.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.F1)));
            this.MsiLarge.Size = new System.Drawing.Size(212, 22);
            this.MsiLarge.Text = "Large icons";
            this.MsiLarge.Click += new System.EventHandler(this.MsiLarge_Click);
            // 
            // MsiSmall
            // 
            this.MsiSmall.Name = "MsiSmall";
            this.MsiSmall.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.F2)));
            this.MsiSmall.Size = new System.Drawing.Size(212, 22);
            this.MsiSmall.Text = "Small icons";
            this.MsiSmall.Click += new System.EventHandler(this.MsiLarge_Click);
            // 
            // MsiList
            // 
            this.MsiList.Name = "MsiList";
            this.MsiList.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.F3)));
            this.MsiList.Size = new System.Drawing.Size(212, 22);
            this.MsiList.Text = "List";
            this.MsiList.Click += new System.EventHandler(this.MsiLarge_Click);
            // 
            // MsiTile
            // 
            this.MsiTile.Name = "MsiTile";
            this.MsiTile.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.F4)));
            this.MsiTile.Size = new System.Drawing.Size(212, 22);
            this.MsiTile.Text = "Tile";
            this.MsiTile.Click += new System.EventHandler(this.MsiLarge_Click);
            // 
            // MsiAutoRefresh
            // 
            this.MsiAutoRefresh.CheckOnClick = true;
            this.MsiAutoRefresh.Name = "MsiAutoRefresh";
            this.MsiAutoRefresh.Size = new System.Drawing.Size(255, 22);
            this.MsiAutoRefresh.Text = "Refresh presets automatically";
            this.MsiAutoRefresh.Click += new System.EventHandler(this.MsiAutoRefresh_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(252, 6);
            // 
            // MsiMinimizeTray
            // 
            this.MsiMinimizeTray.CheckOnClick = true;
            this.MsiMinimizeTray.Name = "MsiMinimizeTray";
            this.MsiMinimizeTray.Size = new System.Drawing.Size(255, 22);
            this.MsiMinimizeTray.Text = "Minimize to tray";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(252, 6);
            // 
            // MsiCheckForUpdates
            // 
            this.MsiCheckForUpdates.Name = "MsiCheckForUpdates";
            this.MsiCheckForUpdates.Size = new System.Drawing.Size(255, 22);
            this.MsiCheckForUpdates.Text = "Check for updates";
            this.MsiCheckForUpdates.Click += new System.EventHandler(this.MsiCheckForUpdates_Click);
            // 
            // MsiHelp
            // 
            this.MsiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.toolStripMenuItem1,
            this.MsiFeedback});
            this.MsiHelp.Name = "MsiHelp";
            this.MsiHelp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A)));
            this.MsiHelp.Size = new System.Drawing.Size(24, 20);
            this.MsiHelp.Text = "?";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(148, 6);
            // 
            // MsiFeedback
            // 
            this.MsiFeedback.Name = "MsiFeedback";
            this.MsiFeedback.Size = new System.Drawing.Size(151, 22);
            this.MsiFeedback.Text = "Send feedback";
            this.MsiFeedback.Click += new System.EventHandler(this.MsiFeedback_Click);
            // 
            // TmrCheckEnable
            // 
            this.TmrCheckEnable.Enabled = true;
            this.TmrCheckEnable.Interval = 10;
            this.TmrCheckEnable.Tick += new System.EventHandler(this.TmrCheckEnable_Tick);
            // 
            // FswPresets
            // 
            this.FswPresets.EnableRaisingEvents = true;
            this.FswPresets.NotifyFilter = ((System.IO.NotifyFilters)((((((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.Attributes) 
            | System.IO.NotifyFilters.Size) 
            | System.IO.NotifyFilters.LastWrite) 
            | System.IO.NotifyFilters.LastAccess) 
            | System.IO.NotifyFilters.CreationTime)));
            this.FswPresets.SynchronizingObject = this;
            this.FswPresets.Changed += new System.IO.FileSystemEventHandler(this.FswPresets_Changed);
            this.FswPresets.Created += new System.IO.FileSystemEventHandler(this.FswPresets_Changed);
            this.FswPresets.Deleted += new System.IO.FileSystemEventHandler(this.FswPresets_Changed);
            this.FswPresets.Renamed += new System.IO.RenamedEventHandler(this.FswPresets_Renamed);
            // 
            // BtnNew
            // 
            this.BtnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnNew.Location = new System.Drawing.Point(526, 61);
            this.BtnNew.Name = "BtnNew";
            this.BtnNew.Size = new System.Drawing.Size(139, 23);
            this.BtnNew.TabIndex = 5;
            this.BtnNew.Text = "            New (Ctrl+N)       | ▼";
            this.BtnNew.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnNew.UseVisualStyleBackColor = true;
            this.BtnNew.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnNew_MouseClick);
            // 
            // BtnDelete
            // 
            this.BtnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnDelete.Enabled = false;
            this.BtnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnDelete.Location = new System.Drawing.Point(526, 119);
            this.BtnDelete.Name = "BtnDelete";
            this.BtnDelete.Size = new System.Drawing.Size(139, 23);
            this.BtnDelete.TabIndex = 7;
            this.BtnDelete.Text = "Remove (←)";
            this.BtnDelete.UseVisualStyleBackColor = true;
            this.BtnDelete.Click += new System.EventHandler(this.MsiDelete_Click);
            // 
            // BtnEdit
            // 
            this.BtnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnEdit.Enabled = false;
            this.BtnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnEdit.Location = new System.Drawing.Point(526, 90);
            this.BtnEdit.Name = "BtnEdit";
            this.BtnEdit.Size = new System.Drawing.Size(139, 23);
            this.BtnEdit.TabIndex = 6;
            this.BtnEdit.Text = "Edit (Ctrl+E)";
            this.BtnEdit.UseVisualStyleBackColor = true;
            this.BtnEdit.Click += new System.EventHandler(this.MsiEdit_Click);
            // 
            // BtnRefresh
            // 
            this.BtnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnRefresh.Location = new System.Drawing.Point(526, 378);
            this.BtnRefresh.Name = "BtnRefresh";
            this.BtnRefresh.Size = new System.Drawing.Size(139, 23);
            this.BtnRefresh.TabIndex = 9;
            this.BtnRefresh.Text = "Refresh presets (F5)";
            this.BtnRefresh.UseVisualStyleBackColor = true;
            this.BtnRefresh.Click += new System.EventHandler(this.MsiRefresh_Click);
            // 
            // BtnApply
            // 
            this.BtnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnApply.Enabled = false;
            this.BtnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnApply.Location = new System.Drawing.Point(526, 349);
            this.BtnApply.Name = "BtnApply";
            this.BtnApply.Size = new System.Drawing.Size(139, 23);
            this.BtnApply.TabIndex = 8;
            this.BtnApply.Text = "Apply preset (Ctrl+Shift+A)";
            this.BtnApply.UseVisualStyleBackColor = true;
            this.BtnApply.Click += new System.EventHandler(this.MsiApply_Click);
            // 
            // CmsSplit
            // 
            this.CmsSplit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CmiNew,
            this.CmiFromPreset,
            this.CsiFromPreset,
            this.CsiFromDefault});
            this.CmsSplit.Name = "CmsSplit";
            this.CmsSplit.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.CmsSplit.Size = new System.Drawing.Size(281, 92);
            // 
            // CmiNew
            // 
            this.CmiNew.Name = "CmiNew";
            this.CmiNew.ShortcutKeyDisplayString = "Ctrl+N";
            this.CmiNew.Size = new System.Drawing.Size(280, 22);
            this.CmiNew.Text = "Create new";
            this.CmiNew.Click += new System.EventHandler(this.MsiNewPreset_Click);
            // 
            // CmiFromPreset
            // 
            this.CmiFromPreset.Name = "CmiFromPreset";
            this.CmiFromPreset.ShortcutKeyDisplayString = "Ctrl+Shift+C";
            this.CmiFromPreset.Size = new System.Drawing.Size(280, 22);
            this.CmiFromPreset.Text = "New from current setup";
            this.CmiFromPreset.Click += new System.EventHandler(this.MsiFromSetup_Click);
            // 
            // CsiFromPreset
            // 
            this.CsiFromPreset.Name = "CsiFromPreset";
            this.CsiFromPreset.ShortcutKeyDisplayString = "Ctrl+Shift+S";
            this.CsiFromPreset.Size = new System.Drawing.Size(280, 22);
            this.CsiFromPreset.Text = "New from selected preset";
            this.CsiFromPreset.Click += new System.EventHandler(this.MsiFromPreset_Click);
            // 
            // CsiFromDefault
            // 
            this.CsiFromDefault.Name = "CsiFromDefault";
            this.CsiFromDefault.ShortcutKeyDisplayString = "Ctrl+Shift+D";
            this.CsiFromDefault.Size = new System.Drawing.Size(280, 22);
            this.CsiFromDefault.Text = "New from default";
            this.CsiFromDefault.Click += new System.EventHandler(this.MsiFromDefault_Click);
            // 
            // NtiMain
            // 
            this.NtiMain.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.NtiMain.BalloonTipText = "WinFavs is now running in the background.\r\nYou can now right click the icon to quickly change presets or double click it show it back again.";
            this.NtiMain.BalloonTipTitle = "WinFavs is running in the background";
            this.NtiMain.ContextMenuStrip = this.CmsNotify;
            this.NtiMain.Icon = ((System.Drawing.Icon)(resources.GetObject("NtiMain.Icon")));
            this.NtiMain.Text = "WinFavs";
            this.NtiMain.Visible = true;
            this.NtiMain.DoubleClick += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // CmsNotify
            // 
            this.CmsNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CmiPresets,
            this.toolStripMenuItem6,
            this.CmiShow,
            this.CmiExit});
            this.CmsNotify.Name = "CmsNotify";
            this.CmsNotify.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.CmsNotify.Size = new System.Drawing.Size(141, 76);
            // 
            // CmiPresets
            // 
            this.CmiPresets.Name = "CmiPresets";
            this.CmiPresets.Size = new System.Drawing.Size(140, 22);
            this.CmiPresets.Text = "Apply preset";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(137, 6);
            // 
            // CmiShow
            // 
            this.CmiShow.Name = "CmiShow";
            this.CmiShow.Size = new System.Drawing.Size(140, 22);
            this.CmiShow.Text = "Show";
            this.CmiShow.Visible = false;
            this.CmiShow.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // CmiExit
            // 
            this.CmiExit.Name = "CmiExit";
            this.CmiExit.Size = new System.Drawing.Size(140, 22);
            this.CmiExit.Text = "Exit";
            this.CmiExit.Click += new System.EventHandler(this.MsiExit_Click);
            // 
            // BtnOpen
            // 
            this.BtnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnOpen.Location = new System.Drawing.Point(526, 32);
            this.BtnOpen.Name = "BtnOpen";
            this.BtnOpen.Size = new System.Drawing.Size(139, 23);
            this.BtnOpen.TabIndex = 4;
            this.BtnOpen.Text = "Open existing (Ctrl+O)";
            this.BtnOpen.UseVisualStyleBackColor = true;
            this.BtnOpen.Click += new System.EventHandler(this.MsiOpen_Click);
            // 
            // LblPresets
            // 
            this.LblPresets.AutoSize = true;
            this.LblPresets.Location = new System.Drawing.Point(12, 35);
            this.LblPresets.Name = "LblPresets";
            this.LblPresets.Size = new System.Drawing.Size(45, 13);
            this.LblPresets.TabIndex = 8;
            this.LblPresets.Text = "Presets:";
            // 
            // BtnSearch
            // 
            this.BtnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSearch.BackgroundImage = global::WinFavs.Properties.Resources.Search_Find;
            this.BtnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BtnSearch.Location = new System.Drawing.Point(497, 30);
            this.BtnSearch.Name = "BtnSearch";
            this.BtnSearch.Size = new System.Drawing.Size(23, 25);
            this.BtnSearch.TabIndex = 2;
            this.BtnSearch.UseVisualStyleBackColor = true;
            this.BtnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // TxtSearch
            // 
            this.TxtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtSearch.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.TxtSearch.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.TxtSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
            this.TxtSearch.Location = new System.Drawing.Point(63, 32);
            this.TxtSearch.Name = "TxtSearch";
            this.TxtSearch.Size = new System.Drawing.Size(428, 21);
            this.TxtSearch.TabIndex = 1;
            this.TxtSearch.Visible = false;
            this.TxtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtSearch_KeyDown);
            this.TxtSearch.Leave += new System.EventHandler(this.TxtSearch_Leave);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(677, 413);
            this.Controls.Add(this.TxtSearch);
            this.Controls.Add(this.BtnSearch);
            this.Controls.Add(this.LblPresets);
            this.Controls.Add(this.BtnEdit);
            this.Controls.Add(this.BtnApply);
            this.Controls.Add(this.BtnRefresh);
            this.Controls.Add(this.BtnOpen);
            this.Controls.Add(this.BtnDelete);
            this.Controls.Add(this.BtnNew);
            this.Controls.Add(this.CbxPresets);
            this.Controls.Add(this.LsvList);
            this.Controls.Add(this.MspMain);
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MspMain;
            this.MinimumSize = new System.Drawing.Size(574, 390);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WinFavs";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.MspMain.ResumeLayout(false);
            this.MspMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FswPresets)).EndInit();
            this.CmsSplit.ResumeLayout(false);
            this.CmsNotify.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ImageList ImgList;
        private System.Windows.Forms.MenuStrip MspMain;
        private System.Windows.Forms.ToolStripMenuItem MsiFile;
        private System.Windows.Forms.ToolStripMenuItem MsiShowPresets;
        private System.Windows.Forms.ToolStripMenuItem MsiExit;
        private System.Windows.Forms.ToolStripMenuItem MsiPreset;
        private System.Windows.Forms.ToolStripMenuItem MsiNew;
        private System.Windows.Forms.ToolStripMenuItem MsiNewPreset;
        private System.Windows.Forms.ToolStripMenuItem MsiFromCurrent;
        private System.Windows.Forms.ToolStripMenuItem MsiEdit;
        private System.Windows.Forms.ToolStripMenuItem MsiDelete;
        private System.Windows.Forms.ToolStripMenuItem MsiRefresh;
        private System.Windows.Forms.ToolStripMenuItem MsiSettings;
        private System.Windows.Forms.ToolStripMenuItem MsiHelp;
        private System.Windows.Forms.ToolStripMenuItem MsiApply;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        public System.Windows.Forms.ComboBox CbxPresets;
        private System.Windows.Forms.Timer TmrCheckEnable;
        private System.IO.FileSystemWatcher FswPresets;
        private System.Windows.Forms.ToolStripMenuItem MsiCheckForUpdates;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem MsiStart;
        private System.Windows.Forms.ToolStripMenuItem MsiCheckOnStart;
        private System.Windows.Forms.ToolStripMenuItem MsiIntegrate;
        private System.Windows.Forms.Button BtnEdit;
        private System.Windows.Forms.Button BtnApply;
        private System.Windows.Forms.Button BtnRefresh;
        private System.Windows.Forms.Button BtnDelete;
        private System.Windows.Forms.Button BtnNew;
        private System.Windows.Forms.ContextMenuStrip CmsSplit;
        private System.Windows.Forms.ToolStripMenuItem CmiNew;
        private System.Windows.Forms.ToolStripMenuItem CmiFromPreset;
        private System.Windows.Forms.ToolStripMenuItem MsiPromptBackup;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem MsiOpenExplorer;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem MsiMinimizeTray;
        private System.Windows.Forms.NotifyIcon NtiMain;
        private System.Windows.Forms.ContextMenuStrip CmsNotify;
        private System.Windows.Forms.ToolStripMenuItem CmiPresets;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem CmiShow;
        private System.Windows.Forms.ToolStripMenuItem CmiExit;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MsiFromDefault;
        private System.Windows.Forms.ToolStripMenuItem CsiFromDefault;
        private System.Windows.Forms.ToolStripMenuItem MsiFromPreset;
        private System.Windows.Forms.ToolStripMenuItem CsiFromPreset;
        private System.Windows.Forms.ToolStripMenuItem MsiOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.Button BtnOpen;
        private System.Windows.Forms.Label LblPresets;
        private System.Windows.Forms.ToolStripMenuItem MsiView;
        private System.Windows.Forms.ToolStripMenuItem MsiLarge;
        private System.Windows.Forms.ToolStripMenuItem MsiSmall;
        private System.Windows.Forms.ToolStripMenuItem MsiList;
        private System.Windows.Forms.ToolStripMenuItem MsiTile;
        private System.Windows.Forms.ListView LsvList;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem MsiFeedback;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem MsiAutoRefresh;
        private System.Windows.Forms.Button BtnSearch;
        private System.Windows.Forms.TextBox TxtSearch;
    }
}
