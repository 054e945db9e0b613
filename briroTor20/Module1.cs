using System;
using System.Windows;
using System.Windows.Forms;
using System.Management;
using System.Web;
using System.Xml.XPath;
using System.Reflection;
using System.Threading;
using System.Security.Cryptography;
using System.Diagnostics;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using quaneLor;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool aeg()
	{
		bool result;
		// uint.MaxValue is 0xFFFFFFFF, i.e. -1 as unsigned.
		if (__native_dllmain_reason == uint.MaxValue)
		{
			result = true;
		}
		else
		{
			if (__native_vcclrit_reason != uint.MaxValue)
			{
				result = true;
			}
			else
			{
				result = (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u);
			}
		}
		return result;
	}

	internal unsafe static int aeh(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool aek()
	{
		return (aei() && !hp) || (aej() && !hr && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	internal static void aem()
	{
		hh = 0;
	}

	internal static void aen()
	{
		gx = 0;
	}

	internal static void aeo()
	{
		hc = false;
	}

	internal static void aep()
	{
		hk = 0;
	}

	internal static void aeq()
	{
		hf = 0;
	}

	internal static void aer()
	{
		hn = 0;
	}

	internal static void aes()
	{
		ha = 0;
	}

	internal unsafe static void aeu(b.LanguageSupport* languageSupport)
	{
		afk((d*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ael();
	}

	[DebuggerStepThrough]
	internal unsafe static void aey(b.LanguageSupport* languageSupport)
	{
		afk((d*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		bez(new EventHandler(afd));
	}

	internal static void afa()
	{
		_app_exit_callback();
	}

	internal unsafe static int afb(void* cookie)
	{
		_exit_callback();
		// Clearing the state below lets a later load run native startup again rather than seeing
		// it as done.
		hp = false;
		if (hv)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			hv = false;
		}
		hr = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void afd(object source, EventArgs arguments)
	{
		// Exchange on gx lets only the first unload event through. Repeated or concurrent unload
		// notifications then cannot run the exit callbacks twice.
		if (hh != 0)
		{
			if (Interlocked.Exchange(ref gx, 1) == 0)
			{
				// Whichever caller takes hs to zero runs afc.
				bool lastDomain = Interlocked.Decrement(ref hs) == 0;
				_app_exit_callback();
				if (lastDomain)
				{
					afc();
				}
			}
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void afe(b.LanguageSupport* languageSupport, Exception innerException)
	{
		try
		{
			bool lastDomain = Interlocked.Decrement(ref hs) == 0;
			afa();
			if (lastDomain)
			{
				afc();
			}
		}
		catch (Exception ex)
		{
			// A failure during cleanup is passed on together with the original exception, so
			// neither is lost.
			bey(innerException, ex);
		}
		catch
		{
			bey(innerException, null);
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void aff(b.LanguageSupport* languageSupport)
	{
		// The increment sits in the finally of an empty constrained region, so it cannot be split
		// from setting the flag. The handlers then undo the count only if it really happened.
		bool incremented = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			afk((d*)languageSupport, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref hs);
				incremented = true;
			}
			aez(languageSupport);
		}
		catch (Exception innerException)
		{
			if (incremented)
			{
				afe(languageSupport, innerException);
			}
			// afl returns the text last stored by afk, so the report names the step that failed.
			bew(afl((d*)languageSupport), innerException);
		}
		catch
		{
			if (incremented)
			{
				afe(languageSupport, null);
			}
			bew(afl((d*)languageSupport), null);
		}
	}

	internal unsafe static b.LanguageSupport* afg(b.LanguageSupport* languageSupport)
	{
		afi((d*)languageSupport);
		return languageSupport;
	}

	internal unsafe static void afh(b.LanguageSupport* languageSupport)
	{
		afj((d*)languageSupport);
	}

	[DebuggerStepThrough]
	internal unsafe static d* afi(d* handle)
	{
		// The GCHandle value lives in the first 4 bytes of the native field, so these helpers
		// assume 32-bit pointers.
		GCHandle gchandle = GCHandle.Alloc(null);
		*(int*)handle = ((System.IntPtr)gchandle).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void afj(d* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static d* afk(d* handle, string text)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = text;
		return handle;
	}

	internal unsafe static string afl(d* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (string)gchandle.Target;
	}

	internal unsafe static void afp()
	{
		_atexit_m_appdomain((delegate*<void>)(&afq));
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool aft()
	{
		// afn is tried once, and afo is asked again for the final answer.
		if (!afo())
		{
			afn();
		}
		return afo();
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result;
		if (aft())
		{
			// 128 bytes is 32 slots of 4-byte pointers, matching the count of 32. Begin equal to
			// end means the list is empty.
			IntPtr exitList = Marshal.AllocHGlobal(128);
			ic = (delegate*<void>*)_encode_pointer(exitList.ToPointer());
			id = ic;
			ib = 32u;
			result = 1;
		}
		else
		{
			// Unlike _initatexit_app_domain, this reports 0 when aft fails.
			result = 0;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (aft())
		{
			IntPtr exitList = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(exitList.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal unsafe static ValueType afw(b.i* handle)
	{
		uint handleValue = (uint)(*(int*)handle);
		if (handleValue != 0u)
		{
			// A stored 0 means no handle, and the result is null.
			return (ValueType)GCHandle.FromIntPtr(new IntPtr(handleValue)).Target;
		}
		return null;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle afy()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> afz(delegate*<void*> methodToken)
	{
		IntPtr functionPointer = afy().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// Compares the element lists at offset 1076 pairwise with bhb. It returns the first nonzero
	/// result. It returns -1 when the first list runs out while the second still has elements. It
	/// returns 0 once the second list is exhausted, even if the first is longer.
	/// </summary>
	internal unsafe static int agd(UrlBlockStruct* Struct1, UrlBlockStruct* Struct2)
	{
		CPointerArray* firstArray = (CPointerArray*)(*(int*)((byte*)Struct1 + 1076));
		CPointerArray* secondArray = (CPointerArray*)(*(int*)((byte*)Struct2 + 1076));
		uint firstCount = GetPointerArraySize(firstArray);
		uint secondCount = GetPointerArraySize(secondArray);
		for (uint index = 0u;; index += 1)
		{
			if (index >= secondCount)
			{
				return 0;
			}
			if (index >= firstCount)
			{
				break;
			}
			void* lhs = avz(firstArray, index);
			void* rhs = avz(secondArray, index);
			int comparison = bhb((std.bb*)lhs, (std.bb*)rhs);
			if (comparison != 0)
			{
				return comparison;
			}
		}
		return -1;
	}

	internal unsafe static uint agl(void* Param)
	{
		void* windowRoot = (byte*)Param + 160;
		ajm((bq*)windowRoot).ShowDialog();
		// Setting null disposes the window once the modal dialog closes and leaves the handle
		// empty.
		akb((msclr.bk*)windowRoot, null);
		return 0u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool agn(UrlBlockStruct* Bs1, UrlBlockStruct* Bs2)
	{
		// True only for an exact -1 from agd.
		return agd(Bs1, Bs2) == -1;
	}

	internal unsafe static void agp(CAntiStalkware* self, int Enable)
	{
		// Writing the current state again does nothing. Otherwise the two events at 44 and 48 are
		// kept opposite, with the one for the new state signalled before the other is reset.
		if (*(int*)((byte*)self + 184) != Enable)
		{
			if (Enable != 0)
			{
				*(int*)((byte*)self + 184) = 1;
				SetEvent(*(int*)((byte*)self + 44));
				ResetEvent(*(int*)((byte*)self + 48));
			}
			else
			{
				*(int*)((byte*)self + 184) = 0;
				SetEvent(*(int*)((byte*)self + 48));
				ResetEvent(*(int*)((byte*)self + 44));
			}
		}
	}

	internal unsafe static void agx(CAntiStalkware* self, std.bd* Vector)
	{
		uint count = air(Vector);
		for (uint index = 0u; index < count; index += 1)
		{
			UrlBlockStruct* block = (UrlBlockStruct*)(*(int*)ais(Vector, index));
			// Null entries are skipped. Each other entry is cleaned up and freed before the
			// vector's own storage is released.
			if (block != null)
			{
				agy(block, 1u);
			}
		}
		aiv(Vector);
	}

	internal unsafe static void* agy(UrlBlockStruct* block, uint flags)
	{
		agb(block);
		// Bit 0 of flags chooses whether the memory is freed after the cleanup call. With it
		// clear, the object is only cleaned up.
		if ((flags & 1u) != 0u)
		{
			delete(block);
		}
		return block;
	}

	internal unsafe static void* ahi(CleanupObjectStruct* cleanupObject, uint flags)
	{
		ahj(cleanupObject);
		if ((flags & 1u) != 0u)
		{
			delete(cleanupObject);
		}
		return cleanupObject;
	}

	internal unsafe static void* ahk(ATL.bc* str, uint flags)
	{
		bgy(str);
		if ((flags & 1u) != 0u)
		{
			delete(str);
		}
		return str;
	}

	internal unsafe static void ahp(uint dwErrorCode, uint dwNumberOfBytesTransfered, _OVERLAPPED* lpOverlapped)
	{
		// Offset 16 of a 32-bit OVERLAPPED is hEvent, which a completion routine does not use.
		// Here it carries the owning object.
		CAntiStalkware* owner = (CAntiStalkware*)(*(int*)((byte*)lpOverlapped + 16));
		*(int*)((byte*)owner + 192) = 0;
		ahm(owner, 0);
	}

	/// <summary>
	/// Wildcard match over NUL-terminated byte strings, with '*' (42) for any run and '?' (63) for
	/// one byte; bytes compare exactly, so case counts. While the flag at offset 128 is zero every
	/// name fails to match.
	/// </summary>
	internal unsafe static int ahs(CAntiStalkware* self, sbyte* wild, sbyte* @string)
	{
		if (*(int*)((byte*)self + 128) == 0)
		{
			return 0;
		}
		sbyte* resumeWild = null;
		sbyte* resumeString = null;
		// Everything before the first '*' must match position by position, since there is nothing
		// to fall back to yet.
		while (*@string != 0 && *wild != 42)
		{
			if (*wild != *@string && *wild != 63)
			{
				return 0;
			}
			wild += 1;
			@string += 1;
		}
		while (*@string != 0)
		{
			sbyte wildByte = *wild;
			if (wildByte == 42)
			{
				wild += 1;
				if (*wild == 0)
				{
					return 1;
				}
				// This remembers where to resume: the pattern just after the star, and the text
				// one byte further on. For "a*c" against "abc", 'c' fails on 'b', then retries on
				// "c" and matches.
				resumeWild = wild;
				resumeString = @string + 1;
			}
			else if (wildByte == *@string || wildByte == 63)
			{
				wild += 1;
				@string += 1;
			}
			else
			{
				// On a mismatch the star takes one more byte and the pattern restarts. The star
				// branch above has always run first, because the loop before only stops early at a
				// '*'.
				wild = resumeWild;
				@string = resumeString;
				resumeString += 1;
			}
		}
		// Trailing stars match empty text, so "ab*" matches "ab".
		while (*wild == 42)
		{
			wild += 1;
		}
		return (*wild != 0) ? 0 : 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahw(ATL.bc* str1, ATL.bc* str2)
	{
		return bfs(str1, bgw((ATL.be*)str2)) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahw(ATL.bc* str1, sbyte* psz2)
	{
		return bfs(str1, psz2) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahx(ATL.bc* str1, ATL.bc* str2)
	{
		return bfs(str1, bgw((ATL.be*)str2)) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahx(ATL.bc* str1, sbyte* psz2)
	{
		return bfs(str1, psz2) != 0;
	}

	internal unsafe static void ahy(std.bh* vector)
	{
		aja(vector);
	}

	internal unsafe static uint ahz(std.bh* vector)
	{
		// Vector layout: begin at +4, last used at +8, end of storage at +12. The count is (last -
		// begin) / 4. For example, begin 0x1000 and last 0x100C give 3. A null begin gives 0.
		uint begin = (uint)(*(int*)((byte*)vector + 4));
		uint result;
		if (begin == 0u)
		{
			result = 0u;
		}
		else
		{
			result = (uint)((*(int*)((byte*)vector + 8) - (int)begin) >> 2);
		}
		return result;
	}

	internal unsafe static CRegEntry** aia(std.bh* vector, uint _Pos)
	{
		// _Pos must be below the element count.
		if (_Pos >= ahz(vector))
		{
			_invalid_parameter_noinfo();
		}
		return (CRegEntry**)((int)(_Pos * 4u) + *(int*)((byte*)vector + 4));
	}

	internal unsafe static msclr.bi* aib(msclr.bi* result, List<SearchEngineStruct> _ptr)
	{
		ajc((bo*)result, _ptr);
		return result;
	}

	internal unsafe static msclr.bi* aic(msclr.bi* pointer, List<SearchEngineStruct> _right)
	{
		ajz(pointer, _right);
		return pointer;
	}

	internal unsafe static List<SearchEngineStruct> aid(msclr.bi* pointer)
	{
		return aje((bo*)pointer);
	}

	internal unsafe static List<SearchEngineStruct> aie(msclr.bi* pointer)
	{
		return aje((bo*)pointer);
	}

	internal unsafe static msclr.bj* aig(msclr.bj* result, List<string> _ptr)
	{
		ajg((bp*)result, _ptr);
		return result;
	}

	internal unsafe static msclr.bj* aih(msclr.bj* pointer, List<string> _right)
	{
		aka(pointer, _right);
		return pointer;
	}

	internal unsafe static List<string> aii(msclr.bj* pointer)
	{
		return aji((bp*)pointer);
	}

	internal unsafe static List<string> aij(msclr.bj* pointer)
	{
		return aji((bp*)pointer);
	}

	internal unsafe static msclr.bk* ail(msclr.bk* result, AlertWindow _ptr)
	{
		ajk((bq*)result, _ptr);
		return result;
	}

	internal unsafe static std.bd* ain(std.bd* result)
	{
		ajp(result, 0u);
		return result;
	}

	internal unsafe static void aio(std.bd* vector)
	{
		ajq(vector);
	}

	internal unsafe static std.am* aip(std.bd* vector, std.am* result)
	{
		ake((std.bs*)result, (UrlBlockStruct**)(*(int*)((byte*)vector + 4)), (std._Container_base*)vector);
		return result;
	}

	internal unsafe static std.am* aiq(std.bd* vector, std.am* result)
	{
		ake((std.bs*)result, (UrlBlockStruct**)(*(int*)((byte*)vector + 8)), (std._Container_base*)vector);
		return result;
	}

	internal unsafe static uint air(std.bd* vector)
	{
		uint begin = (uint)(*(int*)((byte*)vector + 4));
		uint result;
		if (begin == 0u)
		{
			result = 0u;
		}
		else
		{
			result = (uint)((*(int*)((byte*)vector + 8) - (int)begin) >> 2);
		}
		return result;
	}

	internal unsafe static UrlBlockStruct** ais(std.bd* vector, uint _Pos)
	{
		if (_Pos >= air(vector))
		{
			_invalid_parameter_noinfo();
		}
		return (UrlBlockStruct**)((int)(_Pos * 4u) + *(int*)((byte*)vector + 4));
	}

	internal unsafe static CAntiStalkware.delegate_proxy_type aiy(msclr.delegate_map.@internal.bl* delegateMap, CAntiStalkware* pNativeTarget)
	{
		br* proxyRoot = (br*)((byte*)delegateMap + 4);
		CAntiStalkware.delegate_proxy_type proxy = ajw(proxyRoot);
		CAntiStalkware.delegate_proxy_type result;
		// The proxy is created on first use and cached in the handle, so every later call returns
		// the same delegate.
		if (proxy == null)
		{
			ajv(proxyRoot, new CAntiStalkware.delegate_proxy_type(pNativeTarget));
			result = ajw(proxyRoot);
		}
		else
		{
			result = proxy;
		}
		return result;
	}

	internal unsafe static void aja(std.bh* vector)
	{
		uint begin = (uint)(*(int*)((byte*)vector + 4));
		if (begin != 0u)
		{
			delete((void*)begin);
		}
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		*(int*)((byte*)vector + 12) = 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ajb(msclr.bi* pointer)
	{
		return aje((bo*)pointer) != null;
	}

	internal unsafe static bo* ajc(bo* handle, List<SearchEngineStruct> t)
	{
		*(int*)handle = ((System.IntPtr)GCHandle.Alloc(t)).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void ajd(bo* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)handle = 0;
	}

	internal unsafe static List<SearchEngineStruct> aje(bo* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (List<SearchEngineStruct>)gchandle.Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ajf(msclr.bj* pointer)
	{
		return aji((bp*)pointer) != null;
	}

	internal unsafe static bp* ajg(bp* handle, List<string> t)
	{
		*(int*)handle = ((System.IntPtr)GCHandle.Alloc(t)).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void ajh(bp* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)handle = 0;
	}

	internal unsafe static List<string> aji(bp* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (List<string>)gchandle.Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ajj(msclr.bk* pointer)
	{
		return ajm((bq*)pointer) != null;
	}

	internal unsafe static bq* ajk(bq* handle, AlertWindow t)
	{
		*(int*)handle = ((System.IntPtr)GCHandle.Alloc(t)).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void ajl(bq* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)handle = 0;
	}

	internal unsafe static AlertWindow ajm(bq* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (AlertWindow)gchandle.Target;
	}

	internal unsafe static uint ajn(std.bd* vector)
	{
		uint begin = (uint)(*(int*)((byte*)vector + 4));
		uint result;
		if (begin == 0u)
		{
			result = 0u;
		}
		else
		{
			// Capacity, measured to the end of storage rather than to the last used slot.
			result = (uint)((*(int*)((byte*)vector + 12) - (int)begin) >> 2);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ajp(std.bd* vector, uint _Capacity)
	{
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		*(int*)((byte*)vector + 12) = 0;
		bool result;
		// A zero capacity leaves all three pointers null and returns false.
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			// 1073741823 is 0x3FFFFFFF, the largest count whose byte size (count * 4) fits in 32
			// bits.
			if (_Capacity > 1073741823u)
			{
				akc();
			}
			UrlBlockStruct** storage = aku(_Capacity, null);
			*(int*)((byte*)vector + 4) = (int)storage;
			*(int*)((byte*)vector + 8) = (int)storage;
			*(int*)((byte*)vector + 12) = (int)_Capacity * 4 + (int)storage;
			result = true;
		}
		return result;
	}

	internal unsafe static void ajq(std.bd* vector)
	{
		uint begin = (uint)(*(int*)((byte*)vector + 4));
		if (begin != 0u)
		{
			delete((void*)begin);
		}
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		*(int*)((byte*)vector + 12) = 0;
	}

	internal unsafe static UrlBlockStruct** ajs(std.bd* result, UrlBlockStruct** _Ptr, uint _Count, UrlBlockStruct** _Val)
	{
		ald(_Ptr, _Count, _Val);
		// Returns the slot just past the last one filled.
		return (UrlBlockStruct**)((byte*)_Ptr + _Count * 4u);
	}

	[DebuggerStepThrough]
	internal unsafe static br* ajt(br* handle)
	{
		*(int*)handle = ((System.IntPtr)GCHandle.Alloc(null)).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void aju(br* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static br* ajv(br* handle, CAntiStalkware.delegate_proxy_type t)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = t;
		return handle;
	}

	internal unsafe static CAntiStalkware.delegate_proxy_type ajw(br* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (CAntiStalkware.delegate_proxy_type)gchandle.Target;
	}

	internal unsafe static CAntiStalkware.delegate_proxy_type ajx(br* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (CAntiStalkware.delegate_proxy_type)gchandle.Target;
	}

	internal unsafe static void ajy(std.bv* allocator, CRegEntry** _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal unsafe static void ajz(msclr.bi* pointer, List<SearchEngineStruct> _new_ptr)
	{
		// The old target is disposed only when it is replaced by a different object, so assigning
		// the current one again keeps it alive.
		if (aje((bo*)pointer) != _new_ptr)
		{
			if (ajb(pointer))
			{
				IDisposable disposable = aje((bo*)pointer) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			aki((bo*)pointer, _new_ptr);
		}
	}

	internal unsafe static void aka(msclr.bj* pointer, List<string> _new_ptr)
	{
		if (aji((bp*)pointer) != _new_ptr)
		{
			if (ajf(pointer))
			{
				IDisposable disposable = aji((bp*)pointer) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			akj((bp*)pointer, _new_ptr);
		}
	}

	internal unsafe static void akb(msclr.bk* pointer, AlertWindow _new_ptr)
	{
		if (ajm((bq*)pointer) != _new_ptr)
		{
			if (ajj(pointer))
			{
				IDisposable disposable = ajm((bq*)pointer);
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			akk((bq*)pointer, _new_ptr);
		}
	}

	internal unsafe static void akd(std.bm* allocator, UrlBlockStruct** _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal unsafe static std.bs* ake(std.bs* iterator, UrlBlockStruct** _Ptr, std._Container_base* _Pvector)
	{
		*(int*)iterator = 0;
		// An iterator may point anywhere from begin up to and including the last used slot, which
		// is the end position.
		if (_Pvector == null || (UrlBlockStruct**)(*(int*)((byte*)_Pvector + 4)) > _Ptr || _Ptr > (UrlBlockStruct**)(*(int*)((byte*)_Pvector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)iterator = (int)_Pvector;
		*(int*)((byte*)iterator + 4) = (int)_Ptr;
		return iterator;
	}

	internal unsafe static int akf(std.bs* iterator, std.bs* _Right)
	{
		uint container = (uint)(*(int*)iterator);
		// Both iterators must belong to the same container.
		if (container == 0u || (int)container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		// The distance is in elements, e.g. 12 bytes apart gives 3.
		return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)_Right + 4)) >> 2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool akg(std.bs* iterator, std.bs* _Right)
	{
		return !akm(iterator, _Right);
	}

	[DebuggerStepThrough]
	internal unsafe static bo* aki(bo* handle, List<SearchEngineStruct> t)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = t;
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static bp* akj(bp* handle, List<string> t)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = t;
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static bq* akk(bq* handle, AlertWindow t)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = t;
		return handle;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool akm(std.bs* iterator, std.bs* _Right)
	{
		uint container = (uint)(*(int*)iterator);
		if (container == 0u || (int)container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4);
	}

	internal unsafe static UrlBlockStruct** akr(std.bd* vector, UrlBlockStruct** _First, UrlBlockStruct** _Last, UrlBlockStruct** _Ptr)
	{
		return alj(_First, _Last, _Ptr, (std.bm*)vector);
	}

	internal unsafe static void aks(UrlBlockStruct** _First, UrlBlockStruct** _Last, UrlBlockStruct** _Val)
	{
		UrlBlockStruct** slot = _First;
		if (_First != _Last)
		{
			do
			{
				*slot = *_Val;
				slot += 1;
			}
			while (slot != _Last);
		}
	}

	internal unsafe static void akv(sbyte* _First, sbyte* _Last, std.random_access_iterator_tag tag)
	{
		if (_First < _Last)
		{
			do
			{
				// The pointers swap inward until they meet. With odd lengths the middle byte stays
				// put, so "abc" becomes "cba".
				_Last -= 1 / sizeof(sbyte);
				sbyte saved = *_First;
				*_First = *_Last;
				*_Last = saved;
				_First += 1 / sizeof(sbyte);
			}
			while (_First < _Last);
		}
	}

	internal unsafe static UrlBlockStruct** akx(UrlBlockStruct** _First, UrlBlockStruct** _Last, UrlBlockStruct** _Dest, std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
	{
		int count = (int)(((long)_Last - (long)_First) >> 2);
		int byteCount = count * 4;
		UrlBlockStruct** destEnd = (UrlBlockStruct**)((byte*)_Dest + byteCount);
		if (count > 0)
		{
			// memmove_s tolerates overlapping source and destination. The end pointer is returned
			// even when nothing is moved.
			memmove_s(_Dest, (uint)byteCount, _First, (uint)byteCount);
		}
		return destEnd;
	}
}
