/*
 * Holds the native-object glue behind the control panel. Helpers move, fill, swap and rotate slots
 * of 4-byte UrlBlockStruct pointers, several MFC wrappers read a window handle at offset 32 of a
 * CWnd and call Win32, and getters split version words. CControlPanel keeps a GCHandle slot per
 * page (offsets 4 to 48), site vectors at 52 to 64 with a flag at 68, cleanup object arrays at 72
 * and 76, and a delegate-proxy factory at 80. Each Shown handler binds its page from the CtrlPanel
 * form on first showing, loads it and attaches clicks through one shared proxy. The root methods
 * store managed objects as raw GCHandle values in those native slots.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using msclr.delegate_map.@internal;
using quaneLor;


internal partial class Module1
{
    /// <summary>
    /// Moves the pointers in [_First, _Last) so that they end at _Dest and returns their new start.
    /// Slots are 4 bytes, so the count is the byte distance shifted right by 2: _First 0x100 and
    /// _Last 0x10C give 3 elements and 12 bytes, and _Dest 0x200 gives the result 0x1F4.
    /// </summary>
    internal static unsafe UrlBlockStruct** StdCopyBackward(UrlBlockStruct** _First, UrlBlockStruct** _Last, UrlBlockStruct** _Dest, std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        int bytes;
        UrlBlockStruct** result;
        int elements = (int)(((long)_Last - (long)_First) >> 2);
        bytes = elements * 4;
        result = (UrlBlockStruct**)((long)_Dest - bytes);
        if (elements > 0)
        {
            // memmove_s copes with overlapping ranges, which a shift toward the end of the same
            // array produces.
            memmove_s(result, (uint)bytes, _First, (uint)bytes);
        }
        return result;
    }

    /// <summary>
    /// Writes the pointer held in *_Val into _Count consecutive 4-byte slots from _First.
    /// </summary>
    internal static unsafe void StdFillN(UrlBlockStruct** _First, uint _Count, UrlBlockStruct** _Val)
    {
        UrlBlockStruct** pos;
        uint remaining = _Count;
        pos = _First;

        // The do-while would write once even for a count of 0, so the count is tested first and 0
        // writes nothing.
        if (_Count > 0)
        {
            do
            {
                *(int*)pos = *(int*)_Val;
                remaining--;
                pos = (UrlBlockStruct**)((long)pos + 4L);
            }
            while (remaining > 0);
        }
        return;
    }

    internal static unsafe void StdSwap(UrlBlockStruct** _Left, UrlBlockStruct** _Right)
    {
        UrlBlockStruct* tmp = *_Left;
        *(int*)_Left = (int)(*_Right);
        *(int*)_Right = (int)tmp;
    }

    /// <summary>
    /// Rotates [_First, _Last) so the element at _Mid comes first; with _Mid at either end the
    /// order is already right, and skipping that case keeps a shift of 0 out of
    /// StdRotateRandomAccess.
    /// </summary>
    internal static unsafe void StdRotate(UrlBlockStruct** _First, UrlBlockStruct** _Mid, UrlBlockStruct** _Last)
    {
        if (_First != _Mid && _Mid != _Last)
        {
            StdRotateRandomAccess(_First, _Mid, _Last, null, null);
        }
    }

    /// <summary>
    /// Forward counterpart of StdCopyBackward. It copies to _Dest and returns one past the last slot written.
    /// Example: three pointers copied to _Dest give _Dest + 12.
    /// </summary>
    internal static unsafe UrlBlockStruct** StdUninitCopy(UrlBlockStruct** _First, UrlBlockStruct** _Last, UrlBlockStruct** _Dest, std.allocator_UrlBlockStruct* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        int bytes;
        uint elements = (uint)(((long)_Last - (long)_First) >> 2);
        bytes = (int)elements * 4;
        UrlBlockStruct** end = (UrlBlockStruct**)((long)_Dest + bytes);
        // Zero elements skip the copy, and the result is then _Dest itself.
        if (elements > 0)
        {
            memmove_s(_Dest, (uint)bytes, _First, (uint)bytes);
        }
        return end;
    }

    /// <summary>
    /// Rotates left in place by shift slots, so that new slot i holds old slot (i + shift) mod
    /// total, moving each value once along cycles instead of using a buffer.
    /// </summary>
    internal static unsafe void StdRotateRandomAccess(UrlBlockStruct** _First, UrlBlockStruct** _Mid, UrlBlockStruct** _Last, int* distanceTag, UrlBlockStruct** valueTag)
    {
        int shift = (int)(((long)_Mid - (long)_First) >> 2);
        int total = (int)(((long)_Last - (long)_First) >> 2);
        int cycles = total;
        int divisor = shift;
        // Euclid's algorithm leaves in cycles the greatest common divisor of total and shift,
        // which is the number of separate move cycles: with total 6 and shift 4, 6 % 4 = 2, then 4
        // % 2 = 0, so 2 cycles.
        if (shift != 0)
        {
            int remainder;
            do
            {
                remainder = cycles % divisor;
                cycles = divisor;
                divisor = remainder;
            }
            while (remainder != 0);
        }
        // A divisor equal to total (shift 0) means nothing moves, so the cycles are skipped.
        if (cycles < total && cycles > 0)
        {
            UrlBlockStruct** start = (UrlBlockStruct**)((long)_First + cycles * 4);
            // Each cycle saves the value at start, then fills each hole with the value shift slots
            // ahead, wrapping past _Last, until it returns to start. With 6 slots and shift 4, the
            // cycle from slot 2 sets slot 2 to old slot 0, slot 0 to old slot 4, and slot 4 to the
            // saved old slot 2.
            do
            {
                UrlBlockStruct** hole = start;
                UrlBlockStruct* saved = *start;
                UrlBlockStruct** next = (UrlBlockStruct**)((long)start + shift * 4);
                UrlBlockStruct** source;
                // Stepping shift slots from start lands exactly on _Last when start + shift is the
                // end, and then it wraps to _First.
                if (next == _Last)
                {
                    source = _First;
                }
                else
                {
                    source = next;
                }
                if (source != start)
                {
                    UrlBlockStruct** following;
                    do
                    {
                        *hole = *source;
                        hole = source;
                        // tail counts the slots from source to _Last; when shift reaches or passes
                        // it the step wraps, e.g. source at slot 4 of 6 with shift 4 gives tail 2
                        // and next slot 4 - 2 = 2.
                        int tail = (int)(((long)_Last - (long)source) >> 2);
                        if (shift < tail)
                        {
                            following = (UrlBlockStruct**)((long)source + shift * 4);
                        }
                        else
                        {
                            following = (UrlBlockStruct**)((long)_First + (shift - tail) * 4);
                        }
                        source = following;
                    }
                    while (following != start);
                }
                *hole = saved;
                cycles--;
                // The next cycle starts one slot lower, so the cycles run from slot gcd down to
                // slot 1.
                start = (UrlBlockStruct**)((long)start - 4L);
            }
            while (cycles > 0);
        }
    }

    internal static unsafe sbyte* LogicErrorWhat(std.logic_error* e)
    {
        // The message text comes from the std::string 12 bytes into the exception object.
        return StdStringCStr((std.basic_string_char*)((long)e + 12L));
    }

    /// <summary>
    /// The int at offset 8 is the element count and the int at offset 4 is the address of the
    /// element storage, with elements 4 bytes apart, so index 3 gives storage + 12. An index below
    /// 0 or at or past the count goes to AfxThrowInvalidArgException instead.
    /// </summary>
    internal static unsafe ATL.CString* CStringArrayGetAt(CStringArray* e, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((long)e + 8L))
        {
            return (ATL.CString*)((long)(*(int*)((long)e + 4L)) + nIndex * 4);
        }
        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe int CWndRedrawWindow(CWnd* e, tagRECT* lpRectUpdate, CRgn* prgnUpdate, uint flags)
    {
        // The window handle lives 32 bytes into the CWnd; a null region pointer becomes a null
        // region handle through CGdiObjectGetSafeHandle.
        HWND__* hWnd = *(HWND__**)((long)e + 32L);
        return RedrawWindow(hWnd, lpRectUpdate, (HRGN__*)CGdiObjectGetSafeHandle((CGdiObject*)prgnUpdate), flags);
    }

    internal static unsafe void* CGdiObjectGetSafeHandle(CGdiObject* e)
    {
        // A null object gives handle 0, otherwise the handle stored at offset 4 of the GDI object.
        int handle;
        if (e == null)
        {
            handle = 0;
        }
        else
        {
            handle = *(int*)((long)e + 4L);
        }
        return (void*)handle;
    }

    internal static unsafe sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
    {
        return CrtStrstr(_Str, _SubStr);
    }

    /// <summary>
    /// Same bounds check as CStringArrayGetAt, done through CStringArrayElementAt.
    /// </summary>
    internal static unsafe ATL.CString* CStringArrayOperatorIndex(CStringArray* e, int nIndex)
    {
        return CStringArrayElementAt(e, nIndex);
    }

    internal static unsafe ATL.CString* CStringArrayElementAt(CStringArray* e, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((long)e + 8L))
        {
            return (ATL.CString*)((long)(*(int*)((long)e + 4L)) + nIndex * 4);
        }
        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe void CObjectSerialize(CObject* e, CArchive* ar)
    {
        return;
    }

    internal static unsafe void CObjectAssertValid(CObject* e)
    {
        return;
    }

    internal static unsafe void CObjectDump(CObject* e, CDumpContext* dc)
    {
        return;
    }

    internal static unsafe int MessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
    {
        return MessageBoxA(hWnd, lpText, lpCaption, uType);
    }

    internal static unsafe CWinApp* AfxGetApp()
    {
        AFX_MODULE_STATE* afxModuleState = AfxGetModuleState();
        // The application object pointer is read from offset 4 of the module state.
        return (CWinApp*)(*(int*)((long)afxModuleState + 4L));
    }

    internal static unsafe void CObjectOperatorDelete(void* p)
    {
        @delete(p);
    }

    internal static unsafe void* CObjectOperatorNew(uint nSize)
    {
        return @new(nSize);
    }

    internal static unsafe CRuntimeClass* GetAntiStalkwareWindowBaseClass()
    {
        return CWndGetThisClass();
    }

    internal static unsafe AFX_MSGMAP* GetAntiStalkwareWindowMessageMap(CAntiStalkwareWindow* e)
    {
        return GetAntiStalkwareWindowThisMessageMap();
    }

    internal static unsafe int OnAntiStalkwareWindowCopyData(CAntiStalkwareWindow* e, CWnd* pWnd, tagCOPYDATASTRUCT* pCopyDataStruct)
    {
        // Every copy-data message goes to the default window handling; its data is not read here.
        return CWndDefault((CWnd*)e);
    }

    internal static unsafe void EnableWnd(CWnd* e)
    {
        // As in the other CWnd helpers, the handle is at offset 32; 1 enables the window and 0
        // disables it.
        EnableWindow(*(HWND__**)((long)e + 32L), 1);
    }

    internal static unsafe void DisableWnd(CWnd* e)
    {
        EnableWindow(*(HWND__**)((long)e + 32L), 0);
    }

    internal static unsafe void CWndDoDataExchange(CWnd* e, CDataExchange* pDX)
    {
        return;
    }

    internal static unsafe CRuntimeClass* GetCleanupDisplayDlgBaseClass()
    {
        return CDialogGetThisClass();
    }

    internal static unsafe void DoCleanupDisplayDlgDataExchange(CCleanupDisplayDlg* e, CDataExchange* pDX)
    {
        // Binds six control ids to CWnd members spaced 84 bytes apart, at 232, 316, 400, 484, 568
        // and 652.
        DDX_Control(pDX, 1004, (CWnd*)((long)e + 232L));
        DDX_Control(pDX, 1, (CWnd*)((long)e + 316L));
        DDX_Control(pDX, 2, (CWnd*)((long)e + 400L));
        DDX_Control(pDX, 1005, (CWnd*)((long)e + 484L));
        DDX_Control(pDX, 1006, (CWnd*)((long)e + 568L));
        DDX_Control(pDX, 1007, (CWnd*)((long)e + 652L));
        return;
    }

    internal static unsafe AFX_MSGMAP* GetCleanupDisplayDlgMessageMap(CCleanupDisplayDlg* e)
    {
        return GetCleanupDisplayDlgThisMessageMap();
    }

    internal static unsafe int CDialogCreate(CDialog* e, uint nIDTemplate, CWnd* pParentWnd)
    {
        // The template id is narrowed to 16 bits for the ushort overload, so 65536 would become 0.
        return CDialogCreate(e, (ushort)nIDTemplate, pParentWnd);
    }

    internal static unsafe int CListCtrlGetItemCount(CListCtrl* e)
    {
        HWND__* hWnd = *(HWND__**)((long)e + 32L);
        return SendMessageA(hWnd, 4100u, 0u, 0);
    }

    internal static unsafe int CListCtrlInsertItem(CListCtrl* e, int nItem, sbyte* lpszItem)
    {
        return CListCtrlInsertItem(e, 1u, nItem, lpszItem, 0u, 0u, 0, 0);
    }

    internal static unsafe HICON__* CWndSetIcon(CWnd* e, HICON__* hIcon, int bBigIcon)
    {
        HWND__* hWnd = *(HWND__**)((long)e + 32L);
        return (HICON__*)SendMessageA(hWnd, 128u, (uint)bBigIcon, (int)hIcon);
    }

    internal static unsafe HICON__* CWinAppLoadIcon(CWinApp* e, uint nIDResource)
    {
        // The resource id is cut to 16 bits and used both to find the module that holds the
        // resource and as the icon name for LoadIconA.
        ushort wName = (ushort)nIDResource;
        HINSTANCE__* module = AfxFindResourceHandle(wName, 14);
        return LoadIconA(module, wName);
    }

    internal static unsafe CRuntimeClass* GetCleanupDlgBaseClass()
    {
        return CDialogGetThisClass();
    }

    internal static unsafe void DoCleanupDlgDataExchange(CCleanupDlg* e, CDataExchange* pDX)
    {
        // Same 84-byte spacing as the display dialog: the progress control at 136 and the text
        // control at 220.
        DDX_Control(pDX, 1002, (CWnd*)((long)e + 136L));
        DDX_Control(pDX, 1003, (CWnd*)((long)e + 220L));
        return;
    }

    internal static unsafe AFX_MSGMAP* GetCleanupDlgMessageMap(CCleanupDlg* e)
    {
        return GetCleanupDlgThisMessageMap();
    }

    internal static unsafe int OnCleanupDlgInitDialog(CCleanupDlg* e)
    {
        // The base dialog initialisation runs first, then the CSetDPI helper at offset 116 is
        // attached to the dialog's window handle (the int at offset 32) with resource 135 and
        // 96.0.
        CDialogOnInitDialog((CDialog*)e);
        CSetDPIAttach((CSetDPI*)((long)e + 116L), AfxFindResourceHandle(135, 5), *(int*)((long)e + 32L), 135, 96.0);
        return 1;
    }

    internal static unsafe void SetCleanupDlgText(CCleanupDlg* e, ATL.CString* Text)
    {
        // The text control is the member at offset 220 that DoCleanupDlgDataExchange binds to id
        // 1003.
        CCleanupDlg* textCtrl = (CCleanupDlg*)((long)e + 220L);
        CWndSetWindowText((CWnd*)textCtrl, CStringGetString((ATL.CSimpleString*)Text));
        // The control is redrawn at once through RedrawWindow with no update rectangle or region,
        // rather than waiting for a later paint.
        CWndRedrawWindow((CWnd*)textCtrl, null, null, 261);
        return;
    }

    internal static unsafe void SetCleanupProgressRange(CCleanupDlg* e, int Range)
    {
        // The handle at offset 168 is that of the progress control at offset 136 plus its own
        // handle offset 32; Range goes as the message's lParam with wParam 0.
        HWND__* hWnd = *(HWND__**)((long)e + 168L);
        SendMessageA(hWnd, 0x406, 0, Range);
        return;
    }

    internal static unsafe void OffsetCleanupProgressPos(CCleanupDlg* e, int Offset)
    {
        // Offsets the position of the progress control at 136, the one bound to id 1002.
        CProgressCtrlOffsetPos((CProgressCtrl*)((long)e + 136L), Offset);
    }

    internal static unsafe int CProgressCtrlOffsetPos(CProgressCtrl* e, int nPos)
    {
        HWND__* hWnd = *(HWND__**)((long)e + 32L);
        return SendMessageA(hWnd, 0x403, (uint)nPos, 0);
    }

    /// <summary>
    /// These getters split four 32-bit values at offsets 12, 16, 20 and 24 into 16-bit halves, and
    /// the first getter of each pair returns the high word. Example: 0x00020005 at offset 12 gives
    /// 2 from GetFileVersionMajor and 5 from GetFileVersionMinor.
    /// </summary>
    internal static unsafe ushort GetFileVersionMajor(CFileVersionInfoSpecial* e)
    {
        return *(ushort*)((long)e + 14L);
    }

    internal static unsafe ushort GetFileVersionMinor(CFileVersionInfoSpecial* e)
    {
        return (ushort)(*(int*)((long)e + 12L));
    }

    internal static unsafe ushort GetFileVersionBuild(CFileVersionInfoSpecial* e)
    {
        return *(ushort*)((long)e + 18L);
    }

    internal static unsafe ushort GetFileVersionRevision(CFileVersionInfoSpecial* e)
    {
        return (ushort)(*(int*)((long)e + 16L));
    }

    internal static unsafe ushort GetProductVersionMajor(CFileVersionInfoSpecial* e)
    {
        return *(ushort*)((long)e + 22L);
    }

    internal static unsafe ushort GetProductVersionMinor(CFileVersionInfoSpecial* e)
    {
        return (ushort)(*(int*)((long)e + 20L));
    }

    internal static unsafe ushort GetProductVersionBuild(CFileVersionInfoSpecial* e)
    {
        return *(ushort*)((long)e + 26L);
    }

    internal static unsafe ushort GetProductVersionRevision(CFileVersionInfoSpecial* e)
    {
        return (ushort)(*(int*)((long)e + 24L));
    }

    /// <summary>
    /// The setup runs only while the slot at offset 8 reads null. The form's BlockSitesPanel is
    /// then stored there, filled from the site vectors, and given its Add and Remove handlers.
    /// Later showings find the slot set, so the list is not refilled and no handler is attached
    /// twice.
    /// </summary>
    internal static unsafe void OnBlockSitesShown(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 8L);
        if (GetBlockSites((gcroot_PanelBlockSites*)root) == null)
        {
            PanelBlockSites panel = GetCtrlPanel((gcroot_CtrlPanel*)((long)__nativeThis + 4L)).BlockSitesPanel;
            ResetBlockSites((msclr.auto_gcroot_PanelBlockSites*)root, panel);
            LoadBlockSites(__nativeThis);
            PanelBlockSites stored = GetBlockSites((gcroot_PanelBlockSites*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            // Every proxy comes from the factory at offset 80, which builds one on first use and
            // hands back that same object afterwards.
            stored.AddClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnBlockSitesAddClickHandler);
            GetBlockSites((gcroot_PanelBlockSites*)root).RemoveClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnBlockSitesRemoveClickHandler);
        }
        return;
    }

    /// <summary>
    /// Same once-only setup for the allow-sites page, with its slot at offset 12 and LoadAllowSites
    /// filling it.
    /// </summary>
    internal static unsafe void OnAllowSitesShown(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 12L);
        if (GetAllowSites((gcroot_PanelAllowSites*)root) == null)
        {
            PanelAllowSites panel = GetCtrlPanel((gcroot_CtrlPanel*)((long)__nativeThis + 4L)).AllowSitesPanel;
            ResetAllowSites((msclr.auto_gcroot_PanelAllowSites*)root, panel);
            LoadAllowSites(__nativeThis);
            PanelAllowSites stored = GetAllowSites((gcroot_PanelAllowSites*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.AddClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnAllowSitesAddClickHandler);
            GetAllowSites((gcroot_PanelAllowSites*)root).RemoveClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnAllowSitesRemoveClickHandler);
        }
        return;
    }

    /// <summary>
    /// The Cleanup page is bound without a scan; its list fills only when Scan Only or Clean is
    /// clicked.
    /// </summary>
    internal static unsafe void OnCleanupShown(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 16L);
        if (GetCleanup((gcroot_PanelCleanup*)root) == null)
        {
            PanelCleanup panel = GetCtrlPanel((gcroot_CtrlPanel*)((long)__nativeThis + 4L)).CleanupPanel;
            ResetCleanup((msclr.auto_gcroot_PanelCleanup*)root, panel);
            PanelCleanup stored = GetCleanup((gcroot_PanelCleanup*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.ScanOnlyClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnScanOnlyClickHandler);
            GetCleanup((gcroot_PanelCleanup*)root).CleanClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnCleanClickHandler);
        }
        return;
    }

    /// <summary>
    /// FillCreatePanel runs before the click handlers are attached, so apv may already have
    /// disabled the inputs when the page first appears.
    /// </summary>
    internal static unsafe void OnCreateShown(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 20L);
        if (GetCreate((gcroot_PanelCreate*)root) == null)
        {
            PanelCreate panel = GetCtrlPanel((gcroot_CtrlPanel*)((long)__nativeThis + 4L)).CreatePanel;
            ResetCreate((msclr.auto_gcroot_PanelCreate*)root, panel);
            FillCreatePanel(__nativeThis);
            PanelCreate stored = GetCreate((gcroot_PanelCreate*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.TestAlertClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnCreateTestClickHandler);
            GetCreate((gcroot_PanelCreate*)root).CreateButtonClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnCreateCreateClickHandler);
        }
        return;
    }

    /// <summary>
    /// Alerts load on first showing only; later showings keep the old rows until Refresh is
    /// clicked.
    /// </summary>
    internal static unsafe void OnViewShown(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 24L);
        if (GetView((gcroot_PanelView*)root) == null)
        {
            PanelView panel = GetCtrlPanel((gcroot_CtrlPanel*)((long)__nativeThis + 4L)).ViewPanel;
            ResetView((msclr.auto_gcroot_PanelView*)root, panel);
            LoadAlerts(__nativeThis);
            PanelView stored = GetView((gcroot_PanelView*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.RefreshClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnViewRefreshClickHandler);
            GetView((gcroot_PanelView*)root).DeleteClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnViewDeleteClickHandler);
            GetView((gcroot_PanelView*)root).PauseResumeClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnViewPauseResumeClickHandler);
        }
        return;
    }

    internal static unsafe void OnOptionalShown(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 28L);
        if (GetOptional((gcroot_PanelOptional*)root) == null)
        {
            PanelOptional panel = GetCtrlPanel((gcroot_CtrlPanel*)((long)__nativeThis + 4L)).OptionalPanel;
            ResetOptional((msclr.auto_gcroot_PanelOptional*)root, panel);
            PanelOptional stored = GetOptional((gcroot_PanelOptional*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.SaveClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnOptionalSaveClickHandler);
            GetOptional((gcroot_PanelOptional*)root).IntClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnOptionalIntClickHandler);
            GetOptional((gcroot_PanelOptional*)root).CanadaClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnOptionalCanadaClickHandler);
            GetOptional((gcroot_PanelOptional*)root).UsaClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnOptionalUsaClickHandler);
        }
        return;
    }

    /// <summary>
    /// The balance is fetched on first showing only; after that the Refresh click updates it.
    /// </summary>
    internal static unsafe void OnClicksShown(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 32L);
        if (GetClicks((gcroot_PanelClicks*)root) == null)
        {
            PanelClicks panel = GetCtrlPanel((gcroot_CtrlPanel*)((long)__nativeThis + 4L)).ClickPanel;
            ResetClicks((msclr.auto_gcroot_PanelClicks*)root, panel);
            LoadClickBalance(__nativeThis);
            GetClicks((gcroot_PanelClicks*)root).RefreshClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)((long)__nativeThis + 80L), __nativeThis).OnClickRefreshClickHandler);
        }
        return;
    }

    /// <summary>
    /// The handler is attached once, but the three fields are reset on every showing.
    /// </summary>
    internal static unsafe void OnEmailShown(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 36L);
        if (GetEmail((gcroot_PanelEmail*)root) == null)
        {
            PanelEmail panel = GetCtrlPanel((gcroot_CtrlPanel*)((long)__nativeThis + 4L)).EmailPanel;
            ResetEmail((msclr.auto_gcroot_PanelEmail*)root, panel);
            GetEmail((gcroot_PanelEmail*)root).SaveClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)((long)__nativeThis + 80L), __nativeThis).OnEmailSaveClickHandler);
        }
        // The default "" applies when the Email value is missing; when the key itself is missing
        // GetValue returns null, which the text box shows as empty.
        string email = (string)Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\briroTor\\briroTor Tracking Plus\\Registration", "Email", "");
        GetEmail((gcroot_PanelEmail*)root).TextBoxCurrent.Text = email;
        GetEmail((gcroot_PanelEmail*)root).TextBoxNew.Text = "";
        GetEmail((gcroot_PanelEmail*)root).TextBoxPassword.Text = "";
        return;
    }

    internal static unsafe void OnPasswordShown(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 40L);
        if (GetPassword((gcroot_PanelPassword*)root) == null)
        {
            PanelPassword panel = GetCtrlPanel((gcroot_CtrlPanel*)((long)__nativeThis + 4L)).PasswordPanel;
            ResetPassword((msclr.auto_gcroot_PanelPassword*)root, panel);
            GetPassword((gcroot_PanelPassword*)root).SaveClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)((long)__nativeThis + 80L), __nativeThis).OnPasswordSaveClickHandler);
        }
        // All three boxes are cleared on every showing, so a password typed earlier is not shown
        // again.
        GetPassword((gcroot_PanelPassword*)root).TextBoxCurrent.Text = "";
        GetPassword((gcroot_PanelPassword*)root).TextBoxNew.Text = "";
        GetPassword((gcroot_PanelPassword*)root).TextBoxConfirm.Text = "";
        return;
    }

    internal static unsafe void OnInviteShown(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 44L);
        if (GetInvite((gcroot_PanelInvite*)root) == null)
        {
            PanelInvite panel = GetCtrlPanel((gcroot_CtrlPanel*)((long)__nativeThis + 4L)).InvitePanel;
            ResetInvite((msclr.auto_gcroot_PanelInvite*)root, panel);
            PanelInvite stored = GetInvite((gcroot_PanelInvite*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.SendClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnInviteSendClickHandler);
            GetInvite((gcroot_PanelInvite*)root).ResetClick += new EventHandler(GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)delegateMap, __nativeThis).OnInviteResetClickHandler);
            // The fields are cleared at first showing only; later showings keep whatever was
            // typed.
            ClearInviteFields(__nativeThis);
        }
        return;
    }

    internal static unsafe void OnAboutShown(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 48L);
        if (GetAbout((gcroot_PanelAbout*)root) == null)
        {
            PanelAbout panel = GetCtrlPanel((gcroot_CtrlPanel*)((long)__nativeThis + 4L)).AboutPanel;
            ResetAbout((msclr.auto_gcroot_PanelAbout*)root, panel);
            // The version is shown once, when the About page is first bound.
            ShowVersion(__nativeThis);
        }
        return;
    }

    internal static unsafe void ShowControlPanel(CControlPanel* e)
    {
        // ShowDialog makes the form modal and returns only when it closes.
        GetCtrlPanel((gcroot_CtrlPanel*)((long)e + 4L)).ShowDialog();
    }

    /// <summary>
    /// Appends, without clearing, every non-empty entry of the vector whose address is at offset
    /// 60. When the int at offset 68 is 1, it then appends those of the vector at 64. Each slot
    /// holds a pointer to a UrlBlockStruct, read as a NUL-terminated ANSI string.
    /// </summary>
    internal static unsafe void LoadBlockSites(CControlPanel* e)
    {
        uint count = VectorSize((std.vector_UrlBlockStruct*)(*(int*)((long)e + 60L)));
        uint index = 0u;
        // The count is tested before the do-while, since an empty vector would otherwise read slot
        // 0.
        if (count > 0)
        {
            do
            {
                UrlBlockStruct* site = (UrlBlockStruct*)(*(int*)VectorAt((std.vector_UrlBlockStruct*)(*(int*)((long)e + 60L)), index));
                if (strlen((sbyte*)site) > 0)
                {
                    GetBlockSites((gcroot_PanelBlockSites*)((long)e + 8L)).ListBoxBlock.Items.Add(new string((sbyte*)site));
                }
                index++;
            }
            while (index < count);
        }
        // Only the exact value 1 adds the second vector; any other value leaves it out.
        if (*(int*)((long)e + 68L) == 1)
        {
            count = VectorSize((std.vector_UrlBlockStruct*)(*(int*)((long)e + 64L)));
            for (index = 0u; index < count; index++)
            {
                UrlBlockStruct* site = (UrlBlockStruct*)(*(int*)VectorAt((std.vector_UrlBlockStruct*)(*(int*)((long)e + 64L)), index));
                if (strlen((sbyte*)site) > 0)
                {
                    GetBlockSites((gcroot_PanelBlockSites*)((long)e + 8L)).ListBoxBlock.Items.Add(new string((sbyte*)site));
                }
            }
        }
    }

    /// <summary>
    /// Mirrors LoadBlockSites for the allow list: vectors at offsets 52 and 56, the same flag at
    /// 68, entries into ListBoxAllow.
    /// </summary>
    internal static unsafe void LoadAllowSites(CControlPanel* e)
    {
        uint count = VectorSize((std.vector_UrlBlockStruct*)(*(int*)((long)e + 52L)));
        uint index = 0u;
        if (count > 0)
        {
            do
            {
                UrlBlockStruct* site = (UrlBlockStruct*)(*(int*)VectorAt((std.vector_UrlBlockStruct*)(*(int*)((long)e + 52L)), index));
                if (strlen((sbyte*)site) > 0)
                {
                    GetAllowSites((gcroot_PanelAllowSites*)((long)e + 12L)).ListBoxAllow.Items.Add(new string((sbyte*)site));
                }
                index++;
            }
            while (index < count);
        }
        if (*(int*)((long)e + 68L) == 1)
        {
            count = VectorSize((std.vector_UrlBlockStruct*)(*(int*)((long)e + 56L)));
            for (index = 0u; index < count; index++)
            {
                UrlBlockStruct* site = (UrlBlockStruct*)(*(int*)VectorAt((std.vector_UrlBlockStruct*)(*(int*)((long)e + 56L)), index));
                if (strlen((sbyte*)site) > 0)
                {
                    GetAllowSites((gcroot_PanelAllowSites*)((long)e + 12L)).ListBoxAllow.Items.Add(new string((sbyte*)site));
                }
            }
        }
    }

    /// <summary>
    /// Clears the list and disables the buttons, then handles each checked browser. It empties that
    /// browser's object array (IE at offset 72, Mozilla at 76), rescans, and lists the objects or a
    /// one-row message when none were found. The Mozilla scan is passed 0, so cookie files are only
    /// read. OnCleanClick calls this after deleting, so the list then shows what is left.
    /// </summary>
    internal static unsafe void OnScanOnlyClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        bool selected = true;
        gcroot_PanelCleanup* root = (gcroot_PanelCleanup*)((long)__nativeThis + 16L);
        GetCleanup(root).ListViewCleanup.Items.Clear();
        GetCleanup(root).DisableButtons();
        if (GetCleanup(root).CheckBoxIE.Checked == selected)
        {
            // Freeing the old objects before the rescan keeps each scan from adding to the
            // previous one.
            ClearCleanupObjects(__nativeThis, (CPointerArray*)(*(int*)((long)__nativeThis + 72L)));
            ScanIeObjects(__nativeThis);
            uint count = GetPointerArraySize((CPointerArray*)(*(int*)((long)__nativeThis + 72L)));
            if (count == 0)
            {
                // The three cells match the three columns that ShowCleanupObjects fills, with the message in the
                // middle column.
                string[] items = new string[3] { "", "No IE objects to delete", "" };
                GetCleanup(root).ListViewCleanup.Items.Add(new ListViewItem(items));
            }
            else
            {
                ShowCleanupObjects(__nativeThis, (CPointerArray*)(*(int*)((long)__nativeThis + 72L)));
            }
        }
        if (GetCleanup(root).CheckBoxMozilla.Checked == selected)
        {
            ClearCleanupObjects(__nativeThis, (CPointerArray*)(*(int*)((long)__nativeThis + 76L)));
            ScanMozillaObjects(__nativeThis, 0);
            uint count = GetPointerArraySize((CPointerArray*)(*(int*)((long)__nativeThis + 76L)));
            if (count == 0)
            {
                string[] items = new string[3] { "", "No Mozilla objects to delete", "" };
                GetCleanup(root).ListViewCleanup.Items.Add(new ListViewItem(items));
            }
            else
            {
                ShowCleanupObjects(__nativeThis, (CPointerArray*)(*(int*)((long)__nativeThis + 76L)));
            }
        }
        GetCleanup(root).EnableButtons();
    }

    /// <summary>
    /// Disables the Create panel's inputs and both of its buttons; when the slot at offset 20 reads
    /// null nothing changes.
    /// </summary>
    internal static unsafe void apv(CControlPanel* e)
    {
        gcroot_PanelCreate* s = (gcroot_PanelCreate*)((long)e + 20L);
        if (GetCreate(s) != null)
        {
            GetCreate(s).TextBoxAlertName.Enabled = false;
            GetCreate(s).ComboBoxLanguage.Enabled = false;
            GetCreate(s).TextBoxKeywords.Enabled = false;
            GetCreate(s).TextBoxMessage.Enabled = false;
            GetCreate(s).TextBoxDisplayUrl.Enabled = false;
            GetCreate(s).TextBoxDestinationUrl.Enabled = false;
            GetCreate(s).ComboBoxCountry.Enabled = false;
            GetCreate(s).TextBoxMaxClicks.Enabled = false;
            GetCreate(s).DateTimeStartDate.Enabled = false;
            GetCreate(s).ComboBoxCountry.Enabled = false;
            GetCreate(s).ComboBoxLanguage.Enabled = false;
            GetCreate(s).ButtonCreate.Enabled = false;
            GetCreate(s).ButtonTestAlert.Enabled = false;
        }
    }

    /// <summary>
    /// Returns 1 only when the MC010 answer for the account hash has at least 18 '^' fields and the
    /// first is SUCCESS in any case. An exception from the call, a shorter answer or another status
    /// gives 0.
    /// </summary>
    internal static unsafe int aqm(CControlPanel* e)
    {
        // The same hash address as AccountHash: 180 bytes past the address stored at the start of
        // the object.
        ATL.CSimpleString* ptr = (ATL.CSimpleString*)(*(int*)e + 180);
        string hash = new string(CStringGetString(ptr));
        string result = "";
        WebReference.normeFenWS normeFenWS = new WebReference.normeFenWS();
        try
        {
            result = normeFenWS.MC010(hash);
        }
        catch (Exception)
        {
            return 0;
        }
        string[] array = new string[1] { "^" };
        string[] array2 = result.Split(array, StringSplitOptions.None);
        // GetUpperBound(0) is the length minus 1, so 17 means 18 fields; "SUCCESS^a^b" has upper
        // bound 2 and gives 0.
        if (array2.GetUpperBound(0) < 17)
        {
            return 0;
        }
        int result2;
        if (array2[0].ToUpper() == "SUCCESS")
        {
            result2 = 1;
        }
        else
        {
            result2 = 0;
        }
        return result2;
    }

    /// <summary>
    /// Each CleanupObjectStruct holds three 4-byte CString slots, type at 0, URL at 4 and size at
    /// 8, filling the three columns in that order.
    /// </summary>
    internal static unsafe void ShowCleanupObjects(CControlPanel* e, CPointerArray* ArrayToLoad)
    {
        // One array serves every row because ListViewItem builds its subitems from the strings
        // when constructed, so later overwrites leave added rows unchanged.
        string[] items = new string[3];
        ListView listViewCleanup = GetCleanup((gcroot_PanelCleanup*)((long)e + 16L)).ListViewCleanup;
        uint count = GetPointerArraySize(ArrayToLoad);
        for (uint index = 0u; index < count; index++)
        {
            CleanupObjectStruct* entry = (CleanupObjectStruct*)GetPointer(ArrayToLoad, index);
            items[0] = new string(CStringGetString((ATL.CSimpleString*)entry));
            items[1] = new string(CStringGetString((ATL.CSimpleString*)((long)entry + 4L)));
            items[2] = new string(CStringGetString((ATL.CSimpleString*)((long)entry + 8L)));
            ListViewItem listViewItem = new ListViewItem(items);
            listViewCleanup.Items.Add(listViewItem);
            // The list repaints at rows 0, 50, 100 and so on, so a long list shows rows as they
            // are added.
            if (index % 50 == 0)
            {
                listViewCleanup.Refresh();
            }
        }
    }

    internal static unsafe void ClearCleanupObjects(CControlPanel* e, CPointerArray* ArrayToEmpty)
    {
        // The count is taken once; every non-null entry is freed before any slot is removed.
        int count = (int)GetPointerArraySize(ArrayToEmpty);
        for (int i = 0; i < count; i++)
        {
            CleanupObjectStruct* entry = (CleanupObjectStruct*)GetPointer(ArrayToEmpty, (uint)i);
            if (entry != null)
            {
                DeleteCleanupObject(entry, 1u);
            }
        }
        // Removing from the last index down keeps each remaining index valid, e.g. with 3 entries
        // the removals go 2, 1, 0.
        for (int index = count - 1; index >= 0; index--)
        {
            RemovePointer(ArrayToEmpty, (uint)index);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CStringGreaterThan(ATL.CString* str1, sbyte* psz2)
    {
        // True only when CStringCompare returns a positive value.
        return CStringCompare(str1, psz2) > 0;
    }

    /// <summary>
    /// Each InitAuto method stores the object through its matching Init…Root and returns the same
    /// slot pointer.
    /// </summary>
    internal static unsafe msclr.auto_gcroot_CtrlPanel* InitAutoCtrlPanel(msclr.auto_gcroot_CtrlPanel* e, CtrlPanel _ptr)
    {
        InitCtrlPanelRoot((gcroot_CtrlPanel*)e, _ptr);
        return e;
    }

    internal static unsafe CtrlPanel GetAutoCtrlPanel(msclr.auto_gcroot_CtrlPanel* e)
    {
        return GetCtrlPanel((gcroot_CtrlPanel*)e);
    }

    internal static unsafe msclr.auto_gcroot_PanelBlockSites* InitAutoBlockSites(msclr.auto_gcroot_PanelBlockSites* e, PanelBlockSites _ptr)
    {
        InitBlockSitesRoot((gcroot_PanelBlockSites*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.auto_gcroot_PanelAllowSites* InitAutoAllowSites(msclr.auto_gcroot_PanelAllowSites* e, PanelAllowSites _ptr)
    {
        InitAllowSitesRoot((gcroot_PanelAllowSites*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.auto_gcroot_PanelCleanup* InitAutoCleanup(msclr.auto_gcroot_PanelCleanup* e, PanelCleanup _ptr)
    {
        InitCleanupRoot((gcroot_PanelCleanup*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.auto_gcroot_PanelCreate* InitAutoCreate(msclr.auto_gcroot_PanelCreate* e, PanelCreate _ptr)
    {
        InitCreateRoot((gcroot_PanelCreate*)e, _ptr);
        return e;
    }

    internal static unsafe PanelCreate GetAutoCreate(msclr.auto_gcroot_PanelCreate* e)
    {
        return GetCreate((gcroot_PanelCreate*)e);
    }

    internal static unsafe msclr.auto_gcroot_PanelView* InitAutoView(msclr.auto_gcroot_PanelView* e, PanelView _ptr)
    {
        InitViewRoot((gcroot_PanelView*)e, _ptr);
        return e;
    }

    internal static unsafe PanelView GetAutoView(msclr.auto_gcroot_PanelView* e)
    {
        return GetView((gcroot_PanelView*)e);
    }

    internal static unsafe msclr.auto_gcroot_PanelOptional* InitAutoOptional(msclr.auto_gcroot_PanelOptional* e, PanelOptional _ptr)
    {
        InitOptionalRoot((gcroot_PanelOptional*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.auto_gcroot_PanelClicks* InitAutoClicks(msclr.auto_gcroot_PanelClicks* e, PanelClicks _ptr)
    {
        InitClicksRoot((gcroot_PanelClicks*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.auto_gcroot_PanelEmail* InitAutoEmail(msclr.auto_gcroot_PanelEmail* e, PanelEmail _ptr)
    {
        InitEmailRoot((gcroot_PanelEmail*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.auto_gcroot_PanelPassword* InitAutoPassword(msclr.auto_gcroot_PanelPassword* e, PanelPassword _ptr)
    {
        InitPasswordRoot((gcroot_PanelPassword*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.auto_gcroot_PanelInvite* InitAutoInvite(msclr.auto_gcroot_PanelInvite* e, PanelInvite _ptr)
    {
        InitInviteRoot((gcroot_PanelInvite*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.auto_gcroot_PanelAbout* InitAutoAbout(msclr.auto_gcroot_PanelAbout* e, PanelAbout _ptr)
    {
        InitAboutRoot((gcroot_PanelAbout*)e, _ptr);
        return e;
    }

    /// <summary>
    /// Builds the proxy for pNativeTarget on the first call and keeps it in the root 4 bytes into
    /// the factory. Later calls return that same proxy whatever target they pass, so every handler
    /// the Shown methods attach goes through one object.
    /// </summary>
    internal static unsafe CControlPanel.delegate_proxy_type GetControlPanelProxy(delegate_proxy_factory_CControlPanel* e, CControlPanel* pNativeTarget)
    {
        delegate_proxy_factory_CControlPanel* proxyRoot = (delegate_proxy_factory_CControlPanel*)((long)e + 4L);
        if (GetDelegate((gcroot_CControlPanel_delegate_proxy_type*)proxyRoot) == null)
        {
            SetDelegate((gcroot_CControlPanel_delegate_proxy_type*)proxyRoot, new CControlPanel.delegate_proxy_type(pNativeTarget));
        }
        return GetDelegate((gcroot_CControlPanel_delegate_proxy_type*)proxyRoot);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasCtrlPanel(msclr.auto_gcroot_CtrlPanel* e)
    {
        int result;
        if (GetCtrlPanel((gcroot_CtrlPanel*)e) != null)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    /// <summary>
    /// GCHandle.Alloc makes a normal handle that keeps the object reachable until FreeCtrlPanelRoot frees it, so
    /// every allocation needs a matching free. The raw handle value is stored in the native slot.
    /// </summary>
    internal static unsafe gcroot_CtrlPanel* InitCtrlPanelRoot(gcroot_CtrlPanel* e, CtrlPanel t)
    {
        *(int*)e = ((IntPtr)GCHandle.Alloc(t)).ToInt32();
        return e;
    }

    /// <summary>
    /// Frees the handle held in the slot, then zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeCtrlPanelRoot(gcroot_CtrlPanel* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    /// <summary>
    /// The slot must hold a live handle from InitCtrlPanelRoot. Its target is cast to CtrlPanel.
    /// </summary>
    internal static unsafe CtrlPanel GetCtrlPanel(gcroot_CtrlPanel* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        // A null target comes back as null, which HasCtrlPanel reports as false.
        return (CtrlPanel)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasBlockSites(msclr.auto_gcroot_PanelBlockSites* e)
    {
        int result;
        if (GetBlockSites((gcroot_PanelBlockSites*)e) == null)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Same handle storage as InitCtrlPanelRoot, here for the block-sites panel.
    /// </summary>
    internal static unsafe gcroot_PanelBlockSites* InitBlockSitesRoot(gcroot_PanelBlockSites* e, PanelBlockSites t)
    {
        *(int*)e = ((IntPtr)GCHandle.Alloc(t)).ToInt32();
        return e;
    }
}
