using System;
using System.Linq;
using System.Windows.Forms;
using quaneLor;
using Xunit;

// Create, Manage and Click Balance, opened through the CtrlPanel's tree of a CControlPanel built as
// the start builds it (empty registration hash); the service stand-in refuses every request.
public unsafe class AlertsTests : IDisposable
{
    const string Refusal = "This computer is not registered with briroTor.";
    readonly CControlPanel* cp;
    readonly CtrlPanel form;

    public AlertsTests()
    {
        cp = Module1.ConstructControlPanel((CControlPanel*)Module1.@new(88), (CQibbleBasicApp*)Module1.@new(184), List(), List(), List(), List(), 1);
        form = Module1.asj((ew*)((byte*)cp + 4));
        form.Show();
        Application.DoEvents();
    }

    static std.bd* List() { return Module1.ain((std.bd*)Module1.@new(16)); }

    public void Dispose() { Module1.DeleteControlPanel(cp, 1); }

    PanelCreate OpenCreate(string keywords, string maxClicks)
    {
        form.SelectPanel("Create");
        PanelCreate p = form.CreatePanel;
        p.TextBoxAlertName.Text = "Spring sale";
        p.TextBoxKeywords.Text = keywords;
        p.TextBoxMessage.Text = "Half price this week";
        p.TextBoxDisplayUrl.Text = "shop.example.com";
        p.TextBoxDestinationUrl.Text = "http://shop.example.com/sale";
        p.TextBoxMaxClicks.Text = maxClicks;
        return p;
    }

    [Fact]
    public void CreateSendsTheAlertAndShowsTheRefusal()
    {
        PanelCreate p = OpenCreate("shoes, boots", "100");
        Assert.Equal("English", p.ComboBoxLanguage.Text);
        Assert.Equal("United States", p.ComboBoxCountry.Text);
        Assert.Equal(new[] { Refusal }, Ui.Press(p, "buttonCreate"));
    }

    [Fact]
    public void CreateNeedsEveryFieldAndAWholeNumberOfClicks()
    {
        Assert.Equal(new[] { "Please enter the keywords." }, Ui.Press(OpenCreate(" ", "100"), "buttonCreate"));
        Assert.Equal(new[] { "Please enter the maximum clicks as a whole number." }, Ui.Press(OpenCreate("shoes", "12.5"), "buttonCreate"));
    }

    [Fact]
    public void TestAlertShowsWhatWasTyped()
    {
        Assert.Equal(new[] { "Spring sale|Half price this week|shop.example.com" }, Ui.Press(OpenCreate("", ""), "buttonTestAlert"));
    }

    [Fact]
    public void ManageListsTheRefusalAndRefreshAsksAgain()
    {
        form.SelectPanel("View");
        ListView list = form.ViewPanel.ListViewAlerts;
        Assert.Equal(Refusal, list.Items.Cast<ListViewItem>().Single().Text);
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
        balance.Text = "";
        ((Button)form.ClickPanel.Controls["buttonRefresh"]).PerformClick();
        Assert.Equal(Refusal, balance.Text);
    }
}
