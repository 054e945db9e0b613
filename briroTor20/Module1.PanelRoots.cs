/*
 * Lets native structures hold managed panel objects. Each slot stores a GCHandle's value as a
 * 32-bit int, and the Init, Get, Set, Has, Free and Reset helpers allocate, read, retarget and
 * release that handle. ConstructControlPanel builds a CControlPanel from these slots and routes
 * every CtrlPanel event to a delegate proxy. The remaining helpers serve native code: a
 * lock-guarded pointer array, string-array appends, a flat int key/value map, file I/O wrappers
 * that track a read position in that map, cabinet extractor setup and teardown, and saving an
 * encrypted GUID to disk. A slot must be initialised before any other call on it, and after Free
 * it holds zero until it is initialised again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

internal partial class Module1
{
    /// <summary>
    /// Releases the handle in the slot and writes zero back. Any later Get, Set or Free on this
    /// slot needs a fresh Init first, because a zero value converts to no allocated handle.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeBlockSitesRoot(gcroot_PanelBlockSites* e)
    {
        // The handle value sits in the slot's first four bytes as an int, so it is widened to an
        // IntPtr before the explicit GCHandle conversion.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    /// <summary>
    /// Returns whatever the slot's handle currently targets. That is null when the slot was set up
    /// or reset with null, which is what the Has helpers test.
    /// </summary>
    internal unsafe static quaneLor.PanelBlockSites GetBlockSites(gcroot_PanelBlockSites* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelBlockSites)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasAllowSites(msclr.auto_gcroot_PanelAllowSites* e)
    {
        // The auto_gcroot pointer is read as the plain gcroot it wraps, so both views share the
        // same first four bytes. The result is true only when the handle has a non-null target.
        return GetAllowSites((gcroot_PanelAllowSites*)e) != null;
    }

    /// <summary>
    /// Allocates a new normal handle for t, which may be null, and stores its value in the slot.
    /// Any handle already in the slot is overwritten without being freed, so use this only on an
    /// uninitialised slot.
    /// </summary>
    internal unsafe static gcroot_PanelAllowSites* InitAllowSitesRoot(gcroot_PanelAllowSites* e, quaneLor.PanelAllowSites t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        // Returning e lets the caller chain the initialised slot into another call.
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeAllowSitesRoot(gcroot_PanelAllowSites* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelAllowSites GetAllowSites(gcroot_PanelAllowSites* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelAllowSites)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasCleanup(msclr.auto_gcroot_PanelCleanup* e)
    {
        // Follows the same null-target test as HasAllowSites, applied to the cleanup slot.
        return GetCleanup((gcroot_PanelCleanup*)e) != null;
    }

    /// <summary>
    /// Like the other Init helpers, this allocates a handle and must not be applied to a slot that
    /// already holds one.
    /// </summary>
    internal unsafe static gcroot_PanelCleanup* InitCleanupRoot(gcroot_PanelCleanup* e, quaneLor.PanelCleanup t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeCleanupRoot(gcroot_PanelCleanup* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        // After Free the slot is zero, so GetCleanup on it would fail until InitCleanupRoot runs
        // again.
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelCleanup GetCleanup(gcroot_PanelCleanup* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelCleanup)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasCreate(msclr.auto_gcroot_PanelCreate* e)
    {
        // Returns true only while the create slot targets a live PanelCreate.
        return GetCreate((gcroot_PanelCreate*)e) != null;
    }

    internal unsafe static gcroot_PanelCreate* InitCreateRoot(gcroot_PanelCreate* e, quaneLor.PanelCreate t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeCreateRoot(gcroot_PanelCreate* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelCreate GetCreate(gcroot_PanelCreate* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelCreate)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasView(msclr.auto_gcroot_PanelView* e)
    {
        // Returns true only while the view slot's handle targets an object.
        return GetView((gcroot_PanelView*)e) != null;
    }

    internal unsafe static gcroot_PanelView* InitViewRoot(gcroot_PanelView* e, quaneLor.PanelView t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeViewRoot(gcroot_PanelView* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelView GetView(gcroot_PanelView* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelView)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasOptional(msclr.auto_gcroot_PanelOptional* e)
    {
        // Returns true only while the optional slot's handle targets an object.
        return GetOptional((gcroot_PanelOptional*)e) != null;
    }

    internal unsafe static gcroot_PanelOptional* InitOptionalRoot(gcroot_PanelOptional* e, quaneLor.PanelOptional t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeOptionalRoot(gcroot_PanelOptional* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelOptional GetOptional(gcroot_PanelOptional* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelOptional)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasClicks(msclr.auto_gcroot_PanelClicks* e)
    {
        // Returns true only while the clicks slot's handle targets an object.
        return GetClicks((gcroot_PanelClicks*)e) != null;
    }

    internal unsafe static gcroot_PanelClicks* InitClicksRoot(gcroot_PanelClicks* e, quaneLor.PanelClicks t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeClicksRoot(gcroot_PanelClicks* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelClicks GetClicks(gcroot_PanelClicks* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelClicks)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasEmail(msclr.auto_gcroot_PanelEmail* e)
    {
        // Returns true only while the email slot's handle targets an object.
        return GetEmail((gcroot_PanelEmail*)e) != null;
    }

    internal unsafe static gcroot_PanelEmail* InitEmailRoot(gcroot_PanelEmail* e, quaneLor.PanelEmail t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeEmailRoot(gcroot_PanelEmail* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelEmail GetEmail(gcroot_PanelEmail* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelEmail)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasPassword(msclr.auto_gcroot_PanelPassword* e)
    {
        // Returns true only while the password slot's handle targets an object.
        return GetPassword((gcroot_PanelPassword*)e) != null;
    }

    internal unsafe static gcroot_PanelPassword* InitPasswordRoot(gcroot_PanelPassword* e, quaneLor.PanelPassword t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreePasswordRoot(gcroot_PanelPassword* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelPassword GetPassword(gcroot_PanelPassword* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelPassword)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasInvite(msclr.auto_gcroot_PanelInvite* e)
    {
        // Returns true only while the invite slot's handle targets an object.
        return GetInvite((gcroot_PanelInvite*)e) != null;
    }

    internal unsafe static gcroot_PanelInvite* InitInviteRoot(gcroot_PanelInvite* e, quaneLor.PanelInvite t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeInviteRoot(gcroot_PanelInvite* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelInvite GetInvite(gcroot_PanelInvite* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelInvite)handle.Target;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasAbout(msclr.auto_gcroot_PanelAbout* e)
    {
        // Returns true only while the about slot's handle targets an object.
        return GetAbout((gcroot_PanelAbout*)e) != null;
    }

    internal unsafe static gcroot_PanelAbout* InitAboutRoot(gcroot_PanelAbout* e, quaneLor.PanelAbout t)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(t);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeAboutRoot(gcroot_PanelAbout* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    internal unsafe static quaneLor.PanelAbout GetAbout(gcroot_PanelAbout* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (quaneLor.PanelAbout)handle.Target;
    }

    /// <summary>
    /// Allocates a handle whose target is null. The slot is valid straight away, and SetDelegate
    /// can later retarget it without allocating again.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static gcroot_CControlPanel_delegate_proxy_type* InitDelegateRoot(gcroot_CControlPanel_delegate_proxy_type* e)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(null);
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeDelegateRoot(gcroot_CControlPanel_delegate_proxy_type* e)
    {
        // Frees the delegate slot's handle. InitDelegateRoot must run again before SetDelegate or
        // GetDelegate can use the slot.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Free();
        *(int*)e = 0;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_CControlPanel_delegate_proxy_type* SetDelegate(gcroot_CControlPanel_delegate_proxy_type* e, CControlPanel.delegate_proxy_type t)
    {
        // Only the handle's target changes. The int stored in the slot stays the same, so the slot
        // keeps identifying the same handle.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    internal unsafe static CControlPanel.delegate_proxy_type GetDelegate(gcroot_CControlPanel_delegate_proxy_type* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (CControlPanel.delegate_proxy_type)handle.Target;
    }

    /// <summary>
    /// Reads the same handle target as GetDelegate and returns the same object.
    /// </summary>
    internal unsafe static CControlPanel.delegate_proxy_type GetDelegateTarget(gcroot_CControlPanel_delegate_proxy_type* e)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        return (CControlPanel.delegate_proxy_type)handle.Target;
    }

    /// <summary>
    /// Swaps the panel held in the slot and disposes the previous one. Example: if the slot holds
    /// A, Reset(A) does nothing. Reset(B) disposes A and retargets the handle to B. Reset(null)
    /// disposes A and leaves the slot empty.
    /// </summary>
    internal unsafe static void ResetCtrlPanel(msclr.auto_gcroot_CtrlPanel* e, quaneLor.CtrlPanel _new_ptr)
    {
        // This check is a reference comparison. Passing the current object again therefore never
        // disposes it.
        if (GetCtrlPanel((gcroot_CtrlPanel*)e) != _new_ptr)
        {
            if (HasCtrlPanel(e))
            {
                // The Has check above guarantees a non-null target here. The disposed object stays
                // referenced by the handle until SetCtrlPanel retargets it just below.
                IDisposable previous = GetCtrlPanel((gcroot_CtrlPanel*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            // Retargets the existing handle instead of allocating a new one, so the slot must
            // already hold an allocated handle.
            SetCtrlPanel((gcroot_CtrlPanel*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetBlockSites(msclr.auto_gcroot_PanelBlockSites* e, quaneLor.PanelBlockSites _new_ptr)
    {
        // Applies the same replace-then-dispose rule as ResetCtrlPanel to the block-sites slot.
        if (GetBlockSites((gcroot_PanelBlockSites*)e) != _new_ptr)
        {
            if (HasBlockSites(e))
            {
                IDisposable previous = GetBlockSites((gcroot_PanelBlockSites*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetBlockSites((gcroot_PanelBlockSites*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetAllowSites(msclr.auto_gcroot_PanelAllowSites* e, quaneLor.PanelAllowSites _new_ptr)
    {
        // Applies the same replace-then-dispose rule to the allow-sites slot. A repeated reference
        // is left alone.
        if (GetAllowSites((gcroot_PanelAllowSites*)e) != _new_ptr)
        {
            if (HasAllowSites(e))
            {
                IDisposable previous = GetAllowSites((gcroot_PanelAllowSites*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetAllowSites((gcroot_PanelAllowSites*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetCleanup(msclr.auto_gcroot_PanelCleanup* e, quaneLor.PanelCleanup _new_ptr)
    {
        // Applies the same rule to the cleanup slot: the old object is disposed only when a
        // different object arrives.
        if (GetCleanup((gcroot_PanelCleanup*)e) != _new_ptr)
        {
            if (HasCleanup(e))
            {
                IDisposable previous = GetCleanup((gcroot_PanelCleanup*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetCleanup((gcroot_PanelCleanup*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetCreate(msclr.auto_gcroot_PanelCreate* e, quaneLor.PanelCreate _new_ptr)
    {
        // Applies the same rule to the create slot.
        if (GetCreate((gcroot_PanelCreate*)e) != _new_ptr)
        {
            if (HasCreate(e))
            {
                IDisposable previous = GetCreate((gcroot_PanelCreate*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetCreate((gcroot_PanelCreate*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetView(msclr.auto_gcroot_PanelView* e, quaneLor.PanelView _new_ptr)
    {
        // Applies the same rule to the view slot.
        if (GetView((gcroot_PanelView*)e) != _new_ptr)
        {
            if (HasView(e))
            {
                IDisposable previous = GetView((gcroot_PanelView*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetView((gcroot_PanelView*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetOptional(msclr.auto_gcroot_PanelOptional* e, quaneLor.PanelOptional _new_ptr)
    {
        // Applies the same rule to the optional slot.
        if (GetOptional((gcroot_PanelOptional*)e) != _new_ptr)
        {
            if (HasOptional(e))
            {
                IDisposable previous = GetOptional((gcroot_PanelOptional*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetOptional((gcroot_PanelOptional*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetClicks(msclr.auto_gcroot_PanelClicks* e, quaneLor.PanelClicks _new_ptr)
    {
        // Applies the same rule to the clicks slot.
        if (GetClicks((gcroot_PanelClicks*)e) != _new_ptr)
        {
            if (HasClicks(e))
            {
                IDisposable previous = GetClicks((gcroot_PanelClicks*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetClicks((gcroot_PanelClicks*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetEmail(msclr.auto_gcroot_PanelEmail* e, quaneLor.PanelEmail _new_ptr)
    {
        // Applies the same rule to the email slot.
        if (GetEmail((gcroot_PanelEmail*)e) != _new_ptr)
        {
            if (HasEmail(e))
            {
                IDisposable previous = GetEmail((gcroot_PanelEmail*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetEmail((gcroot_PanelEmail*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetPassword(msclr.auto_gcroot_PanelPassword* e, quaneLor.PanelPassword _new_ptr)
    {
        // Applies the same rule to the password slot.
        if (GetPassword((gcroot_PanelPassword*)e) != _new_ptr)
        {
            if (HasPassword(e))
            {
                IDisposable previous = GetPassword((gcroot_PanelPassword*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetPassword((gcroot_PanelPassword*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetInvite(msclr.auto_gcroot_PanelInvite* e, quaneLor.PanelInvite _new_ptr)
    {
        // Applies the same rule to the invite slot.
        if (GetInvite((gcroot_PanelInvite*)e) != _new_ptr)
        {
            if (HasInvite(e))
            {
                IDisposable previous = GetInvite((gcroot_PanelInvite*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetInvite((gcroot_PanelInvite*)e, _new_ptr);
        }
    }

    internal unsafe static void ResetAbout(msclr.auto_gcroot_PanelAbout* e, quaneLor.PanelAbout _new_ptr)
    {
        // Applies the same rule to the about slot.
        if (GetAbout((gcroot_PanelAbout*)e) != _new_ptr)
        {
            if (HasAbout(e))
            {
                IDisposable previous = GetAbout((gcroot_PanelAbout*)e);
                if (previous != null)
                {
                    previous.Dispose();
                }
            }

            SetAbout((gcroot_PanelAbout*)e, _new_ptr);
        }
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_CtrlPanel* SetCtrlPanel(gcroot_CtrlPanel* e, quaneLor.CtrlPanel t)
    {
        // Nothing is disposed here. Callers that replace a live object go through ResetCtrlPanel,
        // which disposes the old object before calling this.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_PanelBlockSites* SetBlockSites(gcroot_PanelBlockSites* e, quaneLor.PanelBlockSites t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_PanelAllowSites* SetAllowSites(gcroot_PanelAllowSites* e, quaneLor.PanelAllowSites t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_PanelCleanup* SetCleanup(gcroot_PanelCleanup* e, quaneLor.PanelCleanup t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_PanelCreate* SetCreate(gcroot_PanelCreate* e, quaneLor.PanelCreate t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_PanelView* SetView(gcroot_PanelView* e, quaneLor.PanelView t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_PanelOptional* SetOptional(gcroot_PanelOptional* e, quaneLor.PanelOptional t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_PanelClicks* SetClicks(gcroot_PanelClicks* e, quaneLor.PanelClicks t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_PanelEmail* SetEmail(gcroot_PanelEmail* e, quaneLor.PanelEmail t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_PanelPassword* SetPassword(gcroot_PanelPassword* e, quaneLor.PanelPassword t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_PanelInvite* SetInvite(gcroot_PanelInvite* e, quaneLor.PanelInvite t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    [DebuggerStepThrough]
    internal unsafe static gcroot_PanelAbout* SetAbout(gcroot_PanelAbout* e, quaneLor.PanelAbout t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)e);
        handle.Target = t;
        return e;
    }

    internal unsafe static int AddString(CStringArray* e, ATL.CString* newElement)
    {
        // The int at offset 8 is the array's current element count. Storing at that index through
        // SetAtGrow appends the element. Example: with 3 elements, the new one goes to index 3 and
        // the method returns 3.
        int size = *(int*)((byte*)e + 8);
        CStringArraySetAtGrow(e, size, newElement);
        return size;
    }

    internal unsafe static void DestroyFile01(CFile01* e)
    {
        DestroyEncryptedFile((CEncryptedFile*)e);
    }

    /// <summary>
    /// buf holds consecutive null-terminated strings, ended by an extra zero byte.
    /// </summary>
    internal unsafe static int AddMultiString(meStringArray* e, sbyte* buf)
    {
        sbyte* current;
        int offset = 0;
        current = buf;
        do
        {
            AddString((CStringArray*)e, current);
            // Advances past the string and its terminator. Example: for "ab\0c\0\0", "ab" moves
            // the offset to 3 and "c" moves it to 5. The byte at 5 is zero, so the loop stops
            // after two adds.
            offset = (int)strlen(current) + offset + 1;
            current = buf + offset;
        } while (*current != 0);
        // Returns the array's total size after the appends, not the number of strings added.
        return *(int*)((byte*)e + 8);
    }

    /// <summary>
    /// Overload that appends a C string instead of a CString, using the same count-as-index append.
    /// </summary>
    internal unsafe static int AddString(CStringArray* e, sbyte* newElement)
    {
        int size = *(int*)((byte*)e + 8);
        CStringArraySetAtGrow(e, size, newElement);
        return size;
    }

    internal unsafe static int ShowBalloon(CNotifyIcon* e, sbyte* szInfo, sbyte* szInfoTitle, uint Timeout, HICON__* hBalloonIcon, int Sound)
    {
        // Supplies the flags from the int at offset 8 of the notify icon, so callers of this
        // overload cannot choose them.
        return ShowBalloonWithFlags(e, szInfo, szInfoTitle, Timeout, hBalloonIcon, Sound, (uint)(*(int*)((byte*)e + 8)));
    }

    internal unsafe static uint GetPointerArraySize(CPointerArray* e)
    {
        // The array's critical section sits at offset 4, and its element count at offset 32.
        _RTL_CRITICAL_SECTION* cs = (_RTL_CRITICAL_SECTION*)((byte*)e + 4);
        EnterCriticalSection(cs);
        // The count is read while the lock is held, so the read cannot interleave with other code
        // that holds the same lock.
        int size = *(int*)((byte*)e + 32);
        LeaveCriticalSection(cs);
        return (uint)size;
    }

    /// <summary>
    /// Layout used throughout: the data pointer is at 0, the critical section at 4, the capacity at
    /// 28, the count at 32 and the grow step at 36. The 40-byte allocation in ConstructControlPanel
    /// covers all of them.
    /// </summary>
    internal unsafe static CPointerArray* ConstructPointerArray(CPointerArray* e, uint InitialSize, uint GrowBy)
    {
        *(int*)((byte*)e + 36) = (int)GrowBy;
        // Each entry takes 4 bytes. Example: 64 entries need 256 bytes. Above 1073741823 the shift
        // would overflow 32 bits, so the request becomes uint.MaxValue instead of a wrapped small
        // size.
        uint bytes = (InitialSize > 1073741823u) ? uint.MaxValue : InitialSize << 2;
        *(int*)e = malloc(bytes);
        *(int*)((byte*)e + 32) = 0;
        *(int*)((byte*)e + 28) = (int)InitialSize;
        // The lock must be initialised before GetPointerArraySize is called on this array.
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)e + 4));
        return e;
    }

    internal unsafe static void DestroyPointerArray(CPointerArray* e)
    {
        // Frees only the element buffer and the lock. The 40-byte block holding the array is not
        // released here.
        free(*(int*)e);
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)e + 4));
    }

    /// <summary>
    /// Lays out a CControlPanel: the owner, the CtrlPanel and the eleven empty panel roots, the
    /// site lists (the second of each shown when Both is 1), the IE and Mozilla object arrays and
    /// the delegate map; then subscribes each CtrlPanel event through the proxy.
    /// </summary>
    internal unsafe static CControlPanel* ConstructControlPanel(CControlPanel* e, CQibbleBasicApp* owner, std.vector_UrlBlockStruct* allow, std.vector_UrlBlockStruct* allow2, std.vector_UrlBlockStruct* block, std.vector_UrlBlockStruct* block2, int both)
    {
        *(int*)e = (int)owner;
        // The CtrlPanel slot starts with a null target. Reset then sees that the new object
        // differs, has nothing to dispose, and retargets the handle to it.
        InitAutoCtrlPanel((msclr.auto_gcroot_CtrlPanel*)((byte*)e + 4), null);
        ResetCtrlPanel((msclr.auto_gcroot_CtrlPanel*)((byte*)e + 4), new quaneLor.CtrlPanel());
        // The eleven other panel slots stay empty here. Their Reset helpers can fill them later
        // without disposing anything, since nothing is held yet.
        InitAutoBlockSites((msclr.auto_gcroot_PanelBlockSites*)((byte*)e + 8), null);
        InitAutoAllowSites((msclr.auto_gcroot_PanelAllowSites*)((byte*)e + 12), null);
        InitAutoCleanup((msclr.auto_gcroot_PanelCleanup*)((byte*)e + 16), null);
        InitAutoCreate((msclr.auto_gcroot_PanelCreate*)((byte*)e + 20), null);
        InitAutoView((msclr.auto_gcroot_PanelView*)((byte*)e + 24), null);
        InitAutoOptional((msclr.auto_gcroot_PanelOptional*)((byte*)e + 28), null);
        InitAutoClicks((msclr.auto_gcroot_PanelClicks*)((byte*)e + 32), null);
        InitAutoEmail((msclr.auto_gcroot_PanelEmail*)((byte*)e + 36), null);
        InitAutoPassword((msclr.auto_gcroot_PanelPassword*)((byte*)e + 40), null);
        InitAutoInvite((msclr.auto_gcroot_PanelInvite*)((byte*)e + 44), null);
        InitAutoAbout((msclr.auto_gcroot_PanelAbout*)((byte*)e + 48), null);
        *(int*)((byte*)e + 52) = (int)allow;
        *(int*)((byte*)e + 56) = (int)allow2;
        *(int*)((byte*)e + 60) = (int)block;
        *(int*)((byte*)e + 64) = (int)block2;
        *(int*)((byte*)e + 68) = both;
        *(int*)((byte*)e + 72) = (int)ConstructPointerArray((CPointerArray*)@new(40), 64, 64);
        *(int*)((byte*)e + 76) = (int)ConstructPointerArray((CPointerArray*)@new(40), 64, 64);
        *(int*)((byte*)e + 80) = 0;
        // Offsets 52 to 68 now hold the four list pointers and the both flag. Offsets 72 and 76
        // hold two pointer arrays, each with 64 initial entries and a grow step of 64. The word at
        // 80 is zeroed before the delegate slot is set up.
        InitDelegateRoot((gcroot_CControlPanel_delegate_proxy_type*)((byte*)e + 84));
        quaneLor.CtrlPanel panel = GetCtrlPanel((gcroot_CtrlPanel*)((byte*)e + 4));
        // The proxy comes from the factory word at offset 80 and is bound to e. Every handler
        // subscribed below belongs to this one proxy.
        CControlPanel.delegate_proxy_type proxy = GetControlPanelProxy((delegate_proxy_factory_CControlPanel*)((byte*)e + 80), e);
        // Each subscription stores a delegate to a proxy method in the panel's event, so the panel
        // keeps the proxy reachable for as long as the panel lives.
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
        // Layout: the entry count is at offset 0, followed by (key, value) int pairs starting at
        // offset 4.
        int count = *(int*)e;
        int* entry = (int*)((byte*)e + 4);
        // A linear scan that returns the index of the first matching key, or -1 if none matches.
        // Example: with entries (5,100) and (9,0), key 9 gives index 1.
        for (int i = 0; i < count; i++)
        {
            if (*entry == Key)
            {
                return i;
            }

            // Steps two ints to skip the value and reach the next key.
            entry += 2;
        }

        return -1;
    }

    internal unsafe static void RemoveMapKey(Cabinet.CMap* e, int Key)
    {
        // An absent key leaves the map untouched.
        int index = FindMapKey(e, Key);
        if (index < 0)
        {
            return;
        }

        *(int*)e = *(int*)e - 1;
        int count = *(int*)e;
        // entry points 4 bytes before the removed pair, so entry+4 is the removed pair and
        // entry+12 is the pair after it.
        byte* entry = (byte*)e + index * 8;
        // Moves the pairs that follow the removed one down by one. Example: with 3 entries and
        // index 0 removed, the count becomes 2 and 16 bytes are moved. Removing the last entry
        // moves 0 bytes.
        memmove(entry + 4, entry + 12, (uint)((count - index) << 3));
    }

    internal unsafe static AFX_MSGMAP* GetAppMessageMap(CQibbleBasicApp* e)
    {
        // The result does not depend on e. It is the same message map for every app instance.
        return GetAppThisMessageMap();
    }

    /// <summary>
    /// Bit 0 of everything decides whether the memory is freed after the object is destroyed. The
    /// pointer is returned either way, even after it has been freed.
    /// </summary>
    internal unsafe static void* DeleteFile01(CFile01* e, uint everything)
    {
        DestroyFile01(e);
        if ((everything & 1u) != 0u)
        {
            delete(e);
        }

        return e;
    }

    internal unsafe static int SaveGuid(CQibbleBasicApp* e, ATL.CString* GUID)
    {
        // The GUID is trimmed, DES-encrypted with the ASCII bytes of one fixed string used as both
        // key and IV, and written in Base64. The method returns 1 on success and 0 on an
        // encryption failure or any file error.
        string encrypted = null;
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        byte[] key = Encoding.ASCII.GetBytes("KEY_HERE");
        des.Key = key;
        des.IV = key;
        try
        {
            encrypted = EncryptString(e, des, new string(CStringGetString((ATL.CSimpleString*)CStringTrim(GUID))));
        }
        catch (CryptographicException)
        {
            // A cryptographic failure returns 0 before the existing file is touched.
            return 0;
        }

        try
        {
            // File.Delete does not fail when the file is missing. It does throw when the folder is
            // missing, which the catch below turns into 0, so the briroTor Tracking Plus folder
            // must already exist.
            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\briroTor\\briroTor Tracking Plus\\01.dat");
            // Creates the file fresh. WriteLine adds a line break after the Base64 text.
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
        // Writes the string plus a line break through a CryptoStream into memory, then returns the
        // ciphertext as Base64. Example: a 36-character GUID plus CRLF is 38 UTF-8 bytes, padded
        // to 40 bytes across 8-byte DES blocks, which gives 56 Base64 characters.
        MemoryStream memory = new MemoryStream();
        CryptoStream crypto = new CryptoStream(memory, DES.CreateEncryptor(), CryptoStreamMode.Write);
        StreamWriter writer = new StreamWriter(crypto);
        writer.WriteLine(PlainString);
        // Closing the writer flushes the final padded block and also closes the crypto and memory
        // streams beneath it.
        writer.Close();
        crypto.Close();
        // ToArray still returns the buffer after the MemoryStream has been closed, so reading it
        // at this point works.
        byte[] bytes = memory.ToArray();
        memory.Close();
        return Convert.ToBase64String(bytes);
    }

    internal unsafe static void* DeleteControlPanel(CControlPanel* e, uint everything)
    {
        // Uses the same bit-0 rule as DeleteFile01: the object is always destroyed, and freed only
        // when the bit is set.
        DestroyControlPanel(e);
        if ((everything & 1u) != 0u)
        {
            delete(e);
        }

        return e;
    }

    /// <summary>
    /// Ignores the text. Calling it has no effect.
    /// </summary>
    internal unsafe static void OnText(CQibbleBasicApp* e, ATL.CString* Text)
    {
    }

    /// <summary>
    /// Zeroes the word at 292, which ReleaseExtract treats as a library handle. A freshly
    /// constructed extractor therefore frees no library.
    /// </summary>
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
        ReleaseExtract((Cabinet.CExtractBase*)e);
    }

    internal unsafe static void ReleaseExtract(Cabinet.CExtractBase* e)
    {
        // The cabinet context is released before the library is unloaded. The word at 292 is not
        // cleared afterwards.
        ReleaseCabinetContext(e);
        uint library = (uint)(*(int*)((byte*)e + 292));
        if (library != 0u)
        {
            FreeLibrary(library);
        }
    }

    internal unsafe static int OpenTracked(sbyte* filename, int oflag, int pmode)
    {
        int fd = OpenNormal(filename, oflag, pmode);
        // Only a file whose name matches the one stored at offset 5808 of the file map, ignoring
        // case, gets tracked. Its position starts at 0.
        if (stricmp(filename, (sbyte*)((byte*)GetFileMap() + 5808)) == 0)
        {
            SetMapValue(GetFileMap(), fd, 0);
        }

        return fd;
    }

    internal unsafe static int ReadTracked(int fd, void* memory, uint count)
    {
        int bytesRead = _read(fd, memory, count);
        // The read position for fd comes from the file map.
        int position = GetMapValue(GetFileMap(), fd);
        // Tracking advances only when the stored position is non-negative and the read succeeded.
        if (position >= 0 && bytesRead >= 0)
        {
            // When the int at 5804 is nonzero, the bytes just read are passed to ayz in place,
            // together with the map's buffer at 804, that int and the position where the read
            // started.
            if (*(int*)((byte*)GetFileMap() + 5804) != 0)
            {
                ayz(memory, (uint)bytesRead, (sbyte*)((byte*)GetFileMap() + 804), *(int*)((byte*)GetFileMap() + 5804), position);
            }

            // Example: if the position was 100 and 50 bytes were read, the stored position becomes
            // 150.
            SetMapValue(GetFileMap(), fd, position + bytesRead);
        }

        return bytesRead;
    }

    internal unsafe static int WriteTracked(int fd, void* memory, uint count)
    {
        // Writes pass straight through and do not move the tracked position.
        return _write(fd, memory, count);
    }

    internal unsafe static int CloseTracked(int fd)
    {
        int result = _close(fd);
        // Drops fd from the map after closing. An fd that was never tracked is ignored by
        // RemoveMapKey.
        RemoveMapKey(GetFileMap(), fd);
        return result;
    }

    internal unsafe static int SeekTracked(int fd, int offset, int seektype)
    {
        int position = _lseek(fd, offset, seektype);
        // Only tracked descriptors have their stored position replaced with the offset that _lseek
        // returned.
        if (FindMapKey(GetFileMap(), fd) > -1)
        {
            SetMapValue(GetFileMap(), fd, position);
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
        // 256 is the CRT's _O_CREAT flag. Before a create-capable open, the file's attributes are
        // set to 128, FILE_ATTRIBUTE_NORMAL.
        if ((oflag & 256) != 0)
        {
            SetFileAttributesA(filename, 128u);
        }

        return _open(filename, oflag, pmode);
    }
}
