using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WinFavs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Test helpers: FrmMain built as Program.Main builds it, its handlers called by name as the designer
// wires them, and its dialogs answered from a timer that ticks inside their modal loops.
internal static class Host
{
    private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    public static readonly string Links = Environment.GetEnvironmentVariable("USERPROFILE") + @"\Links";
    public static readonly string Updates = Environment.GetEnvironmentVariable("WINFAVS_UPDATES") + "/WFV/";
    // Where the Explorer stand-in records what it was asked to open.
    public static readonly string Explorer = Environment.GetEnvironmentVariable("WINFAVS_EXPLORER");

    // Empties Presets and Links, writes Config.ini ([Main], updates off unless config says otherwise),
    // then opens the main window with args.
    public static FrmMain Main(string config = "", params string[] args)
    {
        foreach (string dir in new[] { FrmMain.PresetsPath, Links })
        {
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(dir)) File.Delete(f);
        }
        File.Delete(Explorer);
        File.WriteAllText(FrmMain.ConfigPath, "[Main]\nCheckForUpdates=False\n" + config);
        FrmMain main = new FrmMain(args);
        main.Show();
        Until(() => false, 0.1);
        return main;
    }

    public static string Preset(string name, params string[] namesAndPaths)
    {
        string file = Path.Combine(Path.GetTempPath(), name + ".wfp");
        File.WriteAllText(file, "<Preset Name=\"" + name + "\" Version=\"1.0.0\">" + string.Concat(Enumerable.Range(0, namesAndPaths.Length / 2)
            .Select(i => "<Link LinkName=\"" + namesAndPaths[2 * i] + "\" LinkPath=\"" + namesAndPaths[2 * i + 1] + "\" />")) + "</Preset>");
        return file;
    }

    public static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, Any).Invoke(target, args);
    }

    public static void Click(object target, string handler)
    {
        Call(target, handler, null, EventArgs.Empty);
    }

    public static T Get<T>(object target, string field)
    {
        return (T)FieldOf(target, field).GetValue(target);
    }

    private static FieldInfo FieldOf(object target, string field)
    {
        Type t = target.GetType();
        while (t.GetField(field, Any) == null) t = t.BaseType;
        return t.GetField(field, Any);
    }

    public static void Close(FrmMain main)
    {
        main.Close();
        // The watcher outlives the closed form; stopped, so that later tests' files raise nothing on it.
        Get<FileSystemWatcher>(main, "FswPresets").EnableRaisingEvents = false;
    }

    public static List<string> Items(ListView list)
    {
        return list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToList();
    }

    public static Action<Form> Reply(DialogResult result)
    {
        return f => f.DialogResult = result;
    }

    // Pumps messages until done holds, for at most the given seconds.
    public static bool Until(Func<bool> done, double seconds = 20)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return done();
    }
}

// Answers the dialogs that open while it lives, in order, and keeps their texts. A dialog beyond the
// answers given is cancelled, so a test fails instead of hanging.
internal sealed class Dialogs : IDisposable
{
    public readonly List<string> Texts = new List<string>();
    private readonly Queue<Action<Form>> _answers;
    private readonly HashSet<Form> _seen = new HashSet<Form>();
    private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

    public Dialogs(params Action<Form>[] answers)
    {
        _answers = new Queue<Action<Form>>(answers);
        _timer.Tick += Tick;
        _timer.Start();
    }

    private void Tick(object sender, EventArgs e)
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            if (!f.Modal || !f.Visible || !_seen.Add(f)) continue;
            Texts.Add(f.GetType().Name == "MessageBoxForm" ? Host.Get<string>(f, "msgbox_text") : f.Text);
            Action<Form> answer = _answers.Count > 0 ? _answers.Dequeue() : Host.Reply(DialogResult.Cancel);
            // Answered from the message loop, outside this tick, so an answer may open a dialog of its own.
            f.BeginInvoke(new Action(() => answer(f)));
        }
    }

    public void Dispose()
    {
        _timer.Dispose();
    }
}
