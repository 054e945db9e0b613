// Stands for the C runtime (CRT) and the C++/CLI module start-up: the heap (every native block is
// placed below 2 GiB, since the program keeps pointers in 4-byte slots), string and memory calls,
// low-level file I/O, and the start-up state and exit lists that Module1.cs reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
    internal struct LanguageSupport { }
    internal struct AtExitLock { }
    internal class ThisModule { }
}
internal struct gcroot_String { }
internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }

internal unsafe partial class Module1
{
    // ---- heap: size classes of 2^n bytes (8-byte header holding n), carved from regions mapped
    // with MAP_32BIT; freed blocks go to a list per class. Blocks come zeroed.
    [DllImport("libc")]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);
    private static readonly int[] heapFree = new int[32];
    private static long heapNext, heapEnd;

    private static void* HeapAlloc(uint size)
    {
        if (size > 0x40000000u) return null;
        int sizeClass = 4;
        while ((1u << sizeClass) < size + 8u) sizeClass++;
        lock (heapFree)
        {
            byte* block = (byte*)heapFree[sizeClass];
            if (block != null)
            {
                heapFree[sizeClass] = *(int*)(block + 4);
                for (int i = 4; i < 1 << sizeClass; i++) block[i] = 0;
            }
            else
            {
                if (heapNext + (1L << sizeClass) > heapEnd)
                {
                    long len = Math.Max(1L << 26, 1L << sizeClass);
                    // PROT_READ|PROT_WRITE, MAP_PRIVATE|MAP_ANONYMOUS|MAP_32BIT|MAP_NORESERVE
                    long region = (long)mmap(IntPtr.Zero, (UIntPtr)(ulong)len, 3, 0x02 | 0x20 | 0x40 | 0x4000, -1, IntPtr.Zero);
                    if (region == -1 || region + len > int.MaxValue) return null;
                    heapNext = region;
                    heapEnd = region + len;
                }
                block = (byte*)heapNext;
                heapNext += 1L << sizeClass;
            }
            *(int*)block = sizeClass;
            return block + 8;
        }
    }

    private static void HeapFree(void* p)
    {
        if (p == null) return;
        byte* block = (byte*)p - 8;
        lock (heapFree)
        {
            *(int*)(block + 4) = heapFree[*(int*)block];
            heapFree[*(int*)block] = (int)block;
        }
    }

    // malloc and free
    internal static int malloc(uint size) => (int)HeapAlloc(size);
    internal static void free(int p) => HeapFree((void*)p);

    internal static void* @new(uint size)
    {
        void* p = HeapAlloc(size);
        if (p == null) throw new OutOfMemoryException();
        return p;
    }

    internal static void delete(void* p) => HeapFree(p);

    // ---- memory and strings
    internal static void* memmove(void* dest, void* src, uint count)
    {
        Buffer.MemoryCopy(src, dest, count, count);
        return dest;
    }

    /// <summary>
    /// The CRT's memmove_s also rejects null pointers and calls the invalid-parameter handler on a
    /// bad call. This stub checks only that count fits in size: if it does not, it returns 34
    /// (ERANGE) without copying; otherwise it copies and returns 0.
    /// </summary>
    internal static int memmove_s(void* dest, uint size, void* src, uint count)
    {
        if (count > size) return 34; // ERANGE
        memmove(dest, src, count);
        return 0;
    }

    internal static uint strlen(sbyte* s)
    {
        uint n = 0;
        while (s[n] != 0) n++;
        return n;
    }

    internal static int stricmp(sbyte* a, sbyte* b)
    {
        int x, y;
        do
        {
            x = char.ToLowerInvariant((char)(byte)*a++);
            y = char.ToLowerInvariant((char)(byte)*b++);
        } while (x == y && x != 0);
        return x - y;
    }

    // strstr
    internal static sbyte* CrtStrstr(sbyte* str, sbyte* sub)
    {
        for (; ; str++)
        {
            int i = 0;
            while (sub[i] != 0 && str[i] == sub[i]) i++;
            if (sub[i] == 0) return str;
            if (*str == 0) return null;
        }
    }

    internal static void _invalid_parameter_noinfo() => throw new ArgumentException("Invalid parameter passed to a C runtime function.");

    /// <summary>
    /// Returns the pointer unchanged, unlike the CRT, whose encoded value differs from the input.
    /// </summary>
    internal static void* _encode_pointer(void* p) => p;

    // ---- low-level I/O: descriptors over FileStreams; oflag and origin are the CRT's values.
    private static readonly Dictionary<int, FileStream> files = new Dictionary<int, FileStream>();
    private static int nextFile = 3;

    /// <summary>
    /// Unlike the CRT's _open, pmode is ignored, and so are the text and binary mode bits, so no
    /// CR-LF translation is done. Descriptors count up from 3 and are never reused, where the CRT
    /// hands out the lowest free one. A failed open gives -1 without setting errno.
    /// </summary>
    internal static int _open(sbyte* filename, int oflag, int pmode)
    {
        FileMode mode = (oflag & 0x100) == 0 ? FileMode.Open : (oflag & 0x400) != 0 ? FileMode.CreateNew : (oflag & 0x200) != 0 ? FileMode.Create : FileMode.OpenOrCreate;
        if ((oflag & 0x300) == 0x200) mode = FileMode.Truncate;
        FileAccess access = (oflag & 3) == 0 ? FileAccess.Read : (oflag & 3) == 1 ? FileAccess.Write : FileAccess.ReadWrite;
        try
        {
            FileStream f = new FileStream(new string(filename), mode, access, FileShare.ReadWrite);
            if ((oflag & 8) != 0) f.Seek(0, SeekOrigin.End);
            lock (files) { files[nextFile] = f; return nextFile++; }
        }
        catch (Exception) { return -1; }
    }

    private static FileStream FileOf(int fd)
    {
        lock (files) { return files.TryGetValue(fd, out FileStream f) ? f : null; }
    }

    internal static int _read(int fd, void* buffer, uint count)
    {
        FileStream f = FileOf(fd);
        if (f == null) return -1;
        byte[] data = new byte[count];
        int n = f.Read(data, 0, (int)count);
        Marshal.Copy(data, 0, (IntPtr)buffer, n);
        return n;
    }

    internal static int _write(int fd, void* buffer, uint count)
    {
        FileStream f = FileOf(fd);
        if (f == null) return -1;
        byte[] data = new byte[count];
        Marshal.Copy((IntPtr)buffer, data, 0, (int)count);
        f.Write(data, 0, (int)count);
        return (int)count;
    }

    internal static int _close(int fd)
    {
        FileStream f = FileOf(fd);
        if (f == null) return -1;
        lock (files) files.Remove(fd);
        f.Close();
        return 0;
    }

    internal static int _lseek(int fd, int offset, int origin)
    {
        FileStream f = FileOf(fd);
        return f == null ? -1 : (int)f.Seek(offset, (SeekOrigin)origin);
    }

    // ---- module start-up and exit lists. This build has no native image: everything native is
    // managed code here, so there are no native vtables or globals to set up.
    internal static uint __native_dllmain_reason = uint.MaxValue, __native_vcclrit_reason = uint.MaxValue;
    internal static __enative_startup_state __native_startup_state;
    internal static bool DefaultDomainInitializedPerProcess, DefaultDomainInitializedNative, DefaultDomainInitializedNativeFromCCTOR, CurrentDomainIsDefaultDomain;
    internal static int CurrentDomainInitialized, CurrentDomainUninitialized, AllDomainsCount, CurrentDomainInitializedVtables, CurrentDomainInitializedNative, CurrentDomainInitializedPerProcess, CurrentDomainInitializedPerAppDomain;
    internal static delegate*<void>* __onexitbegin_m, __onexitend_m, __onexitbegin_app_domain, __onexitend_app_domain;
    internal static uint __exit_list_size, __exit_list_size_app_domain;

    internal static bool DefaultDomainHasPerProcess() => false;
    internal static bool DefaultDomainHasNative() => false;
    internal static void DefaultDomainInitialize() { }
    internal static bool AtExitLockIsInitialized() => __native_startup_state == __enative_startup_state.__initialized;
    internal static void AtExitLockAddRef() => __native_startup_state = __enative_startup_state.__initialized;
    internal static void AppDomainExitDestructor() { }

    internal static void LanguageSupport_Initialize(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        LanguageSupportInitializeUninitializer(languageSupport);
        CurrentDomainInitialized = 1;
    }

    internal static void ModuleUninitializerAddHandler(EventHandler handler)
    {
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
    }

    /// <summary>
    /// The CRT throws its own ModuleLoadException here; this stub throws
    /// TypeInitializationException with the same message and inner exception.
    /// </summary>
    internal static void ThrowModuleLoadException(string message, Exception inner) => throw new TypeInitializationException(message, inner);
    internal static void ThrowNestedModuleLoadException(Exception inner, Exception nested) => throw new AggregateException(inner ?? nested, nested ?? inner);

    internal static int _atexit_m_appdomain(delegate*<void> func)
    {
        // The list holds __exit_list_size_app_domain 4-byte slots' worth of bytes.
        if (__onexitbegin_app_domain == null || (byte*)(__onexitend_app_domain + 1) - (byte*)__onexitbegin_app_domain > __exit_list_size_app_domain * 4) return -1;
        *__onexitend_app_domain++ = func;
        return 0;
    }

    private static void RunExitList(delegate*<void>* begin, delegate*<void>* end)
    {
        while (begin != null && end > begin) (*--end)();
    }

    internal static void _app_exit_callback() { RunExitList(__onexitbegin_app_domain, __onexitend_app_domain); __onexitend_app_domain = __onexitbegin_app_domain; }
    internal static void _exit_callback() { RunExitList(__onexitbegin_m, __onexitend_m); __onexitend_m = __onexitbegin_m; }
    internal static void LanguageSupportUninitializeDefaultDomain() => _exit_callback();
    internal static void _cexit() => __native_startup_state = __enative_startup_state.__uninitialized;
}
