/*
 * Collects feedback answers in a form and emails them, as plain text, to a fixed address by
 * logging in to the user's own mail account over SMTP. BtnOk_Click checks the fields and then
 * calls SendMail. SendMail builds the body, may attach the log file at UnLogger._logPath, and
 * sends through "smtp." plus the domain of the address, on port 587 with SSL. The _canExit flag is
 * shared by the button handlers and FrmFeedback_FormClosing. When a check, a send or the cancel
 * confirmation sets it false, the next close attempt is blocked.
 */
using Caveo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Windows.Forms;

namespace WinFavs
{
    public class FrmFeedback : Form
    {
        private Label LblHeardFrom;
        private Label LblUsedFor;
        private Label LblRating;
        private Label LblUseful;
        private Label LblNonUseful;
        private Label LblMissing;
        private Label LblSummary;
        private Label LblLogin;
        private Label LblPassword;
        private TextBox TxtHeardFrom;
        private NumericUpDown NudDays;
        private ComboBox CbxRating;
        private TextBox TxtUseful;
        private TextBox TxtUnUseful;
        private TextBox TxtMissing;
        private TextBox TxtSummary;
        private TextBox TxtEmail;
        private TextBox TxtPassword;
        private GroupBox GpbCredentials;
        private Button BtnOk;
        private Button BtnClear;
        private Button BtnCancel;
        private LinkLabel LlbHelp;
        private Label LblNotice;
        private CheckBox ChbLog;
        /// <summary>
        /// When false, FrmFeedback_FormClosing cancels one close and sets this back to true, so
        /// only a single close attempt is blocked per failure.
        /// </summary>
        private bool _canExit = true;
        private IContainer components = null;
        public FrmFeedback()
        {
            InitializeComponent();
        }
        private void SendMail()
        {
            MailMessage mail = null;
            SmtpClient smtp = null;
            try
            {
                // The form is disabled while the send runs on the UI thread, for up to the
                // 15-second timeout, so nothing can be edited or clicked twice; finally always
                // re-enables it and releases the mail, with its log attachment, and the client.
                this.Enabled = false;
                // "F" gives the full date and time in the current culture.
                string informations = "Date: " + DateTime.Now.ToString("F");
                informations += "\nVersion: " + Application.ProductVersion;
                informations += "\nHeard from: " + TxtHeardFrom.Text;
                // NudDays is limited to 0–999.
                informations += "\nUsed for: " + NudDays.Value;
                informations += "\nRating: " + CbxRating.Text;
                informations += "\nUseful: " + TxtUseful.Text;
                informations += "\nNon useful: " + TxtUnUseful.Text;
                informations += "\nMissing: " + TxtMissing.Text;
                informations += "\nSummary: " + TxtSummary.Text;
                
                mail = new MailMessage(TxtEmail.Text, "feedback@winfavs.example")
                {
                    Subject = "Feedback from Caveo: " + TxtEmail.Text,
                    Body = informations,
                    BodyEncoding = System.Text.Encoding.UTF8,
                    IsBodyHtml = false,
                };
                // The log is attached only when the box is checked and the file exists, so a
                // missing log does not stop the send.
                if (ChbLog.Checked && System.IO.File.Exists(UnLogger._logPath))
                    mail.Attachments.Add(new Attachment(UnLogger._logPath));
                string hostname = TxtEmail.Text.Substring(TxtEmail.Text.LastIndexOf('@') + 1);
                smtp = new SmtpClient("smtp." + hostname, 587)
                {
                    Timeout = 15000,
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    UseDefaultCredentials = false,
                    Credentials = new NetworkCredential(TxtEmail.Text, TxtPassword.Text),
                    EnableSsl = true
                };
                // Send blocks until it finishes or the timeout passes; any failure drops to the
                // catch, and the thank-you message is skipped.
                smtp.Send(mail);
                
                mail.Dispose();
                _canExit = true;
                MessageBox.Show("Thank you very much for helping shape th future of the app. You will receive a message from the developer in the next few days :)");
            }
            catch (Exception ex)
            {
                // BeginInvoke queues the error box, so it appears after this handler returns and
                // finally has re-enabled the form.
                this.BeginInvoke(new MethodInvoker(() => MessageBox.Show("Your feedback was unfortunately not sent: " + ex.Message)));
                _canExit = false;
            }
            // Mono's MailMessage.Dispose leaves the attachments open, so they are disposed first.
            finally
            { this.Enabled = true; mail?.Attachments.Dispose(); mail?.Dispose(); smtp?.Dispose(); }
        }
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // The checked boxes are the five direct children of the form. Each box fails if it is
            // empty or if TxtEmail does not match the pattern, which needs a 2–4 letter ending.
            // The password must also have at least four characters.
            if (GetTextboxes().Any(box =>
            !(box.Text.Length > 0 && System.Text.RegularExpressions.Regex.IsMatch(TxtEmail.Text, @"^[_A-z0-9\-]+(\.[_A-z0-9-]+)*@[A-z0-9-]+(\.[A-z0-9-]+)*(\.[A-z]{2,4})$"))
            || TxtPassword.Text.Length < 4
            ))
            { MessageBox.Show("Please fill the fields correctly!"); _canExit = false; }
            else SendMail();
        }

