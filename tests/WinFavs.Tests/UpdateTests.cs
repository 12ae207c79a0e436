/*
 * Checks the update check against a Version.txt file served from Host.Updates, plus the
 * Changelog.txt and Download.txt served beside it. The running version is 1.0.0, so a served
 * version decides which message appears. Dispose serves 1.0.0 again after each test so later tests
 * find the program up to date.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFavs;
using WinFavs.Classes;
using Xunit;

public class UpdateTests : IDisposable
{
    private static void Serve(string version)
    {
        // null removes the file so the check fails.
        if (version == null) File.Delete(Host.Updates + "Version.txt");
        else File.WriteAllText(Host.Updates + "Version.txt", version + "\n");
    }

    public void Dispose()
    {
        Serve("1.0.0");
    }

    [Fact]
    public void CheckForUpdatesShowsEachStateAndYesOpensTheDownloadAddress()
    {
        FrmMain main = Host.Main();
        // 25 changelog lines, more than the message shows.
        File.WriteAllText(Host.Updates + "Changelog.txt", string.Join("\n", Enumerable.Range(1, 25).Select(i => "Change " + i)));
        File.WriteAllText(Host.Updates + "Download.txt", "https://updates.example/WFV/WinFavs-2.0.0.zip");
        ToolStripMenuItem item = Host.Get<ToolStripMenuItem>(main, "MsiCheckForUpdates");
        // Serves a version, clicks the item, and waits until the item is enabled again and exactly
        // one message has been recorded, which it returns.
        Func<string, DialogResult, string> check = (version, answer) =>
        {
            Serve(version);
            using (var d = new Dialogs(Host.Reply(answer)))
            {
                item.PerformClick();
                Assert.True(Host.Until(() => item.Enabled && d.Texts.Count == 1));
                return d.Texts[0];
            }
        };

        Assert.Equal("You are up to date", check("1.0.0", DialogResult.OK));
        Assert.Equal("Failed to check for updates", check(null, DialogResult.OK));
        // Against 1.0.0, 1.0.1 is a new revision, 1.1.0 a new subversion and 2.0.0 a new version.
        // Answering No must not open Explorer.
        Assert.StartsWith("New revision is available for download\nChangelog: \nChange 1\n", check("1.0.1", DialogResult.No));
        Assert.StartsWith("New subversion is available", check("1.1.0", DialogResult.No));
        Assert.False(File.Exists(Host.Explorer));
        string message = check("2.0.0", DialogResult.Yes);
        Assert.StartsWith("New version is available", message);
        // The changelog is cut after its twentieth line, and Yes opens the address in
        // Download.txt.
        Assert.EndsWith("\nChange 20...\n\nWould you like to download it?", message);
        Assert.True(Host.Until(() => File.Exists(Host.Explorer)));
        Assert.Equal("https://updates.example/WFV/WinFavs-2.0.0.zip", File.ReadAllText(Host.Explorer).Trim());
        Host.Close(main);
    }

    [Fact]
    public void TheSilentCheckAtStartShowsNothingWhenUpToDateOrFailing()
    {
        // For both an up-to-date version and a missing file, the check at start must show no
        // message.
        foreach (string version in new[] { "1.0.0", null })
        {
            Serve(version);
            using (var d = new Dialogs())
            {
                FrmMain main = Host.Main("CheckForUpdates=True\n");
                Assert.True(Host.Until(() => Host.Get<ToolStripMenuItem>(main, "MsiCheckForUpdates").Enabled));
                // Waits half a second more so that a late message would still be caught.
                Host.Until(() => false, 0.5);
                Assert.Empty(d.Texts);
                Host.Close(main);
            }
        }
    }

    [Fact]
    public void UpdaterComparesPartByPartAndFailsOnAnUnreadableVersion()
    {
        var updater = new Updater("https://updates.example/WFV/Version.txt", false);
        // The current version is 1.5.3. A newer part decides the state: 2.0.0 is a version, 1.6.0
        // a subversion and 1.5.4 a revision. 1.5.3, 0.9.9 and 1.4.9 all count as up to date; 1.4.9
        // does because its subversion is lower, even though its revision is higher.
        var current = new Updater.version { Version = 1, SubVersion = 5, Revision = 3 };
        Func<string, Updater.UpdateState> check = v =>
        {
            Serve(v);
            return updater.CheckWithVersion(current);
        };

        Assert.Equal(Updater.UpdateState.VersionAvailable, check("2.0.0"));
        Assert.Equal(Updater.UpdateState.SubVersionAvailable, check("1.6.0"));
        Assert.Equal(Updater.UpdateState.RevisionAvailable, check("1.5.4"));
        Assert.Equal(Updater.UpdateState.UpToDate, check("1.5.3"));
        Assert.Equal(Updater.UpdateState.UpToDate, check("0.9.9"));
        Assert.Equal(Updater.UpdateState.UpToDate, check("1.4.9"));
        Assert.Equal(Updater.UpdateState.Failed, check("one.two"));
        // Constructed with true, the same check on the unreadable version throws instead of
        // returning Failed.
        Assert.ThrowsAny<Exception>(() => new Updater("https://updates.example/WFV/Version.txt", true).CheckWithVersion(current));
    }

    [Fact]
    public void TrimKeepsTheFirstTwentyLinesAndLeavesShorterTextWhole()
    {
        FrmMain main = Host.Main();
        string text = string.Join("\n", Enumerable.Range(1, 21).Select(i => "L" + i));
        // Of 21 lines, the first 20 are kept and "..." is appended. Two lines are returned
        // unchanged.
        Assert.Equal(string.Join("\n", Enumerable.Range(1, 20).Select(i => "L" + i)) + "...", Host.Call(main, "Trim", text, 20));
        Assert.Equal("L1\nL2", Host.Call(main, "Trim", "L1\nL2", 20));
        Host.Close(main);
    }
}
