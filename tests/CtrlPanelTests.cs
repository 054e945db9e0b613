/*
 * Opens CtrlPanel forms directly and checks which panel shows and where the window and panels are
 * laid out. Size and location come from values in the current user's registry key, written before
 * the form opens. Open sets InitialSelectionName before Show, then pumps messages so load-time
 * layout has run. The values persist between tests, so each test writes the ones it relies on.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using quaneLor;
using Xunit;

public class CtrlPanelTests
{
    const string Key = "HKEY_CURRENT_USER\\Software\\briroTor\\briroTor Tracking Plus";

    static CtrlPanel Open(string initial)
    {
        CtrlPanel form = new CtrlPanel();
        form.InitialSelectionName = initial;
        form.Show();
        Application.DoEvents();
        return form;
    }

    [Fact]
    public void GroupNodeShowsItsFirstChildRightOfTheTree()
    {
        // Only the width is set here; the layout checks are relative to the client size.
        Registry.SetValue(Key, "CPw", 631);
        using (CtrlPanel form = Open(""))
        {
            TreeView tree = (TreeView)form.Controls["treeViewNav"];
            form.SelectPanel("Alerts");
            // Selecting a group node moves the selection to its first child.
            Assert.Equal("Create", tree.SelectedNode.Name);
            Assert.True(form.CreatePanel.Visible);
            // The panel sits 3 pixels right of the tree, level with its top.
            Assert.Equal(new Point(tree.Right + 3, tree.Top), form.CreatePanel.Location);
            // The panel keeps 10 pixels to the client area's right edge.
            Assert.Equal(form.ClientSize.Width - 10, form.CreatePanel.Right);
            form.SelectPanel("Block");
            Assert.False(form.CreatePanel.Visible);
            Assert.True(form.BlockSitesPanel.Visible);
        }
    }

    [Fact]
    public void SavedSizeAndPlaceComeBackWhenOpenedOnAPanel()
    {
        // CPw and CPh give the window size, CPlx and CPly its location.
        Registry.SetValue(Key, "CPw", 700);
        Registry.SetValue(Key, "CPh", 450);
        Registry.SetValue(Key, "CPlx", 40);
        Registry.SetValue(Key, "CPly", 30);
        using (CtrlPanel form = Open("Block"))
        {
            Assert.True(form.BlockSitesPanel.Visible);
            Assert.Equal(new Size(700, 450), form.Size);
            Assert.Equal(new Point(40, 30), form.Location);
            Assert.Equal(form.ClientSize.Width - 10, form.BlockSitesPanel.Right);
        }
    }

    [Fact]
    public void WithNoSavedPlaceTheWindowIsCentredOnTheWorkingArea()
    {
        Registry.SetValue(Key, "CPw", 631);
        Registry.SetValue(Key, "CPh", 427);
        using (RegistryKey k = Registry.CurrentUser.OpenSubKey("Software\\briroTor\\briroTor Tracking Plus", true))
        {
            // With false, a missing value does not throw, so this works whether or not an earlier
            // test saved a place.
            k.DeleteValue("CPlx", false);
            k.DeleteValue("CPly", false);
        }
        using (CtrlPanel form = Open(""))
        {
            Rectangle area = Screen.GetWorkingArea(new Point(0, 0));
            // 315 and 213 are half of the saved 631 and 427, rounded down.
            Assert.Equal(new Point(area.X + area.Width / 2 - 315, area.Y + area.Height / 2 - 213), form.Location);
        }
    }
}
