using System;

// The account handlers: Create (apu fills the panel), Manage (apy fills it), Optional Data,
// Click Balance (apz fills it), Email, Password and Invite (aqj, once both are attached).
internal partial class Module1
{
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
