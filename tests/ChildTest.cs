using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CodeProjectArticleEditor.Tests
{
/// <summary>
/// frmMain_Load takes the test host's own arguments for a file to open and may end the process, and
/// the form's dialogs are modal. So each test runs its body in a child process, `mono` on this
/// exe with the file to open as its only argument, where a timer answers the dialogs as a user
/// would.
/// </summary>
public abstract class ChildTest
{
    public const string Header = "<!-- CODEPROJECT_ARTICLE_EDITOR_FILE -->";
    const string TestVariable = "CPAE_TEST";
    protected static readonly bool InChild = Environment.GetEnvironmentVariable(TestVariable) != null;
    // The test host runs a shadow copy of this exe; CodeBase names the built one.
    static readonly string exe = new Uri(typeof(ChildTest).Assembly.CodeBase).LocalPath;
    protected static readonly string ExeFolder = Path.GetDirectoryName(exe);

    protected string Output;
    protected static List<string> Messages = new List<string>();
    protected static Queue<string> Names = new Queue<string>();
    protected static string FileToOpen;

    /// <summary>
    /// In the test host: runs the calling test in a child, expects its exit code, keeps its output
    /// in Output and returns true. In the child: returns false, and the test's body runs.
    /// </summary>
    protected bool InParent(int exitCode = 0, string file = null, [CallerMemberName] string test = null)
    {
        if(InChild)
            return false;
        ProcessStartInfo start = new ProcessStartInfo("mono", "--debug \"" + exe + "\"" + (file == null ? "" : " \"" + file + "\""));
        start.UseShellExecute = false;
        start.RedirectStandardOutput = start.RedirectStandardError = true;
        // Not the program's folder, so that the program's files are found beside the executable.
        start.WorkingDirectory = Path.GetTempPath();
        start.EnvironmentVariables[TestVariable] = GetType().FullName + "." + test;
        using(Process child = Process.Start(start))
        {
            var output = child.StandardOutput.ReadToEndAsync();
            var errors = child.StandardError.ReadToEndAsync();
            if(!child.WaitForExit(90000))
                child.Kill();
            child.WaitForExit();
            Output = output.Result + errors.Result;
            Assert.True(child.ExitCode == exitCode, test + " exited with " + child.ExitCode + ":\n" + Output);
        }
        return true;
    }

    [STAThread]
    static int Main()
    {
        string test = Environment.GetEnvironmentVariable(TestVariable);
        Type type = typeof(ChildTest).Assembly.GetType(test.Substring(0, test.LastIndexOf('.')));
        try
        {
            type.GetMethod(test.Substring(test.LastIndexOf('.') + 1)).Invoke(Activator.CreateInstance(type), null);
            return 0;
        }
        catch(TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException);
            return 1;
        }
    }

    /// <summary>
    /// Shows the main window as Program.Main does, with the dialogs answered from Names and
    /// FileToOpen; every message box's text goes to Messages and the output, and OK closes it.
    /// </summary>
    protected static frmMain Start()
    {
        var answered = new HashSet<Form>();
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
            {
                foreach(Form dialog in Application.OpenForms.Cast<Form>().ToArray())
                    if(!(dialog is frmMain) && dialog.Visible && answered.Add(dialog))
                        answer(dialog);
            };
        timer.Start();
        frmMain form = new frmMain();
        form.Show();
        return form;
    }

    static void answer(Form dialog)
    {
        FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        ComboBox fileName = find<ComboBox>(dialog).FirstOrDefault(c => c.GetType() == typeof(ComboBox) &&
            c.DropDownStyle == ComboBoxStyle.DropDown);
        if(message != null)
        {
            Messages.Add((string)message.GetValue(dialog));
            Console.WriteLine(dialog.Text + ": " + Messages.Last());
        }
        else if(dialog is frmInput input)
        {
            // A null name cancels the prompt.
            string name = Names.Dequeue();
            input.txtName.Text = name ?? "";
            (name == null ? input.CancelButton : input.AcceptButton).PerformClick();
            return;
        }
        else if(fileName != null)
        {
            fileName.Text = FileToOpen;
            click(dialog, "Open");
            return;
        }
        // A message box, or the folder dialog, which keeps the folder it opened in.
        click(dialog, "OK");
    }

    static IEnumerable<T> find<T>(Control parent) where T : Control
    {
        foreach(Control c in parent.Controls)
        {
            if(c is T found)
                yield return found;
            foreach(T inner in find<T>(c))
                yield return inner;
        }
    }

    static void click(Form dialog, string text)
    {
        find<Button>(dialog).First(b => b.Text.Replace("&", "") == text).PerformClick();
    }

    protected static T Get<T>(frmMain form, string field)
    {
        return (T)typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    protected static string Status(frmMain form)
    {
        return Get<ToolStripStatusLabel>(form, "lblProcessInfo").Text;
    }

    protected static void Click(frmMain form, string button)
    {
        Get<Button>(form, button).PerformClick();
    }

    /// <summary>
    /// Runs the window's messages until done() holds.
    /// </summary>
    protected static void WaitFor(Func<bool> done)
    {
        DateTime until = DateTime.Now.AddSeconds(30);
        while(!done())
        {
            Assert.True(DateTime.Now < until, "Timed out.");
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// A new empty folder for this test, the same in the test host and in the child.
    /// </summary>
    protected string Folder([CallerMemberName] string test = null)
    {
        string folder = Path.Combine(Path.GetTempPath(), "cpae-tests", test);
        if(!InChild && Directory.Exists(folder))
            Directory.Delete(folder, true);
        Directory.CreateDirectory(folder);
        return folder;
    }
}
}
