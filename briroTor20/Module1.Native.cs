using System;
using System.Diagnostics;
using System.Windows.Forms;
using quaneLor;

internal partial class Module1
{
    /// <summary>
    /// The start: the Control Panel as the program's window. The app object's registration hash
    /// CString at +180 stays empty (the licence file is not read here), and the four site lists
    /// start empty.
    /// </summary>
    [STAThread]
    internal static unsafe void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        CQibbleBasicApp* application = (CQibbleBasicApp*)@new(184);
        std.vector_UrlBlockStruct* allow = VectorConstruct((std.vector_UrlBlockStruct*)@new(16));
        std.vector_UrlBlockStruct* allow2 = VectorConstruct((std.vector_UrlBlockStruct*)@new(16));
        std.vector_UrlBlockStruct* block = VectorConstruct((std.vector_UrlBlockStruct*)@new(16));
        std.vector_UrlBlockStruct* block2 = VectorConstruct((std.vector_UrlBlockStruct*)@new(16));
        CControlPanel* panel = ConstructControlPanel((CControlPanel*)@new(88), application, allow, allow2, block, block2, 1);
        ShowControlPanel(panel);
        DeleteControlPanel(panel, 1);
        DeleteUrlBlocks(null, allow);
        DeleteUrlBlocks(null, allow2);
        DeleteUrlBlocks(null, block);
        DeleteUrlBlocks(null, block2);
        delete(allow);
        delete(allow2);
        delete(block);
        delete(block2);
        CStringDestroy((ATL.CString*)((byte*)application + 180));
        delete(application);
    }

    /// <summary>
    /// The CControlPanel's destructor: detaches the proxy and gives back the delegate map, the two
    /// object arrays with their objects, the panels and the CtrlPanel.
    /// </summary>
    internal static unsafe void DestroyControlPanel(CControlPanel* e)
    {
        CControlPanel.delegate_proxy_type proxy = GetDelegate((gcroot_CControlPanel_delegate_proxy_type*)((byte*)e + 84));
        if (proxy != null)
        {
            proxy.detach();
        }
        FreeDelegateRoot((gcroot_CControlPanel_delegate_proxy_type*)((byte*)e + 84));
        for (int offset = 72; offset <= 76; offset += 4)
        {
            CPointerArray* array = (CPointerArray*)(*(int*)((byte*)e + offset));
            ClearCleanupObjects(e, array);
            DestroyPointerArray(array);
            delete(array);
        }
        ResetAbout((msclr.auto_gcroot_PanelAbout*)((byte*)e + 48), null);
        FreeAboutRoot((gcroot_PanelAbout*)((byte*)e + 48));
        ResetInvite((msclr.auto_gcroot_PanelInvite*)((byte*)e + 44), null);
        FreeInviteRoot((gcroot_PanelInvite*)((byte*)e + 44));
        ResetPassword((msclr.auto_gcroot_PanelPassword*)((byte*)e + 40), null);
        FreePasswordRoot((gcroot_PanelPassword*)((byte*)e + 40));
        ResetEmail((msclr.auto_gcroot_PanelEmail*)((byte*)e + 36), null);
        FreeEmailRoot((gcroot_PanelEmail*)((byte*)e + 36));
        ResetClicks((msclr.auto_gcroot_PanelClicks*)((byte*)e + 32), null);
        FreeClicksRoot((gcroot_PanelClicks*)((byte*)e + 32));
        ResetOptional((msclr.auto_gcroot_PanelOptional*)((byte*)e + 28), null);
        FreeOptionalRoot((gcroot_PanelOptional*)((byte*)e + 28));
        ResetView((msclr.auto_gcroot_PanelView*)((byte*)e + 24), null);
        FreeViewRoot((gcroot_PanelView*)((byte*)e + 24));
        ResetCreate((msclr.auto_gcroot_PanelCreate*)((byte*)e + 20), null);
        FreeCreateRoot((gcroot_PanelCreate*)((byte*)e + 20));
        ResetCleanup((msclr.auto_gcroot_PanelCleanup*)((byte*)e + 16), null);
        FreeCleanupRoot((gcroot_PanelCleanup*)((byte*)e + 16));
        ResetAllowSites((msclr.auto_gcroot_PanelAllowSites*)((byte*)e + 12), null);
        FreeAllowSitesRoot((gcroot_PanelAllowSites*)((byte*)e + 12));
        ResetBlockSites((msclr.auto_gcroot_PanelBlockSites*)((byte*)e + 8), null);
        FreeBlockSitesRoot((gcroot_PanelBlockSites*)((byte*)e + 8));
        ResetCtrlPanel((msclr.auto_gcroot_CtrlPanel*)((byte*)e + 4), null);
        FreeCtrlPanelRoot((gcroot_CtrlPanel*)((byte*)e + 4));
    }

    /// <summary>
    /// The link names the site (briroTor.com), which opens in the browser.
    /// </summary>
    internal static unsafe void OnBrirotorLinkClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        ShellExecute(null, "open", "http://www." + ((LinkLabel)sender).Text, null, null, 1);
    }

    /// <summary>
    /// About: the program's file version, read from briroTor20.exe, as major.minor.build.revision.
    /// </summary>
    internal static unsafe void ShowVersion(CControlPanel* e)
    {
        CFileVersionInfoSpecial* info = (CFileVersionInfoSpecial*)@new(28);
        ReadFileVersionInfo(info, typeof(Module1).Assembly.Location);
        GetAbout((gcroot_PanelAbout*)((byte*)e + 48)).LabelVersion.Text = GetFileVersionMajor(info) + "." + GetFileVersionMinor(info) + "." + GetFileVersionBuild(info) + "." + GetFileVersionRevision(info);
        delete(info);
    }

    /// <summary>
    /// Fills the fixed version block: file version at +12 (high, low), product version at +20.
    /// </summary>
    internal static unsafe void ReadFileVersionInfo(CFileVersionInfoSpecial* e, string fileName)
    {
        FileVersionInfo version = FileVersionInfo.GetVersionInfo(fileName);
        *(int*)((byte*)e + 12) = version.FileMajorPart << 16 | version.FileMinorPart;
        *(int*)((byte*)e + 16) = version.FileBuildPart << 16 | version.FilePrivatePart;
        *(int*)((byte*)e + 20) = version.ProductMajorPart << 16 | version.ProductMinorPart;
        *(int*)((byte*)e + 24) = version.ProductBuildPart << 16 | version.ProductPrivatePart;
    }

    /// <summary>
    /// UrlBlockStruct's destructor: frees the strings of the array at +1076 and the array.
    /// </summary>
    internal static unsafe void DestroyUrlBlock(UrlBlockStruct* e)
    {
        CPointerArray* array = (CPointerArray*)(*(int*)((byte*)e + 1076));
        if (array == null)
        {
            return;
        }
        uint count = GetPointerArraySize(array);
        for (uint i = 0; i < count; i++)
        {
            std.basic_string_char* str = (std.basic_string_char*)GetPointer(array, i);
            if (str != null)
            {
                StdStringDestroy(str);
                delete(str);
            }
        }
        DestroyPointerArray(array);
        delete(array);
        *(int*)((byte*)e + 1076) = 0;
    }

    /// <summary>
    /// CleanupObjectStruct's destructor: its three CStrings (type, URL, size).
    /// </summary>
    internal static unsafe void DestroyCleanupObject(CleanupObjectStruct* e)
    {
        CStringDestroy((ATL.CString*)e);
        CStringDestroy((ATL.CString*)((byte*)e + 4));
        CStringDestroy((ATL.CString*)((byte*)e + 8));
    }

    /// <summary>
    /// Adds a pointer at the end, growing the data by the grow-by count when full; returns its index.
    /// </summary>
    internal static unsafe uint AddPointer(CPointerArray* e, void* item)
    {
        _RTL_CRITICAL_SECTION* cs = (_RTL_CRITICAL_SECTION*)((byte*)e + 4);
        EnterCriticalSection(cs);
        int count = *(int*)((byte*)e + 32);
        if (count == *(int*)((byte*)e + 28))
        {
            int capacity = count + Math.Max(*(int*)((byte*)e + 36), 1);
            int data = malloc((uint)capacity * 4);
            memmove((void*)data, (void*)(*(int*)e), (uint)count * 4);
            free(*(int*)e);
            *(int*)e = data;
            *(int*)((byte*)e + 28) = capacity;
        }
        *(int*)(*(int*)e + count * 4) = (int)item;
        *(int*)((byte*)e + 32) = count + 1;
        LeaveCriticalSection(cs);
        return (uint)count;
    }

    /// <summary>
    /// Removes the pointer at Index, moving the rest down; an index at or past the count does nothing.
    /// </summary>
    internal static unsafe void RemovePointer(CPointerArray* e, uint Index)
    {
        _RTL_CRITICAL_SECTION* cs = (_RTL_CRITICAL_SECTION*)((byte*)e + 4);
        EnterCriticalSection(cs);
        uint count = (uint)(*(int*)((byte*)e + 32));
        if (Index < count)
        {
            int slot = *(int*)e + (int)Index * 4;
            memmove((void*)slot, (void*)(slot + 4), (count - Index - 1) * 4);
            *(int*)((byte*)e + 32) = (int)count - 1;
        }
        LeaveCriticalSection(cs);
    }

    /// <summary>
    /// The pointer at Index, or null past the count.
    /// </summary>
    internal static unsafe void* GetPointer(CPointerArray* e, uint Index)
    {
        _RTL_CRITICAL_SECTION* cs = (_RTL_CRITICAL_SECTION*)((byte*)e + 4);
        EnterCriticalSection(cs);
        int item = Index < (uint)(*(int*)((byte*)e + 32)) ? *(int*)(*(int*)e + (int)Index * 4) : 0;
        LeaveCriticalSection(cs);
        return (void*)item;
    }

    /// <summary>
    /// CEncryptedFile's destructor: the class holds nothing of its own that the code shows.
    /// </summary>
    internal static unsafe void DestroyEncryptedFile(CEncryptedFile* e)
    {
    }

    /// <summary>
    /// Shows a balloon on the tray icon. The tray is the Windows shell, a host not present here:
    /// the balloon's title and text are written to the console.
    /// </summary>
    internal static unsafe int ShowBalloonWithFlags(CNotifyIcon* e, sbyte* szInfo, sbyte* szInfoTitle, uint Timeout, HICON__* hBalloonIcon, int Sound, uint Flags)
    {
        Console.WriteLine(new string(szInfoTitle) + ": " + new string(szInfo));
        return 1;
    }

    /// <summary>
    /// Issues the object's next overlapped request (OnOverlappedCompletion, the completion routine, clears the
    /// pending flag at +192 first). The request is a Windows host call with no stand-in here, so
    /// none is issued and the flag stays clear.
    /// </summary>
    internal static unsafe void IssueNextRequest(CAntiStalkware* e, int Wait)
    {
    }

    /// <summary>
    /// Releases the cabinet decompression context at +0. The cabinet library (+292) is never
    /// loaded here, so no context was made: the slot is only cleared.
    /// </summary>
    internal static unsafe void ReleaseCabinetContext(Cabinet.CExtractBase* e)
    {
        *(int*)e = 0;
    }

    private static unsafe byte* fileMap;

    /// <summary>
    /// The cabinet file map, made once: +0 the map (count, then 100 key/value pairs), +804 the key
    /// bytes, +5804 the key length, +5808 the tracked file name.
    /// </summary>
    internal static unsafe Cabinet.CMap* GetFileMap()
    {
        if (fileMap == null)
        {
            fileMap = (byte*)@new(6068);
        }
        return (Cabinet.CMap*)fileMap;
    }

    /// <summary>
    /// Sets the value for Key, adding the pair when the key is new and there is room.
    /// </summary>
    internal static unsafe void SetMapValue(Cabinet.CMap* e, int Key, int Value)
    {
        int index = FindMapKey(e, Key);
        if (index < 0 && *(int*)e < 100)
        {
            index = (*(int*)e)++;
            *(int*)((byte*)e + 4 + index * 8) = Key;
        }
        if (index >= 0)
        {
            *(int*)((byte*)e + 8 + index * 8) = Value;
        }
    }

    /// <summary>
    /// The value for Key, or -1 when the key is not in the map.
    /// </summary>
    internal static unsafe int GetMapValue(Cabinet.CMap* e, int Key)
    {
        int index = FindMapKey(e, Key);
        return index < 0 ? -1 : *(int*)((byte*)e + 8 + index * 8);
    }

    /// <summary>
    /// Decrypts the product's own protected cabinet data read at Position with the key. That is the
    /// product's protection of its own data, which this build does not decode (it has no working
    /// decoder): the bytes are left as they are.
    /// </summary>
    internal static unsafe void ayz(void* Memory, uint Count, sbyte* Key, int KeyLength, int Position)
    {
    }

    /// <summary>
    /// Creates the dialog from its template resource. This build carries no dialog templates, so
    /// no window is made and FALSE comes back.
    /// </summary>
    internal static unsafe int CDialogCreate(CDialog* e, ushort nIDTemplate, CWnd* pParentWnd)
    {
        return 0;
    }

    /// <summary>
    /// Inserts a list item (4103 is LVM_INSERTITEMA) from an LVITEM built in the low heap.
    /// </summary>
    internal static unsafe int CListCtrlInsertItem(CListCtrl* e, uint nMask, int nItem, sbyte* lpszItem, uint nState, uint nStateMask, int nImage, int lParam)
    {
        int* item = (int*)@new(40);
        item[0] = (int)nMask;
        item[1] = nItem;
        item[3] = (int)nState;
        item[4] = (int)nStateMask;
        item[5] = (int)lpszItem;
        item[7] = nImage;
        item[8] = lParam;
        int result = SendMessageA((HWND__*)(*(int*)((byte*)e + 32)), 4103u, 0u, (int)item);
        delete(item);
        return result;
    }

    // Message maps of CAntiStalkwareWindow, CCleanupDisplayDlg, CCleanupDlg and CQibbleBasicApp:
    // no base map and an entry table that ends at once (the handlers are called directly).
    private static int antiStalkwareWindowMap, cleanupDisplayDlgMap, cleanupDlgMap, appMap;

    private static unsafe AFX_MSGMAP* MessageMap(ref int map)
    {
        if (map == 0)
        {
            int* block = (int*)@new(32);
            block[1] = (int)(block + 2);
            map = (int)block;
        }
        return (AFX_MSGMAP*)map;
    }

    internal static unsafe AFX_MSGMAP* GetAntiStalkwareWindowThisMessageMap() => MessageMap(ref antiStalkwareWindowMap);
    internal static unsafe AFX_MSGMAP* GetCleanupDisplayDlgThisMessageMap() => MessageMap(ref cleanupDisplayDlgMap);
    internal static unsafe AFX_MSGMAP* GetCleanupDlgThisMessageMap() => MessageMap(ref cleanupDlgMap);
    internal static unsafe AFX_MSGMAP* GetAppThisMessageMap() => MessageMap(ref appMap);
}
