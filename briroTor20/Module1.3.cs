using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

internal partial class Module1
{
    [DebuggerStepThrough]
    internal unsafe static void FreeBlockSitesRoot(ex* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelBlockSites GetBlockSites(ex* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelBlockSites)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasAllowSites(msclr.el* e)
    {
        return GetAllowSites((ey*)e) != null;
    }

    internal unsafe static ey* InitAllowSitesRoot(ey* e, quaneLor.PanelAllowSites t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeAllowSitesRoot(ey* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelAllowSites GetAllowSites(ey* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelAllowSites)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasCleanup(msclr.em* e)
    {
        return GetCleanup((ez*)e) != null;
    }

    internal unsafe static ez* InitCleanupRoot(ez* e, quaneLor.PanelCleanup t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeCleanupRoot(ez* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelCleanup GetCleanup(ez* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelCleanup)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasCreate(msclr.en* e)
    {
        return GetCreate((fa*)e) != null;
    }

    internal unsafe static fa* InitCreateRoot(fa* e, quaneLor.PanelCreate t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeCreateRoot(fa* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelCreate GetCreate(fa* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelCreate)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasView(msclr.eo* e)
    {
        return GetView((fb*)e) != null;
    }

    internal unsafe static fb* InitViewRoot(fb* e, quaneLor.PanelView t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeViewRoot(fb* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelView GetView(fb* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelView)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasOptional(msclr.ep* e)
    {
        return GetOptional((fc*)e) != null;
    }

    internal unsafe static fc* InitOptionalRoot(fc* e, quaneLor.PanelOptional t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeOptionalRoot(fc* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelOptional GetOptional(fc* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelOptional)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasClicks(msclr.eq* e)
    {
        return GetClicks((fe*)e) != null;
    }

    internal unsafe static fe* InitClicksRoot(fe* e, quaneLor.PanelClicks t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeClicksRoot(fe* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelClicks GetClicks(fe* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelClicks)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasEmail(msclr.er* e)
    {
        return GetEmail((ff*)e) != null;
    }

    internal unsafe static ff* InitEmailRoot(ff* e, quaneLor.PanelEmail t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeEmailRoot(ff* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelEmail GetEmail(ff* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelEmail)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasPassword(msclr.es* e)
    {
        return GetPassword((fg*)e) != null;
    }

    internal unsafe static fg* InitPasswordRoot(fg* e, quaneLor.PanelPassword t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreePasswordRoot(fg* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelPassword GetPassword(fg* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelPassword)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasInvite(msclr.et* e)
    {
        return GetInvite((fh*)e) != null;
    }

    internal unsafe static fh* InitInviteRoot(fh* e, quaneLor.PanelInvite t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeInviteRoot(fh* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelInvite GetInvite(fh* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelInvite)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasAbout(msclr.eu* e)
    {
        return GetAbout((fi*)e) != null;
    }

    internal unsafe static fi* InitAboutRoot(fi* e, quaneLor.PanelAbout t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeAboutRoot(fi* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelAbout GetAbout(fi* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelAbout)handle.Target;
    }

    [DebuggerStepThrough]
    internal unsafe static fj* InitDelegateRoot(fj* e)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(null);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeDelegateRoot(fj* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    [DebuggerStepThrough]
    internal unsafe static fj* SetDelegate(fj* e, CControlPanel.delegate_proxy_type t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    internal unsafe static CControlPanel.delegate_proxy_type GetDelegate(fj* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (CControlPanel.delegate_proxy_type)handle.Target;
    }

    internal unsafe static CControlPanel.delegate_proxy_type GetDelegateTarget(fj* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (CControlPanel.delegate_proxy_type)handle.Target;
    }

    internal unsafe static void ResetCtrlPanel(msclr.ej* e, quaneLor.CtrlPanel _new_ptr)
    {
        if (asj((ew*)e) != _new_ptr)
        {
            if (asg(e))
            {
                IDisposable previous = asj((ew*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetCtrlPanel((ew*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetBlockSites(msclr.ek* e, quaneLor.PanelBlockSites _new_ptr)
    {
        if (GetBlockSites((ex*)e) != _new_ptr)
        {
            if (ask(e))
            {
                IDisposable previous = GetBlockSites((ex*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetBlockSites((ex*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetAllowSites(msclr.el* e, quaneLor.PanelAllowSites _new_ptr)
    {
        if (GetAllowSites((ey*)e) != _new_ptr)
        {
            if (HasAllowSites(e))
            {
                IDisposable previous = GetAllowSites((ey*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetAllowSites((ey*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetCleanup(msclr.em* e, quaneLor.PanelCleanup _new_ptr)
    {
        if (GetCleanup((ez*)e) != _new_ptr)
        {
            if (HasCleanup(e))
            {
                IDisposable previous = GetCleanup((ez*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetCleanup((ez*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetCreate(msclr.en* e, quaneLor.PanelCreate _new_ptr)
    {
        if (GetCreate((fa*)e) != _new_ptr)
        {
            if (HasCreate(e))
            {
                IDisposable previous = GetCreate((fa*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetCreate((fa*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetView(msclr.eo* e, quaneLor.PanelView _new_ptr)
    {
        if (GetView((fb*)e) != _new_ptr)
        {
            if (HasView(e))
            {
                IDisposable previous = GetView((fb*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetView((fb*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetOptional(msclr.ep* e, quaneLor.PanelOptional _new_ptr)
    {
        if (GetOptional((fc*)e) != _new_ptr)
        {
            if (HasOptional(e))
            {
                IDisposable previous = GetOptional((fc*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetOptional((fc*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetClicks(msclr.eq* e, quaneLor.PanelClicks _new_ptr)
    {
        if (GetClicks((fe*)e) != _new_ptr)
        {
            if (HasClicks(e))
            {
                IDisposable previous = GetClicks((fe*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetClicks((fe*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetEmail(msclr.er* e, quaneLor.PanelEmail _new_ptr)
    {
        if (GetEmail((ff*)e) != _new_ptr)
        {
            if (HasEmail(e))
            {
                IDisposable previous = GetEmail((ff*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetEmail((ff*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetPassword(msclr.es* e, quaneLor.PanelPassword _new_ptr)
    {
        if (GetPassword((fg*)e) != _new_ptr)
        {
            if (HasPassword(e))
            {
                IDisposable previous = GetPassword((fg*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetPassword((fg*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetInvite(msclr.et* e, quaneLor.PanelInvite _new_ptr)
    {
        if (GetInvite((fh*)e) != _new_ptr)
        {
            if (HasInvite(e))
            {
                IDisposable previous = GetInvite((fh*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetInvite((fh*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetAbout(msclr.eu* e, quaneLor.PanelAbout _new_ptr)
    {
        if (GetAbout((fi*)e) != _new_ptr)
        {
            if (HasAbout(e))
            {
                IDisposable previous = GetAbout((fi*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetAbout((fi*)e, _new_ptr);
        }
    }

    [DebuggerStepThrough]
    internal unsafe static ew* SetCtrlPanel(ew* e, quaneLor.CtrlPanel t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static ex* SetBlockSites(ex* e, quaneLor.PanelBlockSites t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static ey* SetAllowSites(ey* e, quaneLor.PanelAllowSites t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static ez* SetCleanup(ez* e, quaneLor.PanelCleanup t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static fa* SetCreate(fa* e, quaneLor.PanelCreate t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static fb* SetView(fb* e, quaneLor.PanelView t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static fc* SetOptional(fc* e, quaneLor.PanelOptional t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static fe* SetClicks(fe* e, quaneLor.PanelClicks t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static ff* SetEmail(ff* e, quaneLor.PanelEmail t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static fg* SetPassword(fg* e, quaneLor.PanelPassword t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static fh* SetInvite(fh* e, quaneLor.PanelInvite t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static fi* SetAbout(fi* e, quaneLor.PanelAbout t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    internal unsafe static int AddString(CStringArray* e, ATL.bc* newElement)
    {
        int size = *(int*)((byte*)e + 8);
        blo(e, size, newElement);
        return size;
    }

    internal unsafe static void DestroyFile01(CFile01* e)
    {
        avh((CEncryptedFile*)e);
    }

    internal unsafe static int AddMultiString(meStringArray* e, sbyte* buf)
    {
        sbyte* current;
        int offset = 0;
        current = buf;
        do
        {
            AddString((CStringArray*)e, current);
            offset = (int)strlen(current) + offset + 1;
            current = buf + offset;
        } while (*current != 0);
        return *(int*)((byte*)e + 8);
    }

    internal unsafe static int AddString(CStringArray* e, sbyte* newElement)
    {
        int size = *(int*)((byte*)e + 8);
        blo(e, size, newElement);
        return size;
    }

    internal unsafe static int ShowBalloon(CNotifyIcon* e, sbyte* szInfo, sbyte* szInfoTitle, uint Timeout, HICON__* hBalloonIcon, int Sound)
    {
        return avu(e, szInfo, szInfoTitle, Timeout, hBalloonIcon, Sound, (uint)(*(int*)((byte*)e + 8)));
    }

    internal unsafe static uint GetPointerArraySize(CPointerArray* e)
    {
        _RTL_CRITICAL_SECTION* cs = (_RTL_CRITICAL_SECTION*)((byte*)e + 4);
        EnterCriticalSection(cs);
        int size = *(int*)((byte*)e + 32);
        LeaveCriticalSection(cs);
        return (uint)size;
    }

    internal unsafe static CPointerArray* ConstructPointerArray(CPointerArray* e, uint InitialSize, uint GrowBy)
    {
        *(int*)((byte*)e + 36) = (int)GrowBy;
        uint bytes = (InitialSize > 1073741823u) ? uint.MaxValue : InitialSize << 2;
        *(int*)e = bgv(bytes);
        *(int*)((byte*)e + 32) = 0;
        *(int*)((byte*)e + 28) = (int)InitialSize;
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)e + 4));
        return e;
    }

    internal unsafe static void DestroyPointerArray(CPointerArray* e)
    {
        bha(*(int*)e);
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)e + 4));
    }

    /// <summary>
    /// Lays out a CControlPanel: the owner, the CtrlPanel and the eleven empty panel roots, the
    /// site lists (the second of each shown when Both is 1), the IE and Mozilla object arrays and
    /// the delegate map; then subscribes each CtrlPanel event through the proxy.
    /// </summary>
    internal unsafe static CControlPanel* ConstructControlPanel(CControlPanel* e, CQibbleBasicApp* owner, std.bd* allow, std.bd* allow2, std.bd* block, std.bd* block2, int both)
    {
        *(int*)e = (int)owner;
        ara((msclr.ej*)((byte*)e + 4), null);
        ResetCtrlPanel((msclr.ej*)((byte*)e + 4), new quaneLor.CtrlPanel());
        ard((msclr.ek*)((byte*)e + 8), null);
        arf((msclr.el*)((byte*)e + 12), null);
        ari((msclr.em*)((byte*)e + 16), null);
        ark((msclr.en*)((byte*)e + 20), null);
        arn((msclr.eo*)((byte*)e + 24), null);
        arq((msclr.ep*)((byte*)e + 28), null);
        ars((msclr.eq*)((byte*)e + 32), null);
        aru((msclr.er*)((byte*)e + 36), null);
        arw((msclr.es*)((byte*)e + 40), null);
        ary((msclr.et*)((byte*)e + 44), null);
        asa((msclr.eu*)((byte*)e + 48), null);
        *(int*)((byte*)e + 52) = (int)allow;
        *(int*)((byte*)e + 56) = (int)allow2;
        *(int*)((byte*)e + 60) = (int)block;
        *(int*)((byte*)e + 64) = (int)block2;
        *(int*)((byte*)e + 68) = both;
        *(int*)((byte*)e + 72) = (int)ConstructPointerArray((CPointerArray*)@new(40), 64, 64);
        *(int*)((byte*)e + 76) = (int)ConstructPointerArray((CPointerArray*)@new(40), 64, 64);
        *(int*)((byte*)e + 80) = 0;
        InitDelegateRoot((fj*)((byte*)e + 84));
        quaneLor.CtrlPanel panel = asj((ew*)((byte*)e + 4));
        CControlPanel.delegate_proxy_type proxy = ase((ev*)((byte*)e + 80), e);
        panel.OnBlockSites += proxy.OnBlockSites;
        panel.OnAllowSites += proxy.OnAllowSites;
        panel.OnCleanup += proxy.OnCleanup;
        panel.OnCreate += proxy.OnCreate;
        panel.OnView += proxy.OnView;
        panel.OnOptional += proxy.OnOptional;
        panel.OnClick += proxy.OnClick;
        panel.OnEmail += proxy.OnEmail;
        panel.OnPassword += proxy.OnPassword;
        panel.OnInvite += proxy.OnInvite;
        panel.OnAbout += proxy.OnAbout;
        panel.BrirotorLinkClick += proxy.BrirotorLinkClick;
        return e;
    }

    internal unsafe static int FindMapKey(Cabinet.CMap* e, int Key)
    {
        int count = *(int*)e;
        int* entry = (int*)((byte*)e + 4);
        for (int i = 0; i < count; i++)
        {
            if (*entry == Key)
            {
                return i;
            }

            entry += 2;
        }

        return -1;
    }

    internal unsafe static void RemoveMapKey(Cabinet.CMap* e, int Key)
    {
        int index = FindMapKey(e, Key);
        if (index < 0)
        {
            return;
        }

        *(int*)e = *(int*)e - 1;
        int count = *(int*)e;
        byte* entry = (byte*)e + index * 8;
        memmove(entry + 4, entry + 12, (uint)((count - index) << 3));
    }

    internal unsafe static AFX_MSGMAP* GetAppMessageMap(CQibbleBasicApp* e)
    {
        return awk();
    }

    internal unsafe static void* DeleteFile01(CFile01* e, uint everything)
    {
        DestroyFile01(e);
        if ((everything & 1u) != 0u)
        {
            delete(e);
        }

        return e;
    }

    internal unsafe static int SaveGuid(CQibbleBasicApp* e, ATL.bc* GUID)
    {
        string encrypted = null;
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        byte[] key = Encoding.ASCII.GetBytes("KEY_HERE");
        des.Key = key;
        des.IV = key;
        try
        {
            encrypted = EncryptString(e, des, new string(bgw((ATL.be*)blr(GUID))));
        }
        catch (CryptographicException)
        {
            return 0;
        }

        try
        {
            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\briroTor\\briroTor Tracking Plus\\01.dat");
            StreamWriter writer = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                "\\briroTor\\briroTor Tracking Plus\\01.dat");
            writer.WriteLine(encrypted);
            writer.Flush();
            writer.Close();
            return 1;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    internal unsafe static string EncryptString(CQibbleBasicApp* e, DESCryptoServiceProvider DES, string PlainString)
    {
        MemoryStream memory = new MemoryStream();
        CryptoStream crypto = new CryptoStream(memory, DES.CreateEncryptor(), CryptoStreamMode.Write);
        StreamWriter writer = new StreamWriter(crypto);
        writer.WriteLine(PlainString);
        writer.Close();
        crypto.Close();
        byte[] bytes = memory.ToArray();
        memory.Close();
        return Convert.ToBase64String(bytes);
    }

    internal unsafe static void* DeleteControlPanel(CControlPanel* e, uint everything)
    {
        aov(e);
        if ((everything & 1u) != 0u)
        {
            delete(e);
        }

        return e;
    }

    internal unsafe static void OnText(CQibbleBasicApp* e, ATL.bc* Text)
    {
    }

    internal unsafe static Cabinet.CExtract* ConstructExtract(Cabinet.CExtract* e)
    {
        *(int*)e = 0;
        *(int*)((byte*)e + 292) = 0;
        *(int*)((byte*)e + 16) = 0;
        *(int*)((byte*)e + 12) = 0;
        return e;
    }

    internal unsafe static void DestroyExtract(Cabinet.CExtract* e)
    {
        ReleaseExtract((Cabinet.gj*)e);
    }

    internal unsafe static void ReleaseExtract(Cabinet.gj* e)
    {
        ayn(e);
        uint library = (uint)(*(int*)((byte*)e + 292));
        if (library != 0u)
        {
            FreeLibrary(library);
        }
    }

    internal unsafe static int OpenTracked(sbyte* filename, int oflag, int pmode)
    {
        int fd = OpenNormal(filename, oflag, pmode);
        if (stricmp(filename, (sbyte*)((byte*)ayo() + 5808)) == 0)
        {
            aza(ayo(), fd, 0);
        }

        return fd;
    }

    internal unsafe static int ReadTracked(int fd, void* memory, uint count)
    {
        int bytesRead = _read(fd, memory, count);
        int position = azb(ayo(), fd);
        if (position >= 0 && bytesRead >= 0)
        {
            if (*(int*)((byte*)ayo() + 5804) != 0)
            {
                ayz(memory, (uint)bytesRead, (sbyte*)((byte*)ayo() + 804), *(int*)((byte*)ayo() + 5804), position);
            }

            aza(ayo(), fd, position + bytesRead);
        }

        return bytesRead;
    }

    internal unsafe static int WriteTracked(int fd, void* memory, uint count)
    {
        return _write(fd, memory, count);
    }

    internal unsafe static int CloseTracked(int fd)
    {
        int result = _close(fd);
        RemoveMapKey(ayo(), fd);
        return result;
    }

    internal unsafe static int SeekTracked(int fd, int offset, int seektype)
    {
        int position = _lseek(fd, offset, seektype);
        if (FindMapKey(ayo(), fd) > -1)
        {
            aza(ayo(), fd, position);
        }

        return position;
    }

    internal unsafe static void* Allocate(uint size)
    {
        return @new(size);
    }

    internal unsafe static void Release(void* memblock)
    {
        delete(memblock);
    }

    internal unsafe static int OpenNormal(sbyte* filename, int oflag, int pmode)
    {
        if ((oflag & 256) != 0)
        {
            SetFileAttributesA(filename, 128u);
        }

        return _open(filename, oflag, pmode);
    }
}
