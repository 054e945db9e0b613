// Stands for MFC (the Microsoft Foundation Classes): the classes Module1 points at, read by offset
// like the program's own, and the few MFC calls it makes. Windows and dialogs are a host that is
// not here: the calls that work on them find no window.
using System;
internal struct CObject { }
internal struct CArchive { }
internal struct CDumpContext { }
internal struct CWnd { }
internal struct CDialog { }
internal struct CListCtrl { }
internal struct CProgressCtrl { }
internal struct CGdiObject { }
internal struct CRgn { }
internal struct CDataExchange { }
internal struct CRuntimeClass { }
internal struct AFX_MSGMAP { }
internal struct AFX_MODULE_STATE { }
internal struct CWinApp { }
internal struct CStringArray { }
internal struct CSetDPI { }

internal unsafe partial class Module1
{
    private static int moduleState, wndClass, dialogClass;

    internal static void AfxThrowInvalidArgException() => throw new ArgumentException("Invalid argument.");

    // The module state: +4 the application object (none is registered).
    internal static AFX_MODULE_STATE* AfxGetModuleState()
    {
        if (moduleState == 0) moduleState = (int)@new(8);
        return (AFX_MODULE_STATE*)moduleState;
    }

    // The runtime class records of CWnd (CWndGetThisClass) and CDialog (CDialogGetThisClass): +0 the class name.
    private static CRuntimeClass* RuntimeClass(ref int record, string name)
    {
        if (record == 0)
        {
            sbyte* text = (sbyte*)@new((uint)name.Length + 1);
            for (int i = 0; i < name.Length; i++) text[i] = (sbyte)name[i];
            record = (int)@new(24);
            *(int*)record = (int)text;
        }
        return (CRuntimeClass*)record;
    }

    internal static CRuntimeClass* CWndGetThisClass() => RuntimeClass(ref wndClass, "CWnd");
    internal static CRuntimeClass* CDialogGetThisClass() => RuntimeClass(ref dialogClass, "CDialog");

    // Resources are looked up in the module that holds them; this build has no Win32 resources.
    internal static HINSTANCE__* AfxFindResourceHandle(int lpszName, int lpszType) => null;

    // CWnd::Default: the default window procedure for the current message; there is no window.
    internal static int CWndDefault(CWnd* e) => 0;

    // CDialog::OnInitDialog: TRUE, the focus goes to the first control.
    internal static int CDialogOnInitDialog(CDialog* e) => 1;

    // DDX_Control subclasses the dialog's control with the given ID; there is no dialog window.
    internal static void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* rControl) { }

    // CSetDPI::Attach scales the dialog's window to the DPI; there is no dialog window.
    internal static void CSetDPIAttach(CSetDPI* e, HINSTANCE__* hInstance, int hWnd, int nIDTemplate, double dpi) { }

    // CWnd::SetWindowText (12 is WM_SETTEXT).
    internal static void CWndSetWindowText(CWnd* e, char* lpszString) => SendMessageA((HWND__*)(*(int*)((byte*)e + 32)), 12u, 0u, (int)lpszString);

    // CStringArray::SetAtGrow: +4 data (CString slots), +8 count, +12 allocated slots.
    internal static void CStringArraySetAtGrow(CStringArray* e, int nIndex, ATL.CString* newElement) => CStringSet(SetAtGrow(e, nIndex), new string(CStringGetString((ATL.CSimpleString*)newElement)));
    internal static void CStringArraySetAtGrow(CStringArray* e, int nIndex, sbyte* newElement) => CStringSet(SetAtGrow(e, nIndex), new string(newElement));

    private static ATL.CString* SetAtGrow(CStringArray* e, int nIndex)
    {
        int* fields = (int*)e;
        if (nIndex >= fields[3])
        {
            int size = Math.Max(nIndex + 1, fields[3] * 2);
            int data = (int)@new((uint)size * 4);
            memmove((void*)data, (void*)fields[1], (uint)fields[2] * 4);
            delete((void*)fields[1]);
            fields[1] = data;
            fields[3] = size;
        }
        if (nIndex >= fields[2]) fields[2] = nIndex + 1;
        return (ATL.CString*)(fields[1] + nIndex * 4);
    }
}
