// Stands for the Windows API the program calls: plain stand-ins for a host that is not here
// (windows by handle, icons, kernel events, libraries, the shell), message boxes shown through
// WinForms, real critical sections and file attributes.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

internal struct HWND__ { }
internal struct HICON__ { }
internal struct HRGN__ { }
internal struct HINSTANCE__ { }
internal struct tagRECT { }
internal struct tagCOPYDATASTRUCT { }
internal struct _OVERLAPPED { }
internal struct _RTL_CRITICAL_SECTION { }

internal unsafe partial class Module1
{
    // No window, icon resource, kernel event or library is ever made by handle here, so the calls
    // on them find none and report failure (0).
    internal static int SendMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam) => 0;
    internal static int RedrawWindow(HWND__* hWnd, tagRECT* lprcUpdate, HRGN__* hrgnUpdate, uint flags) => 0;
    internal static int EnableWindow(HWND__* hWnd, int bEnable) => 0;
    internal static HICON__* LoadIconA(HINSTANCE__* hInstance, ushort lpIconName) => null;
    internal static int SetEvent(int hEvent) => 0;
    internal static int ResetEvent(int hEvent) => 0;
    internal static int FreeLibrary(uint hLibModule) => 0;

    // MB_ button codes and ID results have the values of MessageBoxButtons and DialogResult.
    internal static int MessageBoxA(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
    {
        return (int)System.Windows.Forms.MessageBox.Show(new string(lpText), new string(lpCaption), (System.Windows.Forms.MessageBoxButtons)(uType & 15));
    }

    // The shell opens the file or address in its program (the browser); here the request is printed.
    internal static int ShellExecute(HWND__* hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd)
    {
        Console.WriteLine(lpOperation + " " + lpFile);
        return 33;
    }

    internal static int SetFileAttributesA(sbyte* lpFileName, uint dwFileAttributes)
    {
        try
        {
            File.SetAttributes(new string(lpFileName), (FileAttributes)dwFileAttributes);
            return 1;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    // A critical section keeps a GCHandle of its lock object in its first 4 bytes.
    internal static void InitializeCriticalSection(_RTL_CRITICAL_SECTION* cs) => *(int*)cs = ((IntPtr)GCHandle.Alloc(new object())).ToInt32();
    internal static void EnterCriticalSection(_RTL_CRITICAL_SECTION* cs) => Monitor.Enter(GCHandle.FromIntPtr(new IntPtr(*(int*)cs)).Target);
    internal static void LeaveCriticalSection(_RTL_CRITICAL_SECTION* cs) => Monitor.Exit(GCHandle.FromIntPtr(new IntPtr(*(int*)cs)).Target);

    internal static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* cs)
    {
        GCHandle.FromIntPtr(new IntPtr(*(int*)cs)).Free();
        *(int*)cs = 0;
    }
}
