using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using quaneLor;
using Xunit;

public unsafe class AccountTests : IDisposable
{
    const string Refusal = "This computer is not registered with briroTor.";
    readonly CControlPanel* host;
    readonly CtrlPanel form;

    public AccountTests()
    {
        // The panel (88 bytes) and its app object (184 bytes) come from the stub heap, with null
        // lists and 0 as the last argument; AlertsTests passes empty vectors and 1 instead.
        host = Module1.ConstructControlPanel((CControlPanel*)Module1.@new(88), (CQibbleBasicApp*)Module1.@new(184), null, null, null, null, 0);
        // The CtrlPanel form is reached through the gcroot slot 4 bytes into the host.
        form = Module1.GetCtrlPanel((gcroot_CtrlPanel*)((byte*)host + 4));
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
        Module1.DestroyControlPanel(host);
    }

    /// <summary>
    /// Switches the form to the named panel and pumps messages so it is shown, then expects exactly
    /// one child control of type T; Single throws if there are none or several.
    /// </summary>
    T Open<T>(string name) where T : Control
    {
        form.SelectPanel(name);
        Application.DoEvents();
        return form.Controls.OfType<T>().Single();
    }

    [Fact]
    public void OptionalCanadaSetsProvincesAndSaveShowsTheRefusal()
    {
        PanelOptional panel = Open<PanelOptional>("Optional");
        Ui.Press(panel, "radioButtonCanada");
        Assert.Equal("Province:", panel.LabelRegion.Text);
        Assert.Equal("Postal code:", panel.LabelPostalCode.Text);
        Assert.Equal(13, panel.ComboBoxRegion.Items.Count);
        Assert.Contains("Ontario", panel.ComboBoxRegion.Items.Cast<string>());
        // Ui.Press returns a list of strings, which this test expects to hold only the refusal
        // text.
        Assert.Equal(new[] { Refusal }, Ui.Press(panel, "buttonSave"));
    }

    [Fact]
    public void EmailSaveShowsTheRefusal()
    {
        PanelEmail panel = Open<PanelEmail>("Email");
        panel.TextBoxNew.Text = "new@example.com";
        panel.TextBoxPassword.Text = "secret";
        Assert.Equal(new[] { Refusal }, Ui.Press(panel, "buttonSave"));
    }

    [Fact]
    public void PasswordSaveShowsTheRefusal()
    {
        PanelPassword panel = Open<PanelPassword>("Password");
        panel.TextBoxCurrent.Text = "old";
        panel.TextBoxNew.Text = panel.TextBoxConfirm.Text = "new";
        Assert.Equal(new[] { Refusal }, Ui.Press(panel, "buttonSave"));
    }

    [Fact]
    public void InviteSendShowsTheRefusalAndResetClears()
    {
        PanelInvite panel = Open<PanelInvite>("Invite");
        panel.TextBoxFriendEmail.Text = "friend@example.com";
        panel.TextBoxFriendName.Text = "Friend";
        panel.TextBoxMessage.Text = "Hello";
        Assert.Equal(new[] { Refusal }, Ui.Press(panel, "buttonSend"));
        Ui.Press(panel, "buttonReset");
        // Concatenating the three texts checks in one assertion that all of them were cleared.
        Assert.Equal("", panel.TextBoxFriendEmail.Text + panel.TextBoxFriendName.Text + panel.TextBoxMessage.Text);
    }

    [Fact]
    public void MismatchedConfirmationOrEmptyRequiredFieldSendsNothing()
    {
        PanelPassword password = Open<PanelPassword>("Password");
        password.TextBoxCurrent.Text = "old";
        password.TextBoxNew.Text = "new";
        password.TextBoxConfirm.Text = "other";
        List<string> shown = Ui.Press(password, "buttonSave");
        Assert.Single(shown);
        // Only the confirmation prompt comes back here, not the refusal.
        Assert.Contains("twice the same", shown[0]);
        PanelEmail email = Open<PanelEmail>("Email");
        email.TextBoxNew.Text = "new@example.com";
        Assert.Equal(new[] { "Please enter the password." }, Ui.Press(email, "buttonSave"));
        Assert.Equal(new[] { "Please enter the friend's email address." }, Ui.Press(Open<PanelInvite>("Invite"), "buttonSend"));
    }
}
