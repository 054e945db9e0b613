using System;
using System.Windows.Forms;

// The account handlers: Create (apu fills the panel), Manage (apy fills it), Optional Data,
// Click Balance (apz fills it), Email, Password and Invite (aqj, once both are attached).
internal partial class Module1
{
    /// <summary>
    /// The registration hash that every account request carries, read as aqm reads it.
    /// </summary>
    internal static unsafe string AccountHash(CControlPanel* e)
    {
        return new string((char*)bgw((ATL.be*)(*(int*)e + 180)));
    }

    /// <summary>
    /// An empty field gets a message naming it, and the request is not sent.
    /// </summary>
    internal static bool FieldGiven(Control field, string name)
    {
        if (field.Text.Trim().Length > 0)
        {
            return true;
        }
        System.Windows.Forms.MessageBox.Show("Please enter the " + name + ".", "briroTor Tracking Plus");
        return false;
    }

    /// <summary>
    /// Shows the text after the service's status field ("SUCCESS^..." or "FAILURE^reason") and
    /// returns the fields.
    /// </summary>
    internal static string[] ShowServiceAnswer(string answer)
    {
        string[] fields = answer.Split(new string[1] { "^" }, StringSplitOptions.None);
        System.Windows.Forms.MessageBox.Show(fields.Length > 1 ? fields[1] : answer, "briroTor Tracking Plus");
        return fields;
    }

    internal static unsafe void apu(CControlPanel* __nativeThis)
    {
    }

    internal static unsafe void OnCreateTestClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnCreateCreateClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void apy(CControlPanel* __nativeThis)
    {
    }

    internal static unsafe void OnViewRefreshClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnViewDeleteClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnViewPauseResumeClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnOptionalSaveClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnOptionalIntClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnOptionalCanadaClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnOptionalUsaClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void apz(CControlPanel* __nativeThis)
    {
    }

    internal static unsafe void OnClickRefreshClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnEmailSaveClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnPasswordSaveClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnInviteSendClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnInviteResetClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void aqj(CControlPanel* __nativeThis)
    {
    }
}
