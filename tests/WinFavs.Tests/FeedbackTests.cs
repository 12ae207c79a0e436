using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WinFavs;
using Xunit;

/// <summary>
/// Sent mail is expected to appear as a new file in the folder named by WINFAVS_MAIL.
/// </summary>
public class FeedbackTests
{
    private static readonly string Mail = Environment.GetEnvironmentVariable("WINFAVS_MAIL");

    // Fills every field of the feedback form, sends, then hands the form on.
    private static Action<Form> Send(string email, string password, Action<Form> then)
    {
        return f =>
        {
            foreach (string box in new[] { "TxtHeardFrom", "TxtUseful", "TxtUnUseful", "TxtMissing", "TxtSummary" })
                Host.Get<TextBox>(f, box).Text = box + " answer";
            // The body reports this value as "Used for: 12".
            Host.Get<NumericUpDown>(f, "NudDays").Value = 12;
            Host.Get<TextBox>(f, "TxtEmail").Text = email;
            Host.Get<TextBox>(f, "TxtPassword").Text = password;
            Host.Click(f, "BtnOk_Click");
            then(f);
        };
    }

    [Fact]
    public void FeedbackReachesTheMailServerWithEveryAnswerAndTheLog()
    {
        FrmMain main = Host.Main();
        string[] before = Directory.GetFiles(Mail);
        // The first dialog is the feedback form, which is filled and sent. The second is the
        // thank-you box, whose text is Texts[1].
        using (var d = new Dialogs(Send("tester@mail.test", "secret", f => f.Close()), Host.Reply(DialogResult.OK)))
        {
            Host.Click(main, "MsiFeedback_Click");
            Assert.StartsWith("Thank you very much", d.Texts[1]);
        }

        string eml = File.ReadAllText(Directory.GetFiles(Mail).Except(before).Single());
        Assert.Contains("From: tester@mail.test", eml);
        Assert.Contains("To: feedback@winfavs.example", eml);
        Assert.Contains("Subject: Feedback from Caveo: tester@mail.test", eml);
        Assert.Contains("filename=Log.txt", eml.Replace("\"", ""));
        string[] lines = eml.Split('\n').Select(l => l.Trim()).ToArray();
        // The encoded body starts two lines after its encoding header, past one blank line, and
        // runs to the next blank line.
        int body = Array.IndexOf(lines, "content-transfer-encoding: base64") + 2;
        string text = Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(lines.Skip(body).TakeWhile(l => l != ""))));
        foreach (string line in new[] { "Heard from: TxtHeardFrom answer", "Used for: 12", "Rating: 5- Average", "Useful: TxtUseful answer",
            "Non useful: TxtUnUseful answer", "Missing: TxtMissing answer", "Summary: TxtSummary answer", "Version: 1.0.0" })
            Assert.Contains(line, text.Split('\n'));
        Host.Close(main);
    }

    [Fact]
    public void AWrongEmailOrAShortPasswordIsRefusedAndNothingIsSent()
    {
        FrmMain main = Host.Main();
        string[] before = Directory.GetFiles(Mail);
        // The same form is sent twice: first with an address lacking a dot, then with a
        // three-letter password. Each refusal box is answered OK.
        using (var d = new Dialogs(Send("tester@mail", "secret", Send("tester@mail.test", "abc", f =>
        {
            f.Close();
            f.Close();
        })), Host.Reply(DialogResult.OK), Host.Reply(DialogResult.OK)))
        {
            Host.Click(main, "MsiFeedback_Click");
            Assert.Equal(new[] { "Please fill the fields correctly!", "Please fill the fields correctly!" }, d.Texts.Skip(1).Take(2));
        }
        // An unchanged file list shows that nothing was sent.
        Assert.Equal(before, Directory.GetFiles(Mail));
        Host.Close(main);
    }

    [Fact]
    public void AFailedSendIsReportedAndHoldsTheNextCloseOnce()
    {
        FrmMain main = Host.Main();
        Form feedback = null;
        bool heldOpen = false;
        // Answers the failure box, then closes the feedback form twice from its own message loop.
        // The first Close is expected to be held, and the second to go through.
        Action<Form> closeTwice = m =>
        {
            m.DialogResult = DialogResult.OK;
            feedback.BeginInvoke(new Action(() =>
            {
                // Under the window manager the closed message box stays the active form, which
                // blocks Close, until the user comes back to the feedback window.
                feedback.Activate();
                Host.Until(() => Form.ActiveForm == feedback);
                feedback.Close();
                // Visibility after the first Close records whether that Close was held.
                heldOpen = feedback.Visible;
                feedback.Close();
            }));
        };
        // The send to this address is expected to fail.
        using (var d = new Dialogs(Send("tester@offline.test", "secret", f => feedback = f), closeTwice))
        {
            Host.Click(main, "MsiFeedback_Click");
            Assert.StartsWith("Your feedback was unfortunately not sent: ", d.Texts[1]);
        }
        Assert.True(heldOpen);
        Assert.False(feedback.Visible);
        Host.Close(main);
    }
}
