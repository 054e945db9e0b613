/*
 * Declares the native types that Module1 reaches only through raw pointers, plus two proxy classes
 * that carry WinForms events back to native objects. Most of the structs are empty, so nothing
 * reads them as fields. Module1 reads their data by byte offset from the pointer instead. For
 * CControlPanel, each event first reaches a delegate_proxy_type method. That method passes the
 * stored native pointer to the matching Module1 handler, for example the Add and Remove handlers
 * in Module1.Sites.cs. Once detach has run, every forwarded event throws instead of reaching
 * Module1.
 */
using System;

// Native types of the program that Module1 only points at: their fields are read by offset.
internal struct UrlBlockStruct { }
internal struct CleanupObjectStruct { }
internal struct CAntiStalkwareWindow { }
internal struct CCleanupDlg { }
internal struct CCleanupDisplayDlg { }
internal struct CFileVersionInfoSpecial { }
internal struct CPointerArray { }
internal struct CQibbleBasicApp { }
internal struct CFile01 { }
internal struct CEncryptedFile { }
internal struct meStringArray { }
internal struct CNotifyIcon { }
internal struct CRegEntry { }

namespace Cabinet
{
    internal struct CExtract { }
    internal struct CMap { }
    internal struct CExtractBase { }
}

/// <summary>A search engine entry; kept in a managed List, so a managed type.</summary>
internal class SearchEngineStruct { }

/// <summary>
/// Its proxy only stores the native pointer. Unlike the Control Panel proxy, it has no detach and
/// no forwarding methods.
/// </summary>
internal unsafe struct CAntiStalkware
{
    internal class delegate_proxy_type
    {
        private CAntiStalkware* m_p_native_target;

        internal delegate_proxy_type(CAntiStalkware* pNativeTarget) { m_p_native_target = pNativeTarget; }
    }
}

/// <summary>
/// Module1 reads this object by offset. It holds the Block Sites panel handle at +8 and the Allow
/// Sites panel handle at +12. It holds the pointers to the allow and block lists at +52 and +60,
/// and at +68 a flag that makes RemoveSite also search the list 4 bytes after the one it was given.
/// </summary>
internal unsafe struct CControlPanel
{
    /// <summary>
    /// Passes the managed events the Control Panel subscribes on to the native handler of the same
    /// name, with the native object it was made for.
    /// </summary>
    internal class delegate_proxy_type
    {
        /// <summary>
        /// This is set once by the constructor and cleared only by detach. It is null from then on.
        /// </summary>
        private CControlPanel* m_p_native_target;

        internal delegate_proxy_type(CControlPanel* pNativeTarget) { m_p_native_target = pNativeTarget; }

        /// <summary>
        /// After this call, any event still subscribed to the proxy throws through Target instead
        /// of handing Module1 a native pointer.
        /// </summary>
        internal void detach() { m_p_native_target = null; }

        private CControlPanel* Target
        {
            get
            {
                // Throwing here keeps a null pointer out of Module1, whose handlers add fixed
                // offsets such as +8 or +60 to it and dereference the result.
                if (m_p_native_target == null) throw new ArgumentNullException("m_p_native_target", "The native Control Panel has detached from its proxy.");
                return m_p_native_target;
            }
        }

