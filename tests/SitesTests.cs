/*
 * Binds the Block or Allow panel of a new host to four native site vectors and changes them
 * through the panel's buttons. Native reads a vector back as strings so the tests can compare it
 * with the list box. Bind creates only missing vectors, and Unbind closes the form and deletes the
 * host but leaves the vectors, so a later Bind in the same test sees the same data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using quaneLor;
using Xunit;

public unsafe class SitesTests
{
    // +52/+56 allow lists, +60/+64 block lists, as ConstructControlPanel takes them.
    readonly std.vector_UrlBlockStruct*[] lists = new std.vector_UrlBlockStruct*[4];
    /// <summary>
    /// Passed to every host built here as its app block.
    /// </summary>
    CQibbleBasicApp* OnScanOnlyClick = (CQibbleBasicApp*)Module1.@new(184);

    CControlPanel* Bind(string name, out CtrlPanel form, out Control panel, out ListBox box)
    {
        // Only empty slots are filled, so the vectors outlive each Bind and Unbind pair.
        for (int i = 0; i < 4; i++)
            if (lists[i] == null) lists[i] = Module1.VectorConstruct((std.vector_UrlBlockStruct*)Module1.@new(16));
        CControlPanel* host = Module1.ConstructControlPanel((CControlPanel*)Module1.@new(88), OnScanOnlyClick, lists[0], lists[1], lists[2], lists[3], 1);
        form = Module1.GetCtrlPanel((gcroot_CtrlPanel*)((byte*)host + 4));
        form.Show();
        form.SelectPanel(name);
        panel = name == "Block" ? form.BlockSitesPanel : form.AllowSitesPanel;
        box = (ListBox)panel.Controls[name == "Block" ? "listBoxBlock" : "listBoxAllow"];
        return host;
    }

    void Unbind(CControlPanel* host, CtrlPanel form)
    {
        form.Close();
        Module1.DeleteControlPanel(host, 1);
    }

    static string[] Native(std.vector_UrlBlockStruct* list)
    {
        var sites = new List<string>();
        // The first 4 bytes of each element are read as a pointer to a C string.
        for (uint i = 0; i < Module1.VectorSize(list); i++) sites.Add(new string((sbyte*)*(int*)Module1.VectorAt(list, i)));
        return sites.ToArray();
    }

    /// <summary>
    /// first is the index of the first list: 2 and 3 for Block, 0 and 1 for Allow.
    /// </summary>
    [Theory]
    [InlineData("Block", 2)]
    [InlineData("Allow", 0)]
    public void TwoSitesAddedShowOneRemovedLeavesAndTheNativeListsHoldWhatTheBoxShows(string name, int first)
    {
        // The second list starts with one site, so the box begins by showing "old".
        lists[first + 1] = Module1.VectorConstruct((std.vector_UrlBlockStruct*)Module1.@new(16));
        UrlBlockStruct* old = (UrlBlockStruct*)Module1.@new(1080);
        *(int*)old = 0x646c6f; // "old": a site of the second list
        Module1.PushSite(lists[first + 1], old);
        CControlPanel* host = Bind(name, out CtrlPanel form, out Control panel, out ListBox box);
        TextBox text = (TextBox)panel.Controls["textBoxSite"];
        foreach (string site in new[] { "a.example.com", "b.example.com" })
        {
            text.Text = site;
            Assert.Empty(Ui.Press(panel, "buttonAdd"));
            Assert.Equal("", text.Text);
        }
        // Added sites come before the site that was already there.
        Assert.Equal(new[] { "a.example.com", "b.example.com", "old" }, box.Items.Cast<string>());
        box.SelectedIndex = 0;
        Assert.Empty(Ui.Press(panel, "buttonRemove"));
        // After a.example.com is removed, index 1 is "old", so this removal reaches the second
        // vector.
        box.SelectedIndex = 1;
        Assert.Empty(Ui.Press(panel, "buttonRemove"));
        Assert.Equal(new[] { "b.example.com" }, box.Items.Cast<string>());
        Assert.Equal(new[] { "b.example.com" }, Native(lists[first]));
        // Removing "old" emptied the second vector, not just the box.
        Assert.Empty(Native(lists[first + 1]));
        Unbind(host, form);
        // A panel bound again in the same run shows the same list.
        host = Bind(name, out form, out panel, out box);
        Assert.Equal(new[] { "b.example.com" }, box.Items.Cast<string>());
        Unbind(host, form);
    }

    [Fact]
    public void AnEmptyAddAndARemoveWithNothingSelectedGetAMessageAndChangeNothing()
    {
        foreach (string name in new[] { "Block", "Allow" })
        {
            CControlPanel* host = Bind(name, out CtrlPanel form, out Control panel, out ListBox box);
            ((TextBox)panel.Controls["textBoxSite"]).Text = " ";
            // A single space counts as empty; the message uses the panel name in lower case,
            // "block" or "allow".
            Assert.Contains("Please enter a site to " + name.ToLower() + ".", Ui.Press(panel, "buttonAdd"));
            Assert.Contains("Please select a site to remove.", Ui.Press(panel, "buttonRemove"));
            Assert.Empty(box.Items);
            // The refused presses leave all four vectors empty.
            for (int i = 0; i < 4; i++) Assert.Empty(Native(lists[i]));
            Unbind(host, form);
        }
    }
}
