/*
 * Builds a throwaway profile in a temp folder, points the XDG variables at it and opens the
 * Cleanup panel of a control panel host. Each test seeds the profile through Make or MakeProfile,
 * presses a button through Click and checks the rows of the list view along with what is left on
 * disk. Dispose deletes the host first, then restores the variables and removes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using quaneLor;
using Xunit;

// Cleanup panel: a fresh profile (XDG_CONFIG_HOME is ApplicationData, XDG_DATA_HOME is
// LocalApplicationData on Mono) and a CControlPanel as the start builds it.
public unsafe class CleanupTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, and the "N" format gives 32 hex digits with no
    /// hyphens, so every test gets its own folder name.
    /// </summary>
    readonly string home = Path.Combine(Path.GetTempPath(), "cleanup-" + Guid.NewGuid().ToString("N"));
    readonly string config, data, oldConfig, oldData;
    readonly CControlPanel* host;
    readonly PanelCleanup panel;

    public CleanupTests()
    {
        config = Path.Combine(home, "config");
        data = Path.Combine(home, "data");
        Directory.CreateDirectory(home);
        // The previous values are kept for Dispose; an unset variable reads back as null, and
        // setting null later removes it again.
        oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        // Set before the host is built, so folder lookups made while building or using the panel
        // land in the temp profile.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
        host = Module1.ConstructControlPanel((CControlPanel*)Module1.@new(88), null, null, null, null, null, 0);
        // The managed form is reached through the gcroot at byte offset 4 of the host.
        CtrlPanel form = Module1.GetCtrlPanel((gcroot_CtrlPanel*)((byte*)host + 4));
        form.Show();
        form.SelectPanel("Cleanup");
        panel = form.CleanupPanel;
    }

    public void Dispose()
    {
        Module1.DeleteControlPanel(host, 1);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
        Directory.Delete(home, true);
    }

    string Make(string root, string path, string text)
    {
        string file = Path.Combine(root, path);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, text);
        return file;
    }

    string[] Click(string button)
    {
        // Both browsers are checked before every press; with neither checked the buttons are
        // disabled, as the last test shows.
        panel.CheckBoxIE.Checked = true;
        panel.CheckBoxMozilla.Checked = true;
        ((Button)panel.Controls[button]).PerformClick();
        // Rows are joined as type|name|size and sorted, so the result does not depend on scan
        // order; the expected arrays are sorted the same way.
        return panel.ListViewCleanup.Items.Cast<ListViewItem>()
            .Select(i => i.SubItems[0].Text + "|" + i.SubItems[1].Text + "|" + i.SubItems[2].Text).OrderBy(s => s).ToArray();
    }

    /// <summary>
    /// The header and blank line must survive a clean, while the cookie lines go.
    /// </summary>
    const string Comments = "# Netscape HTTP Cookie File\n\n";
    /// <summary>
    /// Netscape cookie lines are tab-separated; the panel names one by domain plus path, so Cookie1
    /// lists as ".example.com/" and its size is the line length without the newline.
    /// </summary>
    const string Cookie1 = ".example.com\tTRUE\t/\tFALSE\t0\tid\t1";
    const string Cookie2 = "www.site.org\tFALSE\t/a\tFALSE\t0\tn\tvalue";

    string[] MakeProfile()
    {
        return new string[]
        {
            Make(config, "Microsoft/Windows/Cookies/user@example[1].txt", "abc"),
            Make(data, "Microsoft/Windows/Temporary Internet Files/Content.IE5/X1/logo.gif", "GIF89"),
            Make(config, "Mozilla/Firefox/Profiles/ab.default/cookies.txt", Comments + Cookie1 + "\n"),
            Make(config, "Netscape/Navigator/Profiles/me/cookies.txt", Cookie2 + "\n")
        };
    }

    [Fact]
    public void ScanOnlyListsEachObjectWithTypeNameAndSize()
    {
        string[] files = MakeProfile();
        // The sizes are the file lengths: "GIF89" is 5 and "abc" is 3.
        Assert.Equal(new[]
        {
            "Cache|logo.gif|5",
            "Cookie|user@example[1].txt|3",
            "Cookie|.example.com/|" + Cookie1.Length,
            "Cookie|www.site.org/a|" + Cookie2.Length
        }.OrderBy(s => s), Click("buttonScanOnly"));
        // Scanning deletes nothing and leaves cookie files byte for byte.
        Assert.True(File.Exists(files[0]) && File.Exists(files[1]));
        Assert.Equal(Comments + Cookie1 + "\n", File.ReadAllText(files[2]));
    }

    [Fact]
    public void CleanRemovesTheFilesAndCookieLinesAndKeepsTheComments()
    {
        string[] files = MakeProfile();
        string[] left = Click("buttonClean");
        Assert.False(File.Exists(files[0]) || File.Exists(files[1]));
        Assert.Equal(Comments, File.ReadAllText(files[2]));
        Assert.Equal("", File.ReadAllText(files[3]));
        // With everything removed, only the two rows reporting no objects are left, with empty
        // type and size columns.
        Assert.Equal(new[] { "|No IE objects to delete|", "|No Mozilla objects to delete|" }, left);
        Assert.Equal(panel.ProgressBarClean.Maximum, panel.ProgressBarClean.Value);
        Assert.True(panel.Controls["buttonClean"].Enabled);
    }

    [Fact]
    public void NoneFoundIsSaidAndNoBrowserCheckedDisablesBothButtons()
    {
        // MakeProfile is not called here, so the profile is empty.
        Assert.Equal(new[] { "|No IE objects to delete|", "|No Mozilla objects to delete|" }, Click("buttonScanOnly"));
        panel.CheckBoxIE.Checked = false;
        panel.CheckBoxMozilla.Checked = false;
        Assert.False(panel.Controls["buttonScanOnly"].Enabled || panel.Controls["buttonClean"].Enabled);
    }
}
