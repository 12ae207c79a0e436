using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinFavs
{
    public class FrmAbout : Form
    {
        private Label LblName;
        private Label LblVersion;
        private Button BtnOk;
        private IContainer components = null;
        /// <summary>
        /// The labels exist only after InitializeComponent. The name and version come from the
        /// assembly's product attributes.
        /// </summary>
        public FrmAbout()
        {
            InitializeComponent();
            LblName.Text = Application.ProductName;
            LblVersion.Text = "Version " + Application.ProductVersion;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LblName = new Label();
            this.LblVersion = new Label();
            this.BtnOk = new Button();
            this.SuspendLayout();
            // 
            // LblName
            // 
            this.LblName.AutoSize = true;
            this.LblName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.LblName.Location = new Point(13, 13);
            this.LblName.Name = "LblName";
            this.LblName.TabIndex = 0;
            // 
            // LblVersion
            // 
            this.LblVersion.AutoSize = true;
            this.LblVersion.Location = new Point(13, 42);
            this.LblVersion.Name = "LblVersion";
            this.LblVersion.TabIndex = 0;
            // 
            // BtnOk
            // 
            this.BtnOk.DialogResult = DialogResult.OK;
            this.BtnOk.Location = new Point(157, 70);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new Size(75, 23);
            this.BtnOk.TabIndex = 1;
            this.BtnOk.Text = "OK";
            this.BtnOk.UseVisualStyleBackColor = true;
            // 
            // FrmAbout
            // 
            this.AcceptButton = this.BtnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.BtnOk;
            this.ClientSize = new Size(244, 105);
            this.Controls.Add(this.LblName);
            this.Controls.Add(this.LblVersion);
            this.Controls.Add(this.BtnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
