// Stands for ATL's CString, the STL's std::string and std::vector, and msclr's gcroot/auto_gcroot
// and delegate_map: the types Module1 points at and the calls it makes on them.
// CString: one 4-byte slot holding the address of a NUL-terminated UTF-16 buffer, 0 when empty.
// std::string: one 4-byte slot holding the address of a NUL-terminated ANSI buffer, 0 when empty.
using System;
namespace ATL
{
    internal struct CString { }
    internal struct CSimpleString { }
}

namespace std
{
    internal struct basic_string_char { }
    internal struct vector_UrlBlockStruct { }
    internal struct vector_CRegEntry { }
    internal struct _Vector_iterator_UrlBlockStruct { }
    internal struct allocator_UrlBlockStruct { }
    internal struct _Vector_const_iterator_UrlBlockStruct { }
    internal struct allocator_CRegEntry { }
    internal struct logic_error { }
    internal struct _Container_base { }
    internal struct random_access_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
}

namespace msclr
{
    internal struct auto_gcroot_List_SearchEngineStruct { } internal struct auto_gcroot_List_string { } internal struct auto_gcroot_AlertWindow { }
    internal struct auto_gcroot_CtrlPanel { } internal struct auto_gcroot_PanelBlockSites { } internal struct auto_gcroot_PanelAllowSites { } internal struct auto_gcroot_PanelCleanup { }
    internal struct auto_gcroot_PanelCreate { } internal struct auto_gcroot_PanelView { } internal struct auto_gcroot_PanelOptional { } internal struct auto_gcroot_PanelClicks { }
    internal struct auto_gcroot_PanelEmail { } internal struct auto_gcroot_PanelPassword { } internal struct auto_gcroot_PanelInvite { } internal struct auto_gcroot_PanelAbout { }
    namespace delegate_map.@internal { internal struct delegate_proxy_factory_CAntiStalkware { } }
}

// gcroot slots: one 4-byte GCHandle value each, but for the delegate map's proxy factory, whose gcroot is at +4.
internal struct gcroot_List_SearchEngineStruct { } internal struct gcroot_List_string { } internal struct gcroot_AlertWindow { } internal struct gcroot_CAntiStalkware_delegate_proxy_type { }
internal struct delegate_proxy_factory_CControlPanel { } internal struct gcroot_CtrlPanel { } internal struct gcroot_PanelBlockSites { } internal struct gcroot_PanelAllowSites { }
internal struct gcroot_PanelCleanup { } internal struct gcroot_PanelCreate { } internal struct gcroot_PanelView { } internal struct gcroot_PanelOptional { }
internal struct gcroot_PanelClicks { } internal struct gcroot_PanelEmail { } internal struct gcroot_PanelPassword { } internal struct gcroot_PanelInvite { }
internal struct gcroot_PanelAbout { } internal struct gcroot_CControlPanel_delegate_proxy_type { }

internal unsafe partial class Module1
{
    private static char* emptyString;

    // CSimpleStringT::GetString
    internal static char* CStringGetString(ATL.CSimpleString* str)
    {
        if (*(int*)str != 0) return (char*)*(int*)str;
        if (emptyString == null) emptyString = (char*)@new(2);
        return emptyString;
    }

    // CStringT::Compare, ordinal
    internal static int CStringCompare(ATL.CString* str, char* psz) => string.CompareOrdinal(new string(CStringGetString((ATL.CSimpleString*)str)), new string(psz));
    internal static int CStringCompare(ATL.CString* str, sbyte* psz) => string.CompareOrdinal(new string(CStringGetString((ATL.CSimpleString*)str)), new string(psz));

    // ~CStringT
    internal static void CStringDestroy(ATL.CString* str)
    {
        delete((void*)*(int*)str);
        *(int*)str = 0;
    }

    // CStringT::Trim: drops white space at both ends, in place.
    internal static ATL.CString* CStringTrim(ATL.CString* str)
    {
        string text = new string(CStringGetString((ATL.CSimpleString*)str));
        string trimmed = text.Trim();
        if (trimmed.Length != text.Length) CStringSet(str, trimmed);
        return str;
    }

    // CStringT assignment from a managed string.
    internal static void CStringSet(ATL.CString* str, string value)
    {
        CStringDestroy(str);
        if (value.Length > 0)
        {
            char* buf = (char*)@new((uint)(value.Length + 1) * 2);
            for (int i = 0; i < value.Length; i++) buf[i] = value[i];
            *(int*)str = (int)buf;
        }
    }

    // std::string::c_str
    internal static sbyte* StdStringCStr(std.basic_string_char* str)
    {
        if (*(int*)str != 0) return (sbyte*)*(int*)str;
        if (emptyString == null) emptyString = (char*)@new(2);
        return (sbyte*)emptyString;
    }

    // std::string::compare
    internal static int StdStringCompare(std.basic_string_char* left, std.basic_string_char* right)
    {
        sbyte* a = StdStringCStr(left), b = StdStringCStr(right);
        while (*a != 0 && *a == *b) { a++; b++; }
        return (byte)*a < (byte)*b ? -1 : (byte)*a > (byte)*b ? 1 : 0;
    }

    // ~basic_string
    internal static void StdStringDestroy(std.basic_string_char* str)
    {
        delete((void*)*(int*)str);
        *(int*)str = 0;
    }

    // vector: allocator<T*>::allocate, uninitialized copy, length error, release of the storage (as ~vector)
    internal static UrlBlockStruct** AllocatorAllocate(uint count, void* hint) => (UrlBlockStruct**)@new(count * 4);

    internal static UrlBlockStruct** StdUninitializedCopy(UrlBlockStruct** first, UrlBlockStruct** last, UrlBlockStruct** dest, std.allocator_UrlBlockStruct* al)
    {
        uint bytes = (uint)((byte*)last - (byte*)first);
        memmove(dest, first, bytes);
        return (UrlBlockStruct**)((byte*)dest + bytes);
    }

    internal static void VectorXlen() => throw new InvalidOperationException("vector<T> too long");

    internal static void VectorReleaseStorage(std.vector_UrlBlockStruct* vector) => VectorTidy(vector);
}
