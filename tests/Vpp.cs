using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program as its Main does, on a thread of its own, in the folder of VPP.exe, and acts
// on it as a user does: clicks its buttons and list, answers its message boxes and open dialog.
public sealed class Vpp : IDisposable
{
    // The exe's own folder, where b4pdir points (the runner runs shadow copies elsewhere).
    public static readonly string Dir = Path.GetDirectoryName(new Uri(typeof(b4p).Assembly.CodeBase).LocalPath);
    static readonly string Data = Path.Combine(Dir, "data");
    static readonly string[] Files = { "vpp_msg.txt", "vpp_pref.txt", "vpp_last.txt" };
    static readonly Dictionary<string, string> Shipped = Files.ToDictionary(f => f, f => File.ReadAllText(Path.Combine(Dir, f)));
    // One folder for every test's tracks: the open dialog starts in the folder it was last left in.
    public readonly string Tracks = Path.Combine(Path.GetTempPath(), "vpp-tracks");
    public b4p B;
    Form main;
    Thread thread;
    readonly HashSet<Form> answered = new HashSet<Form>();

    public Vpp()
    {
        if (Directory.Exists(Tracks)) Directory.Delete(Tracks, true);
        Directory.CreateDirectory(Tracks);
        foreach (var f in Files) File.WriteAllText(Path.Combine(Dir, f), Shipped[f]);
    }

    // Copies a test track into the tracks folder under the given name.
    public string Track(string name, string source = "short.mp3")
    {
        string path = Path.Combine(Tracks, name);
        File.Copy(Path.Combine(Data, source), path);
        return path;
    }

    public static string Last => Path.Combine(Dir, "vpp_last.txt");

    public void Start()
    {
        thread = new Thread(() => new b4p(new string[0])) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        main = Wait(() => Open().FirstOrDefault(f => f.Text == "VPP" && f.Visible));
        B = Wait(() => (b4p)main.Invoke(new Func<object>(() => Thread.GetData(Thread.GetNamedDataSlot("b4p")))));
    }

    // A slow machine can take many seconds to open a window: a wait only ends early when it is met.
    public static T Wait<T>(Func<T> found, double seconds = 60)
    {
        for (var end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(50))
        {
            try { T t = found(); if (t != null && !t.Equals(false)) return t; } catch (InvalidOperationException) { }
        }
        throw new TimeoutException("waited in vain");
    }

    static IEnumerable<Form> Open() => Application.OpenForms.Cast<Form>().ToList();
    static object Field(object o, string name)
    {
        var t = o.GetType();
        while (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null) t = t.BaseType;
        return t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    // Runs f on the program's thread once that thread is done with what it was handling, or waits in
    // a dialog for the user. Mono also runs queued calls while it waits for a window to show or
    // hide, in the middle of a sub: such a call does nothing and is queued again.
    public T Ui<T>(Func<T> f)
    {
        for (;; Thread.Sleep(20))
        {
            var r = (Tuple<bool, T>)main.Invoke(new Func<Tuple<bool, T>>(() => new StackTrace().ToString().Contains("WaitForHwndMessage")
                ? Tuple.Create(false, default(T)) : Tuple.Create(true, f())));
            if (r.Item1) return r.Item2;
        }
    }
    public T Get<T>(string name) => Ui(() => (T)B.htControls[name]);
    public string Text(string name) => Ui(() => ((Control)B.htControls[name]).Text);
    public bool Enabled(string name) => Ui(() => ((Control)B.htControls[name]).Enabled);
    public bool Visible(string name) => Ui(() => ((Control)B.htControls[name]).Visible);
    public string[] Recent => Ui(() => (string[])((string[])Field(B, "var__main_recent")).Clone());
    public string[] Opc => Ui(() => (string[])((string[])Field(B, "var__main_opc")).Clone());
    public double Seconds => Ui(() => ((FMOD.FMOD)B.htControls["__main_fmod"]).Position / double.Parse((string)Field(B, "var__main_nbps")));
    // The track plays on while the test works: Mark() before a tap, then Room is the most it can have
    // played since, so a range keeps to what a quiet machine gives and widens on a busy one.
    readonly Stopwatch mark = new Stopwatch();
    public void Mark() => mark.Restart();
    public double Room => mark.Elapsed.TotalSeconds;
    public string Sub(string name, string arg) => Ui(() => ((b4p.del1)B.htSubs[name])(arg));

    // A tap: the button's own click, queued on the program's thread, since it may open a dialog.
    public void Click(string name, int times = 1)
    {
        for (int i = 0; i < times; i++) main.BeginInvoke(new Action(((Button)B.htControls[name]).PerformClick));
    }

    public void Menu(int item) => main.BeginInvoke(new Action(() => ((ListBox)B.htControls["__menu_lbxmenu"]).SelectedIndex = item));

    // Waits for a message box, closes it with the given button and returns what it said.
    public string Answer(string button = "OK")
    {
        Form box = Wait(() => Open().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && !answered.Contains(f)));
        answered.Add(box);
        string said = (string)Field(box, "msgbox_text");
        box.Invoke(new Action(((Button[])Field(box, "buttons")).First(b => b != null && b.Text == button).PerformClick));
        Wait(() => !box.Modal);
        return said;
    }

    // Types the path into the open dialog and taps Open, or taps Cancel when path is null.
    public void Choose(string path)
    {
        var dialog = (FileDialog)B.htControls["__main_opendialog1"];
        var form = Wait(() => (Form)Field(dialog, "form") is Form f && f.Visible ? f : null);
        form.Invoke(new Action(() =>
        {
            ((ComboBox)Field(dialog, "fileNameComboBox")).Text = path ?? "";
            ((Button)Field(dialog, path == null ? "cancelButton" : "openSaveButton")).PerformClick();
        }));
        Wait(() => !form.Modal);
    }

    public bool Ended(double seconds = 60) => thread.Join(TimeSpan.FromSeconds(seconds));

    public void Dispose()
    {
        // Closes whatever is still open, message boxes and dialogs first, until the program ends.
        for (int i = 0; thread != null && thread.IsAlive && i < 20; i++)
        {
            foreach (var f in Wait(Open)) try { f.BeginInvoke(new Action(f.Close)); } catch (InvalidOperationException) { }
            Ended(0.5);
        }
        foreach (var f in Files) File.WriteAllText(Path.Combine(Dir, f), Shipped[f]);
        Directory.Delete(Tracks, true);
    }
}
