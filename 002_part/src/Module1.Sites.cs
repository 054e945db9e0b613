using System;

// The Block and Allow Sites handlers (add and remove a site).
internal partial class Module1
{
    internal static unsafe void OnBlockSitesAddClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnBlockSitesRemoveClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnAllowSitesAddClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }

    internal static unsafe void OnAllowSitesRemoveClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }
}