        /// <summary>
        /// Only direct children of the form are returned, so TxtEmail and TxtPassword, which sit
        /// inside GpbCredentials, are left out.
        /// </summary>
        private IEnumerable<TextBox> GetTextboxes()
        {
            return this.Controls.OfType<TextBox>().Select(txtControl => txtControl).ToList();
        }
        private void BtnClear_Click(object sender, EventArgs e)
        {
            // Clear therefore keeps the email and password.
            foreach (var tb in GetTextboxes())
                tb.Text = "";
        }
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // BtnCancel closes the form through its DialogResult; answering No sets the flag that
            // cancels that close, and Yes lets it through even after a refused or failed send.
            _canExit = MessageBox.Show("Are you sure you don't want to send feedback?", "Closing confirmation", MessageBoxButtons.YesNo) != DialogResult.No;
        }
        private void LlbHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("In order to send an email, the server requires credentials to identify the user sending the message. We will never keep any of you private informations!\nIf you don't want to trust us with your credentials, you can send a direct email to the developer at feedback@winfavs.example with all the info in this form.");
        }

        private void FrmFeedback_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The chained assignment cancels this close and resets the flag in one step.
            if (!_canExit) _canExit = e.Cancel = true;

        }
        private void FrmFeedback_Load(object sender, EventArgs e)
        {
            // Index 4 is "5- Average".
            CbxRating.SelectedIndex = 4;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// TxtEmail, TxtPassword and LlbHelp are added to GpbCredentials rather than to the form.
        /// This placement is what keeps them out of GetTextboxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.LblHeardFrom = new Label();
            this.LblUsedFor = new Label();
            this.LblRating = new Label();
            this.LblUseful = new Label();
            this.LblNonUseful = new Label();
            this.LblMissing = new Label();
            this.LblSummary = new Label();
            this.LblLogin = new Label();
            this.LblPassword = new Label();
            this.TxtHeardFrom = new TextBox();
            this.NudDays = new NumericUpDown();
            this.CbxRating = new ComboBox();
            this.TxtUseful = new TextBox();
            this.TxtUnUseful = new TextBox();
            this.TxtMissing = new TextBox();
            this.TxtSummary = new TextBox();
            this.TxtEmail = new TextBox();
            this.TxtPassword = new TextBox();
            this.GpbCredentials = new GroupBox();
            this.BtnOk = new Button();
            this.BtnClear = new Button();
            this.BtnCancel = new Button();
            this.LlbHelp = new LinkLabel();
            this.LblNotice = new Label();
            this.ChbLog = new CheckBox();
            ((ISupportInitialize)(this.NudDays)).BeginInit();
            this.GpbCredentials.SuspendLayout();
            this.SuspendLayout();
            // 
            // LblHeardFrom
            // 
            this.LblHeardFrom.AutoSize = true;
            this.LblHeardFrom.Location = new Point(13, 13);
            this.LblHeardFrom.Name = "LblHeardFrom";
            this.LblHeardFrom.Size = new Size(181, 13);
            this.LblHeardFrom.TabIndex = 0;
            this.LblHeardFrom.Text = "Where did you hear about WinFavs?";
            // 
            // LblUsedFor
            // 
            this.LblUsedFor.AutoSize = true;
            this.LblUsedFor.Location = new Point(13, 52);
            this.LblUsedFor.Name = "LblUsedFor";
            this.LblUsedFor.Size = new Size(251, 13);
            this.LblUsedFor.TabIndex = 0;
            this.LblUsedFor.Text = "For how many days have you been using WinFavs?";
            // 
            // LblRating
            // 
            this.LblRating.AutoSize = true;
            this.LblRating.Location = new Point(13, 92);
            this.LblRating.Name = "LblRating";
            this.LblRating.Size = new Size(237, 13);
            this.LblRating.TabIndex = 0;
            this.LblRating.Text = "On a scale of 1-9, how would you rate WinFavs?";
            // 
            // LblUseful
            // 
            this.LblUseful.AutoSize = true;
            this.LblUseful.Location = new Point(13, 133);
            this.LblUseful.Name = "LblUseful";
            this.LblUseful.Size = new Size(214, 13);
            this.LblUseful.TabIndex = 0;
            this.LblUseful.Text = "Which features do you find the most useful?";
            // 
            // LblNonUseful
            // 
            this.LblNonUseful.AutoSize = true;
            this.LblNonUseful.Location = new Point(13, 200);
            this.LblNonUseful.Name = "LblNonUseful";
            this.LblNonUseful.Size = new Size(214, 13);
            this.LblNonUseful.TabIndex = 0;
            this.LblNonUseful.Text = "Which features do you find the least useful?";
            // 
            // LblMissing
            // 
            this.LblMissing.AutoSize = true;
            this.LblMissing.Location = new Point(13, 270);
            this.LblMissing.Name = "LblMissing";
            this.LblMissing.Size = new Size(261, 13);
            this.LblMissing.TabIndex = 0;
            this.LblMissing.Text = "Which features do you think this app needs the most?";
            // 
            // LblSummary
            // 
            this.LblSummary.AutoSize = true;
            this.LblSummary.Location = new Point(13, 337);
            this.LblSummary.Name = "LblSummary";
            this.LblSummary.Size = new Size(215, 13);
            this.LblSummary.TabIndex = 0;
            this.LblSummary.Text = "Please summarize your experience with app:";
            // 
            // LblLogin
            // 
            this.LblLogin.AutoSize = true;
            this.LblLogin.Location = new Point(27, 23);
            this.LblLogin.Name = "LblLogin";
            this.LblLogin.Size = new Size(35, 13);
            this.LblLogin.TabIndex = 0;
            this.LblLogin.Text = "Email:";
            // 
            // LblPassword
            // 
            this.LblPassword.AutoSize = true;
            this.LblPassword.Location = new Point(6, 49);
            this.LblPassword.Name = "LblPassword";
            this.LblPassword.Size = new Size(56, 13);
            this.LblPassword.TabIndex = 0;
            this.LblPassword.Text = "Password:";
            // 
            // TxtHeardFrom
            // 
            this.TxtHeardFrom.ForeColor = SystemColors.ControlDarkDark;
            this.TxtHeardFrom.Location = new Point(16, 29);
            this.TxtHeardFrom.Name = "TxtHeardFrom";
            this.TxtHeardFrom.Size = new Size(293, 20);
            this.TxtHeardFrom.TabIndex = 0;
            // 
            // NudDays
            // 
            this.NudDays.ForeColor = SystemColors.ControlDarkDark;
            this.NudDays.Location = new Point(16, 69);
            this.NudDays.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.NudDays.Name = "NudDays";
            this.NudDays.Size = new Size(293, 20);
            this.NudDays.TabIndex = 1;
            // 
            // CbxRating
            // 
            this.CbxRating.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CbxRating.FlatStyle = FlatStyle.System;
            this.CbxRating.ForeColor = SystemColors.ControlDarkDark;
            this.CbxRating.FormattingEnabled = true;
            this.CbxRating.Items.AddRange(new object[] {
            "1- Horrible",
            "2- Really bad",
            "3- Bad",
            "4- Below average",
            "5- Average",
            "6- Above average",
            "7- Nice",
            "8- Really nice",
            "9- Excellent"});
            this.CbxRating.Location = new Point(16, 109);
            this.CbxRating.Name = "CbxRating";
            this.CbxRating.Size = new Size(293, 21);
            this.CbxRating.TabIndex = 2;
            // 
            // TxtUseful
            // 
            this.TxtUseful.ForeColor = SystemColors.ControlDarkDark;
            this.TxtUseful.Location = new Point(16, 149);
            this.TxtUseful.Multiline = true;
            this.TxtUseful.Name = "TxtUseful";
            this.TxtUseful.Size = new Size(293, 48);
            this.TxtUseful.TabIndex = 3;
            // 
            // TxtUnUseful
            // 
            this.TxtUnUseful.ForeColor = SystemColors.ControlDarkDark;
            this.TxtUnUseful.Location = new Point(16, 216);
            this.TxtUnUseful.Multiline = true;
            this.TxtUnUseful.Name = "TxtUnUseful";
            this.TxtUnUseful.Size = new Size(293, 48);
            this.TxtUnUseful.TabIndex = 4;
            // 
            // TxtMissing
            // 
            this.TxtMissing.ForeColor = SystemColors.ControlDarkDark;
            this.TxtMissing.Location = new Point(16, 286);
            this.TxtMissing.Multiline = true;
            this.TxtMissing.Name = "TxtMissing";
            this.TxtMissing.Size = new Size(293, 48);
            this.TxtMissing.TabIndex = 5;
            // 
            // TxtSummary
            // 
            this.TxtSummary.ForeColor = SystemColors.ControlDarkDark;
            this.TxtSummary.Location = new Point(16, 353);
            this.TxtSummary.Multiline = true;
            this.TxtSummary.Name = "TxtSummary";
            this.TxtSummary.Size = new Size(293, 48);
            this.TxtSummary.TabIndex = 6;
            // 
            // TxtEmail
            // 
            this.TxtEmail.ForeColor = SystemColors.ControlDarkDark;
            this.TxtEmail.Location = new Point(63, 20);
            this.TxtEmail.Name = "TxtEmail";
            this.TxtEmail.Size = new Size(216, 20);
            this.TxtEmail.TabIndex = 1;
            // 
            // TxtPassword
            // 
            this.TxtPassword.ForeColor = SystemColors.ControlDarkDark;
            this.TxtPassword.Location = new Point(63, 46);
            this.TxtPassword.Name = "TxtPassword";
            this.TxtPassword.PasswordChar = '*';
            this.TxtPassword.Size = new Size(216, 20);
            this.TxtPassword.TabIndex = 2;
            // 
            // GpbCredentials
            // 
            this.GpbCredentials.Controls.Add(this.LlbHelp);
            this.GpbCredentials.Controls.Add(this.TxtEmail);
            this.GpbCredentials.Controls.Add(this.LblLogin);
            this.GpbCredentials.Controls.Add(this.LblPassword);
            this.GpbCredentials.Controls.Add(this.TxtPassword);
            this.GpbCredentials.ForeColor = SystemColors.ControlDarkDark;
            this.GpbCredentials.Location = new Point(315, 13);
            this.GpbCredentials.Name = "GpbCredentials";
            this.GpbCredentials.Size = new Size(284, 76);
            this.GpbCredentials.TabIndex = 7;
            this.GpbCredentials.TabStop = false;
            this.GpbCredentials.Text = "Email credentials";
            // 
            // BtnOk
            // 
            this.BtnOk.Location = new Point(362, 95);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new Size(75, 23);
            this.BtnOk.TabIndex = 8;
            this.BtnOk.Text = "Send";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new EventHandler(this.BtnOk_Click);
            // 
            // BtnClear
            // 
            this.BtnClear.Location = new Point(443, 95);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new Size(75, 23);
            this.BtnClear.TabIndex = 9;
            this.BtnClear.Text = "Clear";
            this.BtnClear.UseVisualStyleBackColor = true;
            this.BtnClear.Click += new EventHandler(this.BtnClear_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.Location = new Point(524, 95);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(75, 23);
            this.BtnCancel.TabIndex = 10;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // LlbHelp
            // 
            this.LlbHelp.AutoSize = true;
            this.LlbHelp.LinkColor = Color.DeepSkyBlue;
            this.LlbHelp.Location = new Point(166, -1);
            this.LlbHelp.Name = "LlbHelp";
            this.LlbHelp.Size = new Size(113, 13);
            this.LlbHelp.TabIndex = 0;
            this.LlbHelp.TabStop = true;
            this.LlbHelp.Text = "Why do we need this?";
            this.LlbHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LlbHelp_LinkClicked);
            // 
            // LblNotice
            // 
            this.LblNotice.AutoSize = true;
            this.LblNotice.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.LblNotice.Location = new Point(448, 121);
            this.LblNotice.Name = "LblNotice";
            this.LblNotice.Size = new Size(151, 13);
            this.LblNotice.TabIndex = 0;
            this.LblNotice.Text = "ALL FIELDS ARE REQUIRED";
            // 
            // ChbLog
            // 
            this.ChbLog.AutoSize = true;
            this.ChbLog.Checked = true;
            this.ChbLog.CheckState = CheckState.Checked;
            this.ChbLog.Location = new Point(315, 384);
            this.ChbLog.Name = "ChbLog";
            this.ChbLog.Size = new Size(90, 17);
            this.ChbLog.TabIndex = 7;
            this.ChbLog.Text = "Attach log file";
            this.ChbLog.UseVisualStyleBackColor = true;
            // 
            // FrmFeedback
            // 
            this.AcceptButton = this.BtnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new Size(609, 408);
            this.Controls.Add(this.ChbLog);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnClear);
            this.Controls.Add(this.LblNotice);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.GpbCredentials);
            this.Controls.Add(this.CbxRating);
            this.Controls.Add(this.NudDays);
            this.Controls.Add(this.TxtUseful);
            this.Controls.Add(this.TxtHeardFrom);
            this.Controls.Add(this.LblSummary);
            this.Controls.Add(this.LblMissing);
            this.Controls.Add(this.LblNonUseful);
            this.Controls.Add(this.LblUseful);
            this.Controls.Add(this.LblRating);
            this.Controls.Add(this.LblUsedFor);
            this.Controls.Add(this.LblHeardFrom);
            this.Controls.Add(this.TxtSummary);
            this.Controls.Add(this.TxtMissing);
            this.Controls.Add(this.TxtUnUseful);
            this.ForeColor = SystemColors.ControlDarkDark;
            this.Name = "FrmFeedback";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Send feedback";
            this.FormClosing += new FormClosingEventHandler(this.FrmFeedback_FormClosing);
            this.Load += new EventHandler(this.FrmFeedback_Load);
            ((ISupportInitialize)(this.NudDays)).EndInit();
            this.GpbCredentials.ResumeLayout(false);
            this.GpbCredentials.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