        /// <summary>
        /// A Block Sites Add click, for example, ends in Module1.AddSite. That reads the panel
        /// handle at +8 of Target and appends the text box's site to the list whose pointer sits at
        /// +60.
        /// </summary>
        public void OnBlockSitesAddClickHandler(object sender, EventArgs e) { Module1.OnBlockSitesAddClick(Target, sender, e); }
        public void OnBlockSitesRemoveClickHandler(object sender, EventArgs e) { Module1.OnBlockSitesRemoveClick(Target, sender, e); }
        public void OnAllowSitesAddClickHandler(object sender, EventArgs e) { Module1.OnAllowSitesAddClick(Target, sender, e); }
        public void OnAllowSitesRemoveClickHandler(object sender, EventArgs e) { Module1.OnAllowSitesRemoveClick(Target, sender, e); }
        public void OnScanOnlyClickHandler(object sender, EventArgs e) { Module1.OnScanOnlyClick(Target, sender, e); }
        public void OnCleanClickHandler(object sender, EventArgs e) { Module1.OnCleanClick(Target, sender, e); }
        public void OnCreateTestClickHandler(object sender, EventArgs e) { Module1.OnCreateTestClick(Target, sender, e); }
        public void OnCreateCreateClickHandler(object sender, EventArgs e) { Module1.OnCreateCreateClick(Target, sender, e); }
        public void OnViewRefreshClickHandler(object sender, EventArgs e) { Module1.OnViewRefreshClick(Target, sender, e); }
        public void OnViewDeleteClickHandler(object sender, EventArgs e) { Module1.OnViewDeleteClick(Target, sender, e); }
        public void OnViewPauseResumeClickHandler(object sender, EventArgs e) { Module1.OnViewPauseResumeClick(Target, sender, e); }
        public void OnOptionalSaveClickHandler(object sender, EventArgs e) { Module1.OnOptionalSaveClick(Target, sender, e); }
        public void OnOptionalIntClickHandler(object sender, EventArgs e) { Module1.OnOptionalIntClick(Target, sender, e); }
        public void OnOptionalCanadaClickHandler(object sender, EventArgs e) { Module1.OnOptionalCanadaClick(Target, sender, e); }
        public void OnOptionalUsaClickHandler(object sender, EventArgs e) { Module1.OnOptionalUsaClick(Target, sender, e); }
        public void OnClickRefreshClickHandler(object sender, EventArgs e) { Module1.OnClickRefreshClick(Target, sender, e); }
        public void OnEmailSaveClickHandler(object sender, EventArgs e) { Module1.OnEmailSaveClick(Target, sender, e); }
        public void OnPasswordSaveClickHandler(object sender, EventArgs e) { Module1.OnPasswordSaveClick(Target, sender, e); }
        public void OnInviteSendClickHandler(object sender, EventArgs e) { Module1.OnInviteSendClick(Target, sender, e); }
        public void OnInviteResetClickHandler(object sender, EventArgs e) { Module1.OnInviteResetClick(Target, sender, e); }

        // The Control Panel's own events: a tree entry opened, the site link clicked.
        public void OnBlockSites(object sender, EventArgs e) { Module1.OnBlockSitesShown(Target, sender, e); }
        /// <summary>
        /// Each tree entry goes to the Module1 handler named with "Shown". For example,
        /// OnAllowSites calls OnAllowSitesShown.
        /// </summary>
        public void OnAllowSites(object sender, EventArgs e) { Module1.OnAllowSitesShown(Target, sender, e); }
        public void OnCleanup(object sender, EventArgs e) { Module1.OnCleanupShown(Target, sender, e); }
        public void OnCreate(object sender, EventArgs e) { Module1.OnCreateShown(Target, sender, e); }
        public void OnView(object sender, EventArgs e) { Module1.OnViewShown(Target, sender, e); }
        public void OnOptional(object sender, EventArgs e) { Module1.OnOptionalShown(Target, sender, e); }
        public void OnClick(object sender, EventArgs e) { Module1.OnClicksShown(Target, sender, e); }
        public void OnEmail(object sender, EventArgs e) { Module1.OnEmailShown(Target, sender, e); }
        public void OnPassword(object sender, EventArgs e) { Module1.OnPasswordShown(Target, sender, e); }
        public void OnInvite(object sender, EventArgs e) { Module1.OnInviteShown(Target, sender, e); }
        public void OnAbout(object sender, EventArgs e) { Module1.OnAboutShown(Target, sender, e); }
        /// <summary>
        /// The site link click goes to OnBrirotorLinkClick, which is a name different from this
        /// method's own.
        /// </summary>
        public void BrirotorLinkClick(object sender, EventArgs e) { Module1.OnBrirotorLinkClick(Target, sender, e); }
    }
}
