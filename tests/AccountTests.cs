using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using quaneLor;
using Xunit;

public unsafe class AccountTests : IDisposable
{
    const string Refusal = "This computer is not registered with briroTor.";
    readonly CControlPanel* cp;
    readonly CtrlPanel form;

    public AccountTests()
    {
        byte* owner = (byte*)Module1.@new(184);
        *(int*)(owner + 180) = 0;
        Module1.CStringSet((ATL.bc*)(owner + 180), "hash");
        cp = Module1.ConstructControlPanel((CControlPanel*)Module1.@new(88), (CQibbleBasicApp*)owner, null, null, null, null, 0);
        form = Module1.asj((ew*)((byte*)cp + 4));
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
        Module1.aov(cp);
    }

    T Open<T>(string name) where T : Control
    {
        form.SelectPanel(name);
        Application.DoEvents();
        return form.Controls.OfType<T>().Single();
    }

    // Presses the button and returns the texts of the message boxes it showed, closing each.
    static List<string> Press(Control panel, string button)
    {
        List<string> shown = new List<string>();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.GetType().Name != "MessageBoxForm") continue;
                shown.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.Close();
                break;
            }
        };
        timer.Start();
        Control c = panel.Controls[button];
        if (c is RadioButton) ((RadioButton)c).PerformClick(); else ((Button)c).PerformClick();
        timer.Dispose();
        return shown;
    }

    [Fact]
    public void OptionalCanadaSetsProvincesAndSaveShowsTheRefusal()
    {
        PanelOptional panel = Open<PanelOptional>("Optional");
        Press(panel, "radioButtonCanada");
        Assert.Equal("Province:", panel.LabelRegion.Text);
        Assert.Equal("Postal code:", panel.LabelPostalCode.Text);
        Assert.Equal(13, panel.ComboBoxRegion.Items.Count);
        Assert.Contains("Ontario", panel.ComboBoxRegion.Items.Cast<string>());
        Assert.Equal(new[] { Refusal }, Press(panel, "buttonSave"));
    }

    [Fact]
    public void EmailSaveShowsTheRefusal()
    {
        PanelEmail panel = Open<PanelEmail>("Email");
        panel.TextBoxNew.Text = "new@example.com";
        panel.TextBoxPassword.Text = "secret";
        Assert.Equal(new[] { Refusal }, Press(panel, "buttonSave"));
    }

    [Fact]
    public void PasswordSaveShowsTheRefusal()
    {
        PanelPassword panel = Open<PanelPassword>("Password");
        panel.TextBoxCurrent.Text = "old";
        panel.TextBoxNew.Text = panel.TextBoxConfirm.Text = "new";
        Assert.Equal(new[] { Refusal }, Press(panel, "buttonSave"));
    }

    [Fact]
    public void InviteSendShowsTheRefusalAndResetClears()
    {
        PanelInvite panel = Open<PanelInvite>("Invite");
        panel.TextBoxFriendEmail.Text = "friend@example.com";
        panel.TextBoxFriendName.Text = "Friend";
        panel.TextBoxMessage.Text = "Hello";
        Assert.Equal(new[] { Refusal }, Press(panel, "buttonSend"));
        Press(panel, "buttonReset");
        Assert.Equal("", panel.TextBoxFriendEmail.Text + panel.TextBoxFriendName.Text + panel.TextBoxMessage.Text);
    }

    [Fact]
    public void MismatchedConfirmationOrEmptyRequiredFieldSendsNothing()
    {
        PanelPassword password = Open<PanelPassword>("Password");
        password.TextBoxCurrent.Text = "old";
        password.TextBoxNew.Text = "new";
        password.TextBoxConfirm.Text = "other";
        List<string> shown = Press(password, "buttonSave");
        Assert.Single(shown);
        Assert.Contains("twice the same", shown[0]);
        PanelEmail email = Open<PanelEmail>("Email");
        email.TextBoxNew.Text = "new@example.com";
        Assert.Equal(new[] { "Please enter the password." }, Press(email, "buttonSave"));
        Assert.Equal(new[] { "Please enter the friend's email address." }, Press(Open<PanelInvite>("Invite"), "buttonSend"));
    }
}
