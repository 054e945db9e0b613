// Stands for ATL's CString, the STL's std::string and std::vector, and msclr's gcroot/auto_gcroot
// and delegate_map: the types Module1 points at and the calls it makes on them.
// CString: one 4-byte slot holding the address of a NUL-terminated UTF-16 buffer, 0 when empty.
// std::string: one 4-byte slot holding the address of a NUL-terminated ANSI buffer, 0 when empty.
using System;
namespace ATL
{
    internal struct bc { }
    internal struct be { }
}

namespace std
{
    internal struct bb { }
    internal struct bd { }
    internal struct bh { }
    internal struct am { }
    internal struct bm { }
    internal struct bs { }
    internal struct bv { }
    internal struct logic_error { }
    internal struct _Container_base { }
    internal struct random_access_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
}

namespace msclr
{
    internal struct bi { } internal struct bj { } internal struct bk { }
    internal struct ej { } internal struct ek { } internal struct el { } internal struct em { }
    internal struct en { } internal struct eo { } internal struct ep { } internal struct eq { }
    internal struct er { } internal struct es { } internal struct et { } internal struct eu { }
    namespace delegate_map.@internal { internal struct bl { } }
}

// gcroot slots: one 4-byte GCHandle value each, but for the delegate map's proxy factory, whose gcroot is at +4.
internal struct bo { } internal struct bp { } internal struct bq { } internal struct br { }
internal struct ev { } internal struct ew { } internal struct ex { } internal struct ey { }
internal struct ez { } internal struct fa { } internal struct fb { } internal struct fc { }
internal struct fe { } internal struct ff { } internal struct fg { } internal struct fh { }
internal struct fi { } internal struct fj { }

internal unsafe partial class Module1
{
    private static char* emptyString;

    // CSimpleStringT::GetString
    internal static char* bgw(ATL.be* str)
    {
        if (*(int*)str != 0) return (char*)*(int*)str;
        if (emptyString == null) emptyString = (char*)@new(2);
        return emptyString;
    }

    // CStringT::Compare, ordinal
    internal static int bfs(ATL.bc* str, char* psz) => string.CompareOrdinal(new string(bgw((ATL.be*)str)), new string(psz));
    internal static int bfs(ATL.bc* str, sbyte* psz) => string.CompareOrdinal(new string(bgw((ATL.be*)str)), new string(psz));

    // ~CStringT
    internal static void bgy(ATL.bc* str)
    {
        delete((void*)*(int*)str);
        *(int*)str = 0;
    }

    // CStringT::Trim: drops white space at both ends, in place.
    internal static ATL.bc* blr(ATL.bc* str)
    {
        string text = new string(bgw((ATL.be*)str));
        string trimmed = text.Trim();
        if (trimmed.Length != text.Length) CStringSet(str, trimmed);
        return str;
    }

    // CStringT assignment from a managed string.
    internal static void CStringSet(ATL.bc* str, string value)
    {
        bgy(str);
        if (value.Length > 0)
        {
            char* buf = (char*)@new((uint)(value.Length + 1) * 2);
            for (int i = 0; i < value.Length; i++) buf[i] = value[i];
            *(int*)str = (int)buf;
        }
    }

    // std::string::c_str
    internal static sbyte* bgz(std.bb* str)
    {
        if (*(int*)str != 0) return (sbyte*)*(int*)str;
        if (emptyString == null) emptyString = (char*)@new(2);
        return (sbyte*)emptyString;
    }

    // std::string::compare
    internal static int bhb(std.bb* left, std.bb* right)
    {
        sbyte* a = bgz(left), b = bgz(right);
        while (*a != 0 && *a == *b) { a++; b++; }
        return (byte)*a < (byte)*b ? -1 : (byte)*a > (byte)*b ? 1 : 0;
    }

    // ~basic_string
    internal static void StdStringDestroy(std.bb* str)
    {
        delete((void*)*(int*)str);
        *(int*)str = 0;
    }

    // vector: allocator<T*>::allocate, uninitialized copy, length error, release of the storage (as ~vector)
    internal static UrlBlockStruct** aku(uint count, void* hint) => (UrlBlockStruct**)@new(count * 4);

    internal static UrlBlockStruct** alj(UrlBlockStruct** first, UrlBlockStruct** last, UrlBlockStruct** dest, std.bm* al)
    {
        uint bytes = (uint)((byte*)last - (byte*)first);
        memmove(dest, first, bytes);
        return (UrlBlockStruct**)((byte*)dest + bytes);
    }

    internal static void akc() => throw new InvalidOperationException("vector<T> too long");

    internal static void aiv(std.bd* vector) => ajq(vector);
}
