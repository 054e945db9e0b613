using System;

// The Cleanup handlers: the scan of IE (apr) and of Firefox and Navigator (aps), and Clean.
internal partial class Module1
{
    internal static unsafe void apr(CControlPanel* __nativeThis)
    {
    }

    internal static unsafe void aps(CControlPanel* __nativeThis, int delete)
    {
    }

    internal static unsafe void OnCleanClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
    }
}
