using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFavs.Classes;
using File = System.IO.File;

namespace WinFavs
{
    /// <summary>
    /// Dialog that creates or edits a preset. Save writes it through FrmMain.SavePreset and closes
    /// the dialog with OK.
    /// </summary>
    public class FrmEdit : Form
    {
        private Label LblName;
        private TextBox TxtName;
        private ListView LsvEntries;
        private ImageList ImgEntries;
        private Button BtnAdd;
        private Button BtnRemove;
        private Button BtnSave;
        private Button BtnCancel;
        private readonly Preset _preset;
        private readonly bool _edit;
        private IContainer components = null;
        // With edit, p is the loaded preset; otherwise it only fills a new one and stays unchanged.
        public FrmEdit(Preset p, bool edit, View view)
        {
            InitializeComponent();
            _preset = p;
            _edit = edit;
            Text = edit ? "Edit preset" : "New preset";
            LsvEntries.View = view;
            TxtName.Text = p.Name;
            foreach (Shortcut sc in p.Entries)
                AddEntry(sc.Name, sc.Path);
        }
        private void AddEntry(string name, string path)
        {
            // Each image goes at the end of the list, so the new item's index is Count - 1.
            // Removing an item leaves its image in the list.
            ImgEntries.Images.Add(FolderIcon.GetIcon(path));
            LsvEntries.Items.Add(new ListViewItem(name, ImgEntries.Images.Count - 1) { ToolTipText = path, Tag = path });
        }
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog { Description = "Choose a folder to add to the preset" };
            if (fbd.ShowDialog() != DialogResult.OK) return;
            // Without trimming, "C:\Work\" would give an empty name. A drive root such as "C:\"
            // still gives an empty name, so the full path is used as the name.
            string name = Path.GetFileName(fbd.SelectedPath.TrimEnd('\\', '/'));
            AddEntry(name.Length > 0 ? name : fbd.SelectedPath, fbd.SelectedPath);
        }
        private void BtnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in LsvEntries.SelectedItems)
                LsvEntries.Items.Remove(item);
        }
        private void LsvEntries_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // An entry keeps its name when the new one is empty.
            if (string.IsNullOrWhiteSpace(e.Label)) e.CancelEdit = true;
        }
        private void BtnSave_Click(object sender, EventArgs e)
        {
            // A name of only whitespace is refused as well.
            if (TxtName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a name for the preset!");
                return;
            }
            // Entries keep the list order and any labels renamed in the list.
            var p = new Preset
            {
                Name = TxtName.Text.Trim(),
                Entries = LsvEntries.Items.Cast<ListViewItem>().Select(i => new Shortcut { Name = i.Text, Path = (string)i.Tag }).ToList()
            };
            // The trimmed name is also the file name: "Work" gives PresetsPath\Work.wfp.
            p.FileName = FrmMain.PresetsPath + @"\" + p.Name + ".wfp";
            // Saving an edited preset under a new name replaces its old file.
            if (_edit && p.Name != _preset.Name && File.Exists(_preset.FileName))
                File.Delete(_preset.FileName);
            FrmMain.SavePreset(p);
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.LblName = new Label();
            this.TxtName = new TextBox();
            this.LsvEntries = new ListView();
            this.ImgEntries = new ImageList(this.components);
            this.BtnAdd = new Button();
            this.BtnRemove = new Button();
            this.BtnSave = new Button();
            this.BtnCancel = new Button();
            this.SuspendLayout();
            // 
            // LblName
            // 
            this.LblName.AutoSize = true;
            this.LblName.Location = new Point(12, 15);
            this.LblName.Name = "LblName";
            this.LblName.Size = new Size(38, 13);
            this.LblName.TabIndex = 0;
            this.LblName.Text = "Name:";
            // 
            // TxtName
            // 
            this.TxtName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.TxtName.Location = new Point(56, 12);
            this.TxtName.Name = "TxtName";
            this.TxtName.Size = new Size(316, 20);
            this.TxtName.TabIndex = 0;
            // 
            // LsvEntries
            // 
            this.LsvEntries.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.LsvEntries.BorderStyle = BorderStyle.FixedSingle;
            this.LsvEntries.LabelEdit = true;
            this.LsvEntries.LargeImageList = this.ImgEntries;
            this.LsvEntries.Location = new Point(12, 38);
            this.LsvEntries.Name = "LsvEntries";
            this.LsvEntries.ShowItemToolTips = true;
            this.LsvEntries.Size = new Size(360, 250);
            this.LsvEntries.SmallImageList = this.ImgEntries;
            this.LsvEntries.TabIndex = 1;
            this.LsvEntries.UseCompatibleStateImageBehavior = false;
            this.LsvEntries.AfterLabelEdit += new LabelEditEventHandler(this.LsvEntries_AfterLabelEdit);
            // 
            // ImgEntries
            // 
            this.ImgEntries.ColorDepth = ColorDepth.Depth32Bit;
            this.ImgEntries.ImageSize = new Size(32, 32);
            this.ImgEntries.TransparentColor = Color.Transparent;
            // 
            // BtnAdd
            // 
            this.BtnAdd.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.BtnAdd.Location = new Point(378, 38);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new Size(75, 23);
            this.BtnAdd.TabIndex = 2;
            this.BtnAdd.Text = "Add...";
            this.BtnAdd.UseVisualStyleBackColor = true;
            this.BtnAdd.Click += new EventHandler(this.BtnAdd_Click);
            // 
            // BtnRemove
            // 
            this.BtnRemove.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.BtnRemove.Location = new Point(378, 67);
            this.BtnRemove.Name = "BtnRemove";
            this.BtnRemove.Size = new Size(75, 23);
            this.BtnRemove.TabIndex = 3;
            this.BtnRemove.Text = "Remove";
            this.BtnRemove.UseVisualStyleBackColor = true;
            this.BtnRemove.Click += new EventHandler(this.BtnRemove_Click);
            // 
            // BtnSave
            // 
            this.BtnSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BtnSave.Location = new Point(297, 294);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new Size(75, 23);
            this.BtnSave.TabIndex = 4;
            this.BtnSave.Text = "Save";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new EventHandler(this.BtnSave_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.Location = new Point(378, 294);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(75, 23);
            this.BtnCancel.TabIndex = 5;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmEdit
            // 
            this.AcceptButton = this.BtnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new Size(465, 329);
            this.Controls.Add(this.LblName);
            this.Controls.Add(this.TxtName);
            this.Controls.Add(this.LsvEntries);
            this.Controls.Add(this.BtnAdd);
            this.Controls.Add(this.BtnRemove);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnCancel);
            this.MinimumSize = new Size(400, 250);
            this.Name = "FrmEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
