using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using quaneLor;
using Xunit;

// The launcher and its registration window. LocalApplicationData (where the launcher keeps its
// lock file and looks for the licence files) is pointed at a fresh temp folder for each test.
public class LauncherTests : IDisposable
{
    readonly string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
    readonly string data = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N"));

    public LauncherTests()
    {
        Directory.CreateDirectory(data);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
        Directory.Delete(data, true);
    }

    string LockFile { get { return Path.Combine(data, "briroTorLock.bin"); } }

    static int RunMain()
    {
        MethodInfo main = Assembly.Load("Launcher").GetType("Module").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        return (int)main.Invoke(null, new object[] { new string[0] });
    }

    // Hands each open form to act from a timer, which ticks inside the modal loop the test is
    // blocked in, until act returns true.
    static Timer Watch(Func<Form, bool> act)
    {
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                if (act(f)) { timer.Stop(); return; }
        };
        timer.Start();
        return timer;
    }

    // Fills the form, clicks Register and returns the text of the message box it shows (null if none).
    static string Register(Form w, string email, string password, string again)
    {
        w.Controls["textBoxEmail"].Text = email;
        w.Controls["textBoxPassword"].Text = password;
        w.Controls["textBoxConfirm"].Text = again;
        return Ui.Press(w, "buttonRegister").SingleOrDefault();
    }

    [Fact]
    public void WithoutLicenceShowsRegWindow_CancelEndsAndRemovesLockFile()
    {
        bool shown = false;
        int code;
        using (Watch(f =>
        {
            if (!(f is RegWindow)) return false;
            shown = true;
            ((Button)f.Controls["buttonCancel"]).PerformClick();
            return true;
        }))
            code = RunMain();
        Assert.True(shown);
        Assert.Equal(0, code);
        Assert.False(File.Exists(LockFile));
    }

    [Fact]
    public void SecondLauncherEndsAtOnceWithoutAWindow()
    {
        bool shown = false;
        using (new FileStream(LockFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
        using (Watch(f => { shown = true; f.Close(); return false; }))
            Assert.Equal(0, RunMain());
        Assert.False(shown);
    }

    [Fact]
    public void RegWindowRefusesEmptyFieldsAndMismatchedPasswords()
    {
        using (RegWindow w = new RegWindow())
        {
            w.Show();
            Assert.Equal("Please enter your email address.", Register(w, "", "pw", "pw"));
            Assert.Equal("Please enter the password in both fields.", Register(w, "a@b.c", "pw", ""));
            Assert.Equal("The two passwords do not match.", Register(w, "a@b.c", "pw", "px"));
            Assert.Equal(DialogResult.None, w.DgResult);
            Assert.True(w.Visible);
        }
    }

    [Fact]
    public void RegWindowShowsTheServiceRefusalAndAborts()
    {
        RegWindow w = new RegWindow();
        w.Show();
        Assert.Equal("This computer is not registered with briroTor.", Register(w, "a@b.c", "pw", "pw"));
        Assert.Equal(DialogResult.Abort, w.DgResult);
        Assert.True(w.IsDisposed);
        Assert.Empty(Directory.GetFileSystemEntries(data));
    }
}
