using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// What the tests need to use the window as a person does: its controls by name, time for it to
/// run, its message boxes answered, and stand-in displays to read.
/// </summary>
static class Ui
{
    public static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Lets the window handle its messages until the condition holds or the time is up.
    /// </summary>
    public static bool WaitFor(Func<bool> condition, double seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end) return false;
            Application.DoEvents();
            Thread.Sleep(50);
        }
        return true;
    }

    public static string Stubs
    {
        get
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "stubs");
        }
    }
}

/// <summary>
/// Answers (closes) every message box that the program shows, on any thread, and keeps its text.
/// </summary>
sealed class MessageBoxes : IDisposable
{
    static readonly FieldInfo textField = typeof(MessageBox)
        .GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
        .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
    readonly List<string> texts = new List<string>();
    readonly Thread watcher;
    volatile bool stop;

    public MessageBoxes()
    {
        watcher = new Thread(Watch) { IsBackground = true };
        watcher.Start();
    }

    public string[] Texts
    {
        get { lock (texts) return texts.ToArray(); }
    }

    void Watch()
    {
        HashSet<Form> answered = new HashSet<Form>();
        while (!stop)
        {
            Thread.Sleep(100);
            Form[] forms;
            try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { continue; }
            foreach (Form box in forms.Where(f => f.GetType().DeclaringType == typeof(MessageBox)))
            {
                if (!box.IsHandleCreated || !answered.Add(box)) continue;
                lock (texts) texts.Add((string)textField.GetValue(box));
                box.BeginInvoke(new MethodInvoker(box.Close));
            }
        }
    }

    public void Dispose()
    {
        stop = true;
        watcher.Join();
    }
}

/// <summary>
/// The stand-in display of stubs/display.sh, linked as the port's name in the working folder.
/// </summary>
sealed class Display : IDisposable
{
    readonly Process process;
    readonly string name;

    public Display(string name)
    {
        this.name = name;
        process = Process.Start(new ProcessStartInfo("bash", Path.Combine(Ui.Stubs, "display.sh") + " " + name) { UseShellExecute = false });
        Ui.WaitFor(() => File.Exists(name), 10);
    }

    public byte[] Received
    {
        get { return File.ReadAllBytes(name + ".bin"); }
    }

    [DllImport("libc")]
    static extern int readlink(string path, byte[] target, int size);

    static string Target(string link)
    {
        byte[] target = new byte[256];
        int n = readlink(link, target, target.Length);
        return n < 0 ? null : Encoding.ASCII.GetString(target, 0, n);
    }

    /// <summary>
    /// Whether this process (the program under test) still holds the display's terminal open.
    /// </summary>
    public bool HeldOpen
    {
        get
        {
            string terminal = Target(name);
            return Directory.GetFileSystemEntries("/proc/self/fd").Any(fd => Target(fd) == terminal);
        }
    }

    public void Dispose()
    {
        Process.Start("kill", process.Id.ToString()).WaitForExit();
        process.WaitForExit();
    }
}
