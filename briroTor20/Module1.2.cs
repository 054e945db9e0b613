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
    /// Copies [_First, _Last) so that the copy ends just before _Dest, and returns where the copy
    /// starts. Example: three pointers take 12 bytes, so the copy lands at _Dest - 12. memmove_s
    /// lets the two ranges overlap.
    /// </summary>
    internal static unsafe UrlBlockStruct** alc(UrlBlockStruct** _First, UrlBlockStruct** _Last, UrlBlockStruct** _Dest, std.random_access_iterator_tag __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int bytes;
        UrlBlockStruct** result;
        int elements = (int)(((long)_Last - (long)_First) >> 2);
        bytes = elements * 4;
        result = (UrlBlockStruct**)((long)_Dest - bytes);
        if (elements > 0)
        {
            memmove_s(result, (uint)bytes, _First, (uint)bytes);
        }
        return result;
    }

    /// <summary>
    /// Writes *_Val into _Count consecutive slots. A zero count writes nothing.
    /// </summary>
    internal static unsafe void ald(UrlBlockStruct** _First, uint _Count, UrlBlockStruct** _Val)
    {
        UrlBlockStruct** pos;
        uint remaining = _Count;
        pos = _First;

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

    /// <summary>
    /// Swaps two pointer slots through 32-bit stores, which holds only while pointers are 4 bytes.
    /// </summary>
    internal static unsafe void alf(UrlBlockStruct** _Left, UrlBlockStruct** _Right)
    {
        UrlBlockStruct* tmp = *_Left;
        *(int*)_Left = (int)(*_Right);
        *(int*)_Right = (int)tmp;
    }

    /// <summary>
    /// Skips the rotation when either part is empty, because the range is then already in rotated
    /// order.
    /// </summary>
    internal static unsafe void ali(UrlBlockStruct** _First, UrlBlockStruct** _Mid, UrlBlockStruct** _Last)
    {
        if (_First != _Mid && _Mid != _Last)
        {
            alq(_First, _Mid, _Last, null, null);
        }
    }

    /// <summary>
    /// Forward counterpart of alc. It copies to _Dest and returns one past the last slot written.
    /// Example: three pointers copied to _Dest give _Dest + 12.
    /// </summary>
    internal static unsafe UrlBlockStruct** aln(UrlBlockStruct** _First, UrlBlockStruct** _Last, UrlBlockStruct** _Dest, std.bm* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int bytes;
        uint elements = (uint)(((long)_Last - (long)_First) >> 2);
        bytes = (int)elements * 4;
        UrlBlockStruct** end = (UrlBlockStruct**)((long)_Dest + bytes);
        if (elements > 0)
        {
            memmove_s(_Dest, (uint)bytes, _First, (uint)bytes);
        }
        return end;
    }

    /// <summary>
    /// Rotates the pointer range so that the element at _Mid ends up at _First. The range splits
    /// into gcd(total, shift) separate cycles, and each cycle is walked once with one saved
    /// element.
    /// </summary>
    internal static unsafe void alq(UrlBlockStruct** _First, UrlBlockStruct** _Mid, UrlBlockStruct** _Last, int* __unnamed003, UrlBlockStruct** __unnamed004)
    {
        // Both counts are measured in 4-byte pointer slots, so this relies on 32-bit pointers.
        int shift = (int)(((long)_Mid - (long)_First) >> 2);
        int total = (int)(((long)_Last - (long)_First) >> 2);
        int cycles = total;
        int divisor = shift;
        if (shift != 0)
        {
            int remainder;
            // Euclid's algorithm leaves the gcd in cycles. Example: total 6 and shift 4 give 6 % 4
            // = 2, then 4 % 2 = 0, so cycles = 2 and each cycle visits 3 slots.
            do
            {
                remainder = cycles % divisor;
                cycles = divisor;
                divisor = remainder;
            }
            while (remainder != 0);
        }
        // A gcd equal to total means shift is zero or the whole range, and rotating then changes
        // nothing.
        if (cycles < total && cycles > 0)
        {
            // Cycle starts run from _First + gcd down to _First + 1. These cover every residue
            // modulo the gcd, so each slot is moved exactly once.
            UrlBlockStruct** start = (UrlBlockStruct**)((long)_First + cycles * 4);
            do
            {
                // saved holds the first value of the cycle. It fills the last hole once the walk
                // comes back to start.
                UrlBlockStruct** hole = start;
                UrlBlockStruct* saved = *start;
                UrlBlockStruct** next = (UrlBlockStruct**)((long)start + shift * 4);
                UrlBlockStruct** source;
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
                        // Wraps past _Last back to the front. Example: with total 6 and shift 4, a
                        // source at index 3 leaves tail 3, so the next source is index 4 - 3 = 1.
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
                start = (UrlBlockStruct**)((long)start - 4L);
            }
            while (cycles > 0);
        }
    }

    internal static unsafe sbyte* alv(std.logic_error* e)
    {
        return bgz((std.bb*)((long)e + 12L));
    }

    /// <summary>
    /// Returns a bounds-checked element address. The count is at offset 8 and the data pointer at
    /// offset 4. Example: index 2 gives data + 8. An index below 0, or at or past the count, goes
    /// to AfxThrowInvalidArgException instead.
    /// </summary>
    internal static unsafe ATL.bc* ama(CStringArray* e, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((long)e + 8L))
        {
            return (ATL.bc*)((long)(*(int*)((long)e + 4L)) + nIndex * 4);
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Offset 32 holds the window handle. Every CWnd in this file is read at that same offset.
    /// </summary>
    internal static unsafe int amb(CWnd* e, tagRECT* lpRectUpdate, CRgn* prgnUpdate, uint flags)
    {
        HWND__* hWnd = *(HWND__**)((long)e + 32L);
        return RedrawWindow(hWnd, lpRectUpdate, (HRGN__*)amc((CGdiObject*)prgnUpdate), flags);
    }

    /// <summary>
    /// A null object yields a null region handle, which RedrawWindow takes as no region given.
    /// </summary>
    internal static unsafe void* amc(CGdiObject* e)
    {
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
        return bom(_Str, _SubStr);
    }

    /// <summary>
    /// Same bounds check as ama, done through amf.
    /// </summary>
    internal static unsafe ATL.bc* ame(CStringArray* e, int nIndex)
    {
        return amf(e, nIndex);
    }

    internal static unsafe ATL.bc* amf(CStringArray* e, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((long)e + 8L))
        {
            return (ATL.bc*)((long)(*(int*)((long)e + 4L)) + nIndex * 4);
        }
        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe void ami(CObject* e, CArchive* ar)
    {
        return;
    }

    internal static unsafe void amj(CObject* e)
    {
        return;
    }

    internal static unsafe void amk(CObject* e, CDumpContext* dc)
    {
        return;
    }

    internal static unsafe int MessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
    {
        return MessageBoxA(hWnd, lpText, lpCaption, uType);
    }

    /// <summary>
    /// Reads the application object from offset 4 of the module state.
    /// </summary>
    internal static unsafe CWinApp* AfxGetApp()
    {
        AFX_MODULE_STATE* afxModuleState = AfxGetModuleState();
        return (CWinApp*)(*(int*)((long)afxModuleState + 4L));
    }

    internal static unsafe void amm(void* p)
    {
        @delete(p);
    }

    internal static unsafe void* amn(uint nSize)
    {
        return @new(nSize);
    }

    internal static unsafe CRuntimeClass* amo()
    {
        return bjz();
    }

    internal static unsafe AFX_MSGMAP* amu(CAntiStalkwareWindow* e)
    {
        return amv();
    }

    internal static unsafe int amw(CAntiStalkwareWindow* e, CWnd* pWnd, tagCOPYDATASTRUCT* pCopyDataStruct)
    {
        return bjv((CWnd*)e);
    }

    internal static unsafe void amy(CWnd* e)
    {
        EnableWindow(*(HWND__**)((long)e + 32L), 1);
    }

    internal static unsafe void amz(CWnd* e)
    {
        EnableWindow(*(HWND__**)((long)e + 32L), 0);
    }

    internal static unsafe void ana(CWnd* e, CDataExchange* pDX)
    {
        return;
    }

    internal static unsafe CRuntimeClass* anb()
    {
        return bli();
    }

    /// <summary>
    /// Binds dialog control IDs to member controls laid out 84 bytes apart. IDs 1 and 2 are the
    /// standard OK and Cancel buttons.
    /// </summary>
    internal static unsafe void anh(CCleanupDisplayDlg* e, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1004, (CWnd*)((long)e + 232L));
        DDX_Control(pDX, 1, (CWnd*)((long)e + 316L));
        DDX_Control(pDX, 2, (CWnd*)((long)e + 400L));
        DDX_Control(pDX, 1005, (CWnd*)((long)e + 484L));
        DDX_Control(pDX, 1006, (CWnd*)((long)e + 568L));
        DDX_Control(pDX, 1007, (CWnd*)((long)e + 652L));
        return;
    }

    internal static unsafe AFX_MSGMAP* ani(CCleanupDisplayDlg* e)
    {
        return anj();
    }

    /// <summary>
    /// The template ID is cut to 16 bits, which is the range a resource ID can take.
    /// </summary>
    internal static unsafe int anm(CDialog* e, uint nIDTemplate, CWnd* pParentWnd)
    {
        return anm(e, (ushort)nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// 4100 is LVM_GETITEMCOUNT.
    /// </summary>
    internal static unsafe int ann(CListCtrl* e)
    {
        HWND__* hWnd = *(HWND__**)((long)e + 32L);
        return SendMessageA(hWnd, 4100u, 0u, 0);
    }

    /// <summary>
    /// Mask 1 is LVIF_TEXT, so only the text is set, and state, image and lParam are passed as
    /// zero.
    /// </summary>
    internal static unsafe int ano(CListCtrl* e, int nItem, sbyte* lpszItem)
    {
        return ano(e, 1u, nItem, lpszItem, 0u, 0u, 0, 0);
    }

    /// <summary>
    /// 128 is WM_SETICON. A nonzero bBigIcon sets the large icon, and the previous icon is
    /// returned.
    /// </summary>
    internal static unsafe HICON__* anp(CWnd* e, HICON__* hIcon, int bBigIcon)
    {
        HWND__* hWnd = *(HWND__**)((long)e + 32L);
        return (HICON__*)SendMessageA(hWnd, 128u, (uint)bBigIcon, (int)hIcon);
    }

    /// <summary>
    /// Looks the ID up as a group icon resource (type 14), so the icon loads from the module that
    /// holds it.
    /// </summary>
    internal static unsafe HICON__* anq(CWinApp* e, uint nIDResource)
    {
        ushort wName = (ushort)nIDResource;
        HINSTANCE__* module = AfxFindResourceHandle(wName, 14);
        return LoadIconA(module, wName);
    }

    internal static unsafe CRuntimeClass* anx()
    {
        return bli();
    }

    internal static unsafe void aoc(CCleanupDlg* e, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1002, (CWnd*)((long)e + 136L));
        DDX_Control(pDX, 1003, (CWnd*)((long)e + 220L));
        return;
    }

    internal static unsafe AFX_MSGMAP* aod(CCleanupDlg* e)
    {
        return aoe();
    }

    internal static unsafe int aof(CCleanupDlg* e)
    {
        bko((CDialog*)e);
        // Type 5 is a dialog resource, and the lookup is for template 135.
        bej((CSetDPI*)((long)e + 116L), AfxFindResourceHandle(135, 5), *(int*)((long)e + 32L), 135, 96.0);
        return 1;
    }

    /// <summary>
    /// Redraw flags 261 are RDW_INVALIDATE, RDW_ERASE and RDW_UPDATENOW, so the new text is painted
    /// at once instead of on the next paint cycle.
    /// </summary>
    internal static unsafe void aog(CCleanupDlg* e, ATL.bc* Text)
    {
        CCleanupDlg* textCtrl = (CCleanupDlg*)((long)e + 220L);
        bkn((CWnd*)textCtrl, bgw((ATL.be*)Text));
        amb((CWnd*)textCtrl, null, null, 261);
        return;
    }

    internal static unsafe void aoh(CCleanupDlg* e, int Range)
    {
        // Offset 168 is the window handle (offset 32) of the progress control at offset 136.
        HWND__* hWnd = *(HWND__**)((long)e + 168L);
        // 0x406 is PBM_SETRANGE32, which sets the range to 0 through Range.
        SendMessageA(hWnd, 0x406, 0, Range);
        return;
    }

    internal static unsafe void aoi(CCleanupDlg* e, int Offset)
    {
        aoj((CProgressCtrl*)((long)e + 136L), Offset);
    }

    /// <summary>
    /// 0x403 is PBM_DELTAPOS, so nPos is added to the current position rather than replacing it.
    /// </summary>
    internal static unsafe int aoj(CProgressCtrl* e, int nPos)
    {
        HWND__* hWnd = *(HWND__**)((long)e + 32L);
        return SendMessageA(hWnd, 0x403, (uint)nPos, 0);
    }

    /// <summary>
    /// These getters split four 32-bit values at offsets 12, 16, 20 and 24 into 16-bit halves, and
    /// the first getter of each pair returns the high word. Example: 0x00020005 at offset 12 gives
    /// 2 from aom and 5 from aon.
    /// </summary>
    internal static unsafe ushort aom(CFileVersionInfoSpecial* e)
    {
        return *(ushort*)((long)e + 14L);
    }

    internal static unsafe ushort aon(CFileVersionInfoSpecial* e)
    {
        return (ushort)(*(int*)((long)e + 12L));
    }

    internal static unsafe ushort aoo(CFileVersionInfoSpecial* e)
    {
        return *(ushort*)((long)e + 18L);
    }

    internal static unsafe ushort aop(CFileVersionInfoSpecial* e)
    {
        return (ushort)(*(int*)((long)e + 16L));
    }

    internal static unsafe ushort aoq(CFileVersionInfoSpecial* e)
    {
        return *(ushort*)((long)e + 22L);
    }

    internal static unsafe ushort aor(CFileVersionInfoSpecial* e)
    {
        return (ushort)(*(int*)((long)e + 20L));
    }

    internal static unsafe ushort aos(CFileVersionInfoSpecial* e)
    {
        return *(ushort*)((long)e + 26L);
    }

    internal static unsafe ushort aot(CFileVersionInfoSpecial* e)
    {
        return (ushort)(*(int*)((long)e + 24L));
    }

    /// <summary>
    /// Each panel handler binds its panel only on the first click. Later clicks skip this block, so
    /// list loading and event subscriptions happen once and handlers are never attached twice.
    /// </summary>
    internal static unsafe void aox(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 8L);
        if (GetBlockSites((ex*)root) == null)
        {
            PanelBlockSites panel = asj((ew*)((long)__nativeThis + 4L)).BlockSitesPanel;
            ResetBlockSites((msclr.ek*)root, panel);
            apl(__nativeThis);
            PanelBlockSites stored = GetBlockSites((ex*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.AddClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnBlockSitesAddClickHandler);
            GetBlockSites((ex*)root).RemoveClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnBlockSitesRemoveClickHandler);
        }
        return;
    }

    internal static unsafe void aoy(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 12L);
        if (GetAllowSites((ey*)root) == null)
        {
            PanelAllowSites panel = asj((ew*)((long)__nativeThis + 4L)).AllowSitesPanel;
            ResetAllowSites((msclr.el*)root, panel);
            apo(__nativeThis);
            PanelAllowSites stored = GetAllowSites((ey*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.AddClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnAllowSitesAddClickHandler);
            GetAllowSites((ey*)root).RemoveClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnAllowSitesRemoveClickHandler);
        }
        return;
    }

    internal static unsafe void aoz(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 16L);
        if (GetCleanup((ez*)root) == null)
        {
            PanelCleanup panel = asj((ew*)((long)__nativeThis + 4L)).CleanupPanel;
            ResetCleanup((msclr.em*)root, panel);
            PanelCleanup stored = GetCleanup((ez*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.ScanOnlyClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnScanOnlyClickHandler);
            GetCleanup((ez*)root).CleanClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnCleanClickHandler);
        }
        return;
    }

    internal static unsafe void apa(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 20L);
        if (GetCreate((fa*)root) == null)
        {
            PanelCreate panel = asj((ew*)((long)__nativeThis + 4L)).CreatePanel;
            ResetCreate((msclr.en*)root, panel);
            apu(__nativeThis);
            PanelCreate stored = GetCreate((fa*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.TestAlertClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnCreateTestClickHandler);
            GetCreate((fa*)root).CreateButtonClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnCreateCreateClickHandler);
        }
        return;
    }

    internal static unsafe void apb(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 24L);
        if (GetView((fb*)root) == null)
        {
            PanelView panel = asj((ew*)((long)__nativeThis + 4L)).ViewPanel;
            ResetView((msclr.eo*)root, panel);
            apy(__nativeThis);
            PanelView stored = GetView((fb*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.RefreshClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnViewRefreshClickHandler);
            GetView((fb*)root).DeleteClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnViewDeleteClickHandler);
            GetView((fb*)root).PauseResumeClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnViewPauseResumeClickHandler);
        }
        return;
    }

    internal static unsafe void apc(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 28L);
        if (GetOptional((fc*)root) == null)
        {
            PanelOptional panel = asj((ew*)((long)__nativeThis + 4L)).OptionalPanel;
            ResetOptional((msclr.ep*)root, panel);
            PanelOptional stored = GetOptional((fc*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.SaveClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnOptionalSaveClickHandler);
            GetOptional((fc*)root).IntClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnOptionalIntClickHandler);
            GetOptional((fc*)root).CanadaClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnOptionalCanadaClickHandler);
            GetOptional((fc*)root).UsaClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnOptionalUsaClickHandler);
        }
        return;
    }

    internal static unsafe void apd(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 32L);
        if (GetClicks((fe*)root) == null)
        {
            PanelClicks panel = asj((ew*)((long)__nativeThis + 4L)).ClickPanel;
            ResetClicks((msclr.eq*)root, panel);
            apz(__nativeThis);
            GetClicks((fe*)root).RefreshClick += new EventHandler(ase((ev*)((long)__nativeThis + 80L), __nativeThis).OnClickRefreshClickHandler);
        }
        return;
    }

    internal static unsafe void ape(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 36L);
        if (GetEmail((ff*)root) == null)
        {
            PanelEmail panel = asj((ew*)((long)__nativeThis + 4L)).EmailPanel;
            ResetEmail((msclr.er*)root, panel);
            GetEmail((ff*)root).SaveClick += new EventHandler(ase((ev*)((long)__nativeThis + 80L), __nativeThis).OnEmailSaveClickHandler);
        }
        // This runs on every visit, not only the first. GetValue returns "" when the value is
        // missing but null when the key is missing, and a null shown in a TextBox reads as empty.
        // The stored value has to be a string for the cast to succeed.
        string email = (string)Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\briroTor\\briroTor Tracking Plus\\Registration", "Email", "");
        GetEmail((ff*)root).TextBoxCurrent.Text = email;
        GetEmail((ff*)root).TextBoxNew.Text = "";
        GetEmail((ff*)root).TextBoxPassword.Text = "";
        return;
    }

    internal static unsafe void apf(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 40L);
        if (GetPassword((fg*)root) == null)
        {
            PanelPassword panel = asj((ew*)((long)__nativeThis + 4L)).PasswordPanel;
            ResetPassword((msclr.es*)root, panel);
            GetPassword((fg*)root).SaveClick += new EventHandler(ase((ev*)((long)__nativeThis + 80L), __nativeThis).OnPasswordSaveClickHandler);
        }
        // The password fields are cleared on every visit, so earlier input is never shown again.
        GetPassword((fg*)root).TextBoxCurrent.Text = "";
        GetPassword((fg*)root).TextBoxNew.Text = "";
        GetPassword((fg*)root).TextBoxConfirm.Text = "";
        return;
    }

    internal static unsafe void apg(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 44L);
        if (GetInvite((fh*)root) == null)
        {
            PanelInvite panel = asj((ew*)((long)__nativeThis + 4L)).InvitePanel;
            ResetInvite((msclr.et*)root, panel);
            PanelInvite stored = GetInvite((fh*)root);
            CControlPanel* delegateMap = (CControlPanel*)((long)__nativeThis + 80L);
            stored.SendClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnInviteSendClickHandler);
            GetInvite((fh*)root).ResetClick += new EventHandler(ase((ev*)delegateMap, __nativeThis).OnInviteResetClickHandler);
            // Runs only after both handlers are attached.
            aqj(__nativeThis);
        }
        return;
    }

    internal static unsafe void aph(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        CControlPanel* root = (CControlPanel*)((long)__nativeThis + 48L);
        if (GetAbout((fi*)root) == null)
        {
            PanelAbout panel = asj((ew*)((long)__nativeThis + 4L)).AboutPanel;
            ResetAbout((msclr.eu*)root, panel);
            aqr(__nativeThis);
        }
        return;
    }

    /// <summary>
    /// ShowDialog blocks until the form closes.
    /// </summary>
    internal static unsafe void api(CControlPanel* e)
    {
        asj((ew*)((long)e + 4L)).ShowDialog();
    }

    /// <summary>
    /// Fills the block list from the list at offset 60. Only when the flag at offset 68 is 1 does
    /// it also append the list at offset 64. Empty entries are skipped.
    /// </summary>
    internal static unsafe void apl(CControlPanel* e)
    {
        uint count = air((std.bd*)(*(int*)((long)e + 60L)));
        uint index = 0u;
        if (count > 0)
        {
            do
            {
                UrlBlockStruct* site = (UrlBlockStruct*)(*(int*)ais((std.bd*)(*(int*)((long)e + 60L)), index));
                if (strlen((sbyte*)site) > 0)
                {
                    GetBlockSites((ex*)((long)e + 8L)).ListBoxBlock.Items.Add(new string((sbyte*)site));
                }
                index++;
            }
            while (index < count);
        }
        if (*(int*)((long)e + 68L) == 1)
        {
            count = air((std.bd*)(*(int*)((long)e + 64L)));
            for (index = 0u; index < count; index++)
            {
                UrlBlockStruct* site = (UrlBlockStruct*)(*(int*)ais((std.bd*)(*(int*)((long)e + 64L)), index));
                if (strlen((sbyte*)site) > 0)
                {
                    GetBlockSites((ex*)((long)e + 8L)).ListBoxBlock.Items.Add(new string((sbyte*)site));
                }
            }
        }
    }

    /// <summary>
    /// Same pattern for the allow list: offset 52 first, then offset 56 when the flag at 68 is 1.
    /// </summary>
    internal static unsafe void apo(CControlPanel* e)
    {
        uint count = air((std.bd*)(*(int*)((long)e + 52L)));
        uint index = 0u;
        if (count > 0)
        {
            do
            {
                UrlBlockStruct* site = (UrlBlockStruct*)(*(int*)ais((std.bd*)(*(int*)((long)e + 52L)), index));
                if (strlen((sbyte*)site) > 0)
                {
                    GetAllowSites((ey*)((long)e + 12L)).ListBoxAllow.Items.Add(new string((sbyte*)site));
                }
                index++;
            }
            while (index < count);
        }
        if (*(int*)((long)e + 68L) == 1)
        {
            count = air((std.bd*)(*(int*)((long)e + 56L)));
            for (index = 0u; index < count; index++)
            {
                UrlBlockStruct* site = (UrlBlockStruct*)(*(int*)ais((std.bd*)(*(int*)((long)e + 56L)), index));
                if (strlen((sbyte*)site) > 0)
                {
                    GetAllowSites((ey*)((long)e + 12L)).ListBoxAllow.Items.Add(new string((sbyte*)site));
                }
            }
        }
    }

    /// <summary>
    /// The buttons stay disabled for the whole scan. Each checked browser's array is emptied before
    /// its rescan, so old entries are not listed twice.
    /// </summary>
    internal static unsafe void app(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        bool selected = true;
        ez* root = (ez*)((long)__nativeThis + 16L);
        GetCleanup(root).ListViewCleanup.Items.Clear();
        GetCleanup(root).DisableButtons();
        if (GetCleanup(root).CheckBoxIE.Checked == selected)
        {
            aqw(__nativeThis, (CPointerArray*)(*(int*)((long)__nativeThis + 72L)));
            apr(__nativeThis);
            uint count = GetPointerArraySize((CPointerArray*)(*(int*)((long)__nativeThis + 72L)));
            if (count == 0)
            {
                // The three cells match the three columns that aqp fills, with the message in the
                // middle column.
                string[] items = new string[3] { "", "No IE objects to delete", "" };
                GetCleanup(root).ListViewCleanup.Items.Add(new ListViewItem(items));
            }
            else
            {
                aqp(__nativeThis, (CPointerArray*)(*(int*)((long)__nativeThis + 72L)));
            }
        }
        if (GetCleanup(root).CheckBoxMozilla.Checked == selected)
        {
            aqw(__nativeThis, (CPointerArray*)(*(int*)((long)__nativeThis + 76L)));
            aps(__nativeThis, 0);
            uint count = GetPointerArraySize((CPointerArray*)(*(int*)((long)__nativeThis + 76L)));
            if (count == 0)
            {
                string[] items = new string[3] { "", "No Mozilla objects to delete", "" };
                GetCleanup(root).ListViewCleanup.Items.Add(new ListViewItem(items));
            }
            else
            {
                aqp(__nativeThis, (CPointerArray*)(*(int*)((long)__nativeThis + 76L)));
            }
        }
        GetCleanup(root).EnableButtons();
    }

    /// <summary>
    /// Does nothing if the create panel has not been bound yet.
    /// </summary>
    internal static unsafe void apv(CControlPanel* e)
    {
        fa* s = (fa*)((long)e + 20L);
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
    /// Returns 1 only when three things hold: the service call succeeds, the reply split on "^" has
    /// at least 18 fields, and the first field is "SUCCESS" in any letter case. Any exception from
    /// the call returns 0.
    /// </summary>
    internal static unsafe int aqm(CControlPanel* e)
    {
        ATL.be* ptr = (ATL.be*)(*(int*)e + 180);
        string hash = new string(bgw(ptr));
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
        // GetUpperBound gives the last index, so a value below 17 means fewer than 18 fields.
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

    internal static unsafe void aqp(CControlPanel* e, CPointerArray* ArrayToLoad)
    {
        string[] items = new string[3];
        ListView listViewCleanup = GetCleanup((ez*)((long)e + 16L)).ListViewCleanup;
        uint count = GetPointerArraySize(ArrayToLoad);
        for (uint index = 0u; index < count; index++)
        {
            CleanupObjectStruct* entry = (CleanupObjectStruct*)avz(ArrayToLoad, index);
            items[0] = new string(bgw((ATL.be*)entry));
            items[1] = new string(bgw((ATL.be*)((long)entry + 4L)));
            items[2] = new string(bgw((ATL.be*)((long)entry + 8L)));
            ListViewItem listViewItem = new ListViewItem(items);
            listViewCleanup.Items.Add(listViewItem);
            // Repaints at rows 0, 50, 100 and so on. Long loads then show progress without a
            // repaint for every row.
            if (index % 50 == 0)
            {
                listViewCleanup.Refresh();
            }
        }
    }

    /// <summary>
    /// Releases every non-null object first, then drops the slots from the highest index down.
    /// </summary>
    internal static unsafe void aqw(CControlPanel* e, CPointerArray* ArrayToEmpty)
    {
        int count = (int)GetPointerArraySize(ArrayToEmpty);
        for (int i = 0; i < count; i++)
        {
            CleanupObjectStruct* entry = (CleanupObjectStruct*)avz(ArrayToEmpty, (uint)i);
            if (entry != null)
            {
                ahi(entry, 1u);
            }
        }
        for (int index = count - 1; index >= 0; index--)
        {
            avy(ArrayToEmpty, (uint)index);
        }
    }

    /// <summary>
    /// Only a positive result counts as true. Zero and negative results give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aqz(ATL.bc* str1, sbyte* psz2)
    {
        return bfs(str1, psz2) > 0;
    }

    internal static unsafe msclr.ej* ara(msclr.ej* e, CtrlPanel _ptr)
    {
        ash((ew*)e, _ptr);
        return e;
    }

    internal static unsafe CtrlPanel arb(msclr.ej* e)
    {
        return asj((ew*)e);
    }

    internal static unsafe msclr.ek* ard(msclr.ek* e, PanelBlockSites _ptr)
    {
        asl((ex*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.el* arf(msclr.el* e, PanelAllowSites _ptr)
    {
        InitAllowSitesRoot((ey*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.em* ari(msclr.em* e, PanelCleanup _ptr)
    {
        InitCleanupRoot((ez*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.en* ark(msclr.en* e, PanelCreate _ptr)
    {
        InitCreateRoot((fa*)e, _ptr);
        return e;
    }

    internal static unsafe PanelCreate arl(msclr.en* e)
    {
        return GetCreate((fa*)e);
    }

    internal static unsafe msclr.eo* arn(msclr.eo* e, PanelView _ptr)
    {
        InitViewRoot((fb*)e, _ptr);
        return e;
    }

    internal static unsafe PanelView aro(msclr.eo* e)
    {
        return GetView((fb*)e);
    }

    internal static unsafe msclr.ep* arq(msclr.ep* e, PanelOptional _ptr)
    {
        InitOptionalRoot((fc*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.eq* ars(msclr.eq* e, PanelClicks _ptr)
    {
        InitClicksRoot((fe*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.er* aru(msclr.er* e, PanelEmail _ptr)
    {
        InitEmailRoot((ff*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.es* arw(msclr.es* e, PanelPassword _ptr)
    {
        InitPasswordRoot((fg*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.et* ary(msclr.et* e, PanelInvite _ptr)
    {
        InitInviteRoot((fh*)e, _ptr);
        return e;
    }

    internal static unsafe msclr.eu* asa(msclr.eu* e, PanelAbout _ptr)
    {
        InitAboutRoot((fi*)e, _ptr);
        return e;
    }

    /// <summary>
    /// The delegate proxy is created once on first use and reused by every later subscription.
    /// </summary>
    internal static unsafe CControlPanel.delegate_proxy_type ase(ev* e, CControlPanel* pNativeTarget)
    {
        ev* proxyRoot = (ev*)((long)e + 4L);
        if (GetDelegate((fj*)proxyRoot) == null)
        {
            SetDelegate((fj*)proxyRoot, new CControlPanel.delegate_proxy_type(pNativeTarget));
        }
        return GetDelegate((fj*)proxyRoot);
    }

    /// <summary>
    /// True while the stored handle's target is not null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool asg(msclr.ej* e)
    {
        int result;
        if (asj((ew*)e) != null)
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
    /// GCHandle.Alloc makes a normal handle that keeps the object reachable until asi frees it, so
    /// every allocation needs a matching free. The raw handle value is stored in the native slot.
    /// </summary>
    internal static unsafe ew* ash(ew* e, CtrlPanel t)
    {
        *(int*)e = ((IntPtr)GCHandle.Alloc(t)).ToInt32();
        return e;
    }

    /// <summary>
    /// Frees the handle and clears the slot, so the slot no longer refers to a freed handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void asi(ew* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    /// <summary>
    /// The slot must hold a live handle from ash. Its target is cast to CtrlPanel.
    /// </summary>
    internal static unsafe CtrlPanel asj(ew* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (CtrlPanel)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ask(msclr.ek* e)
    {
        int result;
        if (GetBlockSites((ex*)e) == null)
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
    /// Same handle storage as ash, here for the block-sites panel.
    /// </summary>
    internal static unsafe ex* asl(ex* e, PanelBlockSites t)
    {
        *(int*)e = ((IntPtr)GCHandle.Alloc(t)).ToInt32();
        return e;
    }
}
