/*
 * Checks the alert panels against the refusing service. Create's fields and buttons are disabled,
 * Manage and Click Balance show the refusal text and show it again after a refresh, and Delete
 * with nothing selected asks for a selection. Each test builds its own host in the constructor and
 * deletes it in Dispose.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using quaneLor;
using Xunit;

// Create, Manage and Click Balance, opened through the CtrlPanel's tree of a CControlPanel built as
// the start builds it (empty registration hash); the service stand-in refuses every request, so
// the account check locks Create.
public unsafe class AlertsTests : IDisposable
{
    const string Refusal = "This computer is not registered with briroTor.";
    readonly CControlPanel* host;
    readonly CtrlPanel form;

    public AlertsTests()
    {
        // Unlike AccountTests, four empty vectors and 1 are passed here; DoEvents lets the shown
        // form handle its pending messages before a test starts.
        host = Module1.ConstructControlPanel((CControlPanel*)Module1.@new(88), (CQibbleBasicApp*)Module1.@new(184), List(), List(), List(), List(), 1);
        form = Module1.GetCtrlPanel((gcroot_CtrlPanel*)((byte*)host + 4));
        form.Show();
        Application.DoEvents();
    }

    /// <summary>
    /// A 16-byte block from the stub heap, set up in place by VectorConstruct.
    /// </summary>
    static std.vector_UrlBlockStruct* List() { return Module1.VectorConstruct((std.vector_UrlBlockStruct*)Module1.@new(16)); }

    public void Dispose() { Module1.DeleteControlPanel(host, 1); }

    [Fact]
    public void CreateIsLockedOnAnUnregisteredComputer()
    {
        form.SelectPanel("Create");
        PanelCreate p = form.CreatePanel;
        Assert.Equal("English", p.ComboBoxLanguage.Text);
        Control[] fields = { p.TextBoxAlertName, p.ComboBoxLanguage, p.TextBoxKeywords, p.TextBoxMessage, p.TextBoxDisplayUrl, p.TextBoxDestinationUrl, p.ComboBoxCountry, p.TextBoxMaxClicks, p.DateTimeStartDate, p.ButtonCreate, p.ButtonTestAlert };
        Assert.All(fields, f => Assert.False(f.Enabled));
    }

    [Fact]
    public void ManageListsTheRefusalAndRefreshAsksAgain()
    {
        form.SelectPanel("View");
        ListView list = form.ViewPanel.ListViewAlerts;
        Assert.Equal(Refusal, list.Items.Cast<ListViewItem>().Single().Text);
        // Clearing the list first makes the second assertion prove that Refresh filled it again,
        // and the empty result of Press shows that Refresh put up no message.
        list.Items.Clear();
        Assert.Empty(Ui.Press(form.ViewPanel, "buttonRefresh"));
        Assert.Equal(Refusal, list.Items.Cast<ListViewItem>().Single().Text);
    }

    [Fact]
    public void DeleteWithNoAlertSelectedSaysSo()
    {
        form.SelectPanel("View");
        Assert.Equal(new[] { "Please select an alert." }, Ui.Press(form.ViewPanel, "buttonDelete"));
    }

    [Fact]
    public void ClickBalanceShowsTheRefusalAndRefreshAsksAgain()
    {
        form.SelectPanel("Click");
        Label balance = form.ClickPanel.LabelBalance;
        Assert.Equal(Refusal, balance.Text);
        // Blanking the label first makes the next assertion prove that the refresh wrote the
        // refusal back.
        balance.Text = "";
        ((Button)form.ClickPanel.Controls["buttonRefresh"]).PerformClick();
        Assert.Equal(Refusal, balance.Text);
    }
}
