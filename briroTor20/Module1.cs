/*
 * Supports a module that mixes native and managed code, keeping its load and unload state across
 * application domains and holding managed objects (an error message, lists, an alert window, a
 * delegate proxy) for native structures through GC handles stored as 32-bit integers.
 * LanguageSupportInitialize counts the domain in AllDomainsCount and records an error message
 * before each step, so a failure can be reported and undone. Unload and cleanup each decrement
 * that count, and whichever takes it to zero also tears down the default-domain state. The rest
 * works on raw 32-bit layouts: vectors keep begin, end and capacity-end pointers at offsets 4, 8
 * and 12 with 4-byte elements, alongside URL block comparison, wildcard matching and an on/off
 * switch driven by two events.
 */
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
	/// <summary>
	/// Returns true when __native_dllmain_reason is unset, or when __native_vcclrit_reason is set.
	/// Otherwise it returns false only while the dllmain reason is 0 or 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NativeDllIsSafeForManagedCode()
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

	internal unsafe static int DefaultDomainDoNothing(void* cookie)
	{
		// Has no effect on any state here; the caller always gets 0.
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DefaultDomainNeedsInitialization()
	{
		// Initialization is needed if a per-process part exists but has not run, or a native part
		// exists, has not run and native startup is still in the uninitialized state.
		return (DefaultDomainHasPerProcess() && !DefaultDomainInitializedPerProcess) || (DefaultDomainHasNative() && !DefaultDomainInitializedNative && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	internal static void InitCurrentDomainInitialized()
	{
		// While this is 0, LanguageSupportDomainUnload does nothing.
		CurrentDomainInitialized = 0;
	}

	internal static void InitCurrentDomainUninitialized()
	{
		// Starting at 0 lets the Interlocked.Exchange in LanguageSupportDomainUnload succeed
		// exactly once.
		CurrentDomainUninitialized = 0;
	}

	internal static void InitCurrentDomainIsDefaultDomain()
	{
		CurrentDomainIsDefaultDomain = false;
	}

	internal static void InitCurrentDomainInitializedVtables()
	{
		CurrentDomainInitializedVtables = 0;
	}

	internal static void InitCurrentDomainInitializedNative()
	{
		CurrentDomainInitializedNative = 0;
	}

	internal static void InitCurrentDomainInitializedPerProcess()
	{
		CurrentDomainInitializedPerProcess = 0;
	}

	internal static void InitCurrentDomainInitializedPerAppDomain()
	{
		CurrentDomainInitializedPerAppDomain = 0;
	}

	internal unsafe static void LanguageSupportInitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		// The message is stored before the step runs, so if DefaultDomainInitialize throws,
		// GetErrorMessage in LanguageSupportInitialize names this step.
		SetErrorMessage((gcroot_String*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		DefaultDomainInitialize();
	}

	[DebuggerStepThrough]
	internal unsafe static void LanguageSupportInitializeUninitializer(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		SetErrorMessage((gcroot_String*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		// Registers LanguageSupportDomainUnload so domain unload runs the exit callbacks and drops
		// this domain from AllDomainsCount.
		ModuleUninitializerAddHandler(new EventHandler(LanguageSupportDomainUnload));
	}

	internal static void LanguageSupportUninitializeAppDomain()
	{
		_app_exit_callback();
	}

	internal unsafe static int LanguageSupport_UninitializeDefaultDomain(void* cookie)
	{
		// Runs the exit callbacks, then clears the per-process flag. The C runtime is shut down
		// only when native startup was done from a static constructor; after _cexit the startup
		// state returns to uninitialized, so DefaultDomainNeedsInitialization can report true
		// again.
		_exit_callback();
		DefaultDomainInitializedPerProcess = false;
		if (DefaultDomainInitializedNativeFromCCTOR)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			DefaultDomainInitializedNativeFromCCTOR = false;
		}
		DefaultDomainInitializedNative = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void LanguageSupportDomainUnload(object source, EventArgs arguments)
	{
		// Exchange on CurrentDomainUninitialized lets only the first unload event through. Repeated
		// or concurrent unload notifications then cannot run the exit callbacks twice.
		if (CurrentDomainInitialized != 0)
		{
			if (Interlocked.Exchange(ref CurrentDomainUninitialized, 1) == 0)
			{
				// Whichever caller takes AllDomainsCount to zero runs
				// LanguageSupportUninitializeDefaultDomain.
				bool lastDomain = Interlocked.Decrement(ref AllDomainsCount) == 0;
				_app_exit_callback();
				if (lastDomain)
				{
					LanguageSupportUninitializeDefaultDomain();
				}
			}
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void LanguageSupportCleanup(CrtImplementationDetails.LanguageSupport* languageSupport, Exception innerException)
	{
		try
		{
			// Undoes the increment made in LanguageSupportInitialize. Any exception from the
			// teardown is wrapped together with the load failure that led here.
			bool lastDomain = Interlocked.Decrement(ref AllDomainsCount) == 0;
			LanguageSupportUninitializeAppDomain();
			if (lastDomain)
			{
				LanguageSupportUninitializeDefaultDomain();
			}
		}
		catch (Exception ex)
		{
			ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void LanguageSupportInitialize(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		// Tracks whether AllDomainsCount was raised, so cleanup decrements it only after a
		// matching increment.
		bool incremented = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetErrorMessage((gcroot_String*)languageSupport, "The C++ module failed to load.\n");
			// The increment and the flag sit in a finally block of a constrained region, which a
			// thread abort cannot split, so the count and the incremented flag stay in step.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref AllDomainsCount);
				incremented = true;
			}
			// Any exception thrown here reaches the handlers below, which clean up and rethrow it
			// as a module load exception.
			LanguageSupport_Initialize(languageSupport);
		}
		catch (Exception innerException)
		{
			if (incremented)
			{
				LanguageSupportCleanup(languageSupport, innerException);
			}
			// GetErrorMessage returns the text last stored by SetErrorMessage, so the report names the step that failed.
			ThrowModuleLoadException(GetErrorMessage((gcroot_String*)languageSupport), innerException);
		}
		catch
		{
			if (incremented)
			{
				LanguageSupportCleanup(languageSupport, null);
			}
			ThrowModuleLoadException(GetErrorMessage((gcroot_String*)languageSupport), null);
		}
	}

	internal unsafe static CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		// Must run before SetErrorMessage or GetErrorMessage, which read the handle this stores in
		// the structure's first four bytes.
		InitErrorMessageRoot((gcroot_String*)languageSupport);
		return languageSupport;
	}

	internal unsafe static void LanguageSupportDestroy(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		// Frees the handle made in LanguageSupportConstruct; the two calls must be paired.
		FreeErrorMessageRoot((gcroot_String*)languageSupport);
	}

	[DebuggerStepThrough]
	internal unsafe static gcroot_String* InitErrorMessageRoot(gcroot_String* handle)
	{
		// Allocates a handle with a null target and keeps its value as an int in the structure.
		// SetErrorMessage later replaces the target, so the message stays reachable from native
		// memory.
		GCHandle gchandle = GCHandle.Alloc(null);
		*(int*)handle = ((System.IntPtr)gchandle).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeErrorMessageRoot(gcroot_String* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		// Zeroing the slot after Free marks the root as empty.
		gchandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static gcroot_String* SetErrorMessage(gcroot_String* handle, string text)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		// Swaps only the handle's target; the handle value stored in the structure stays the same.
		gchandle.Target = text;
		return handle;
	}

	internal unsafe static string GetErrorMessage(gcroot_String* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (string)gchandle.Target;
	}

	internal unsafe static void RegisterAppDomainExitDestructor()
	{
		// Adds AppDomainExitDestructor to the list of functions run at application-domain exit.
		_atexit_m_appdomain((delegate*<void>)(&AppDomainExitDestructor));
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __alloc_global_lock()
	{
		// AtExitLockAddRef is tried once, and AtExitLockIsInitialized is asked again for the final answer.
		if (!AtExitLockIsInitialized())
		{
			AtExitLockAddRef();
		}
		return AtExitLockIsInitialized();
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result;
		if (__alloc_global_lock())
		{
			// 128 bytes hold 32 entries of 4 bytes, so __exit_list_size is 32. Begin and end start
			// equal, which means the list is empty, and the begin pointer is stored encoded.
			IntPtr exitList = Marshal.AllocHGlobal(128);
			__onexitbegin_m = (delegate*<void>*)_encode_pointer(exitList.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32u;
			result = 1;
		}
		else
		{
			// Unlike _initatexit_app_domain, this reports 0 when __alloc_global_lock fails.
			result = 0;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		// Returns 1 whether or not the lock and list were set up.
		if (__alloc_global_lock())
		{
			IntPtr exitList = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(exitList.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal unsafe static ValueType AtExitLock_Handle(CrtImplementationDetails.AtExitLock* handle)
	{
		// A zero slot means no handle was made, and the method returns null without touching
		// GCHandle.
		uint handleValue = (uint)(*(int*)handle);
		if (handleValue != 0u)
		{
			return (ValueType)GCHandle.FromIntPtr(new IntPtr(handleValue)).Target;
		}
		return null;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle ThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ThisModuleResolveMethod(delegate*<void*> methodToken)
	{
		// The pointer value is taken as a metadata method token of this module and resolved to the
		// native entry point of that method.
		IntPtr functionPointer = ThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// Compares the element lists at offset 1076 pairwise with StdStringCompare. It returns the first nonzero
	/// result. It returns -1 when the first list runs out while the second still has elements. It
	/// returns 0 once the second list is exhausted, even if the first is longer.
	/// </summary>
	internal unsafe static int CompareUrlBlocks(UrlBlockStruct* Struct1, UrlBlockStruct* Struct2)
	{
		CPointerArray* firstArray = (CPointerArray*)(*(int*)((byte*)Struct1 + 1076));
		CPointerArray* secondArray = (CPointerArray*)(*(int*)((byte*)Struct2 + 1076));
		uint firstCount = GetPointerArraySize(firstArray);
		uint secondCount = GetPointerArraySize(secondArray);
		// Example: the first list holds two strings and the second holds three, with the first two
		// equal. At index 2 the second list is not yet exhausted but the first is, so the loop
		// breaks and -1 is returned.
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
			void* lhs = GetPointer(firstArray, index);
			void* rhs = GetPointer(secondArray, index);
			int comparison = StdStringCompare((std.basic_string_char*)lhs, (std.basic_string_char*)rhs);
			if (comparison != 0)
			{
				return comparison;
			}
		}
		return -1;
	}

	internal unsafe static uint ShowAlertWindowThread(void* Param)
	{
		// The managed window root sits 160 bytes into the parameter block.
		void* windowRoot = (byte*)Param + 160;
		// ShowDialog blocks this thread until the window closes. Resetting to null then disposes
		// the window and empties the root, so each shown window is released once.
		GetAlertWindow((gcroot_AlertWindow*)windowRoot).ShowDialog();
		ResetAlertWindow((msclr.auto_gcroot_AlertWindow*)windowRoot, null);
		return 0u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UrlBlockLess(UrlBlockStruct* Bs1, UrlBlockStruct* Bs2)
	{
		// True only for an exact -1 from CompareUrlBlocks.
		return CompareUrlBlocks(Bs1, Bs2) == -1;
	}

	internal unsafe static void EnableAntiStalkware(CAntiStalkware* self, int Enable)
	{
		// Offset 184 holds the enabled state; a call with the same value changes nothing. Any
		// nonzero Enable is stored as 1, so Enable 2 with a stored 1 is also a no-op.
		if (*(int*)((byte*)self + 184) != Enable)
		{
			if (Enable != 0)
			{
				*(int*)((byte*)self + 184) = 1;
				// Enabling signals the event at offset 44 and resets the one at 48. Disabling does
				// the reverse, so after a change only the event for the new state is signaled.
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

	internal unsafe static void DeleteUrlBlocks(CAntiStalkware* self, std.vector_UrlBlockStruct* Vector)
	{
		uint count = VectorSize(Vector);
		for (uint index = 0u; index < count; index += 1)
		{
			// Each element is a pointer to a block. Null entries are skipped, and each other block
			// is destroyed and freed because flag 1 is passed.
			UrlBlockStruct* block = (UrlBlockStruct*)(*(int*)VectorAt(Vector, index));
			if (block != null)
			{
				DeleteUrlBlock(block, 1u);
			}
		}
		// Releases the vector's own storage after every block it pointed to has been freed.
		VectorReleaseStorage(Vector);
	}

	internal unsafe static void* DeleteUrlBlock(UrlBlockStruct* block, uint flags)
	{
		DestroyUrlBlock(block);
		// Bit 1 of flags decides whether the memory is freed after destruction; without it only
		// the destructor work is done. The same pointer is returned either way.
		if ((flags & 1u) != 0u)
		{
			delete(block);
		}
		return block;
	}

	internal unsafe static void* DeleteCleanupObject(CleanupObjectStruct* cleanupObject, uint flags)
	{
		DestroyCleanupObject(cleanupObject);
		if ((flags & 1u) != 0u)
		{
			delete(cleanupObject);
		}
		return cleanupObject;
	}

	internal unsafe static void* CStringDelete(ATL.CString* str, uint flags)
	{
		CStringDestroy(str);
		if ((flags & 1u) != 0u)
		{
			delete(str);
		}
		return str;
	}

	internal unsafe static void OnOverlappedCompletion(uint dwErrorCode, uint dwNumberOfBytesTransfered, _OVERLAPPED* lpOverlapped)
	{
		// The owning object is read from 16 bytes into the overlapped structure. Its field at 192
		// is cleared before the next request is issued.
		CAntiStalkware* owner = (CAntiStalkware*)(*(int*)((byte*)lpOverlapped + 16));
		*(int*)((byte*)owner + 192) = 0;
		IssueNextRequest(owner, 0);
	}

	internal unsafe static int WildcardMatch(CAntiStalkware* self, sbyte* wild, sbyte* @string)
	{
		// When the field at offset 128 is zero, matching is switched off and every string counts
		// as a non-match.
		if (*(int*)((byte*)self + 128) == 0)
		{
			return 0;
		}
		sbyte* resumeWild = null;
		sbyte* resumeString = null;
		// Matches characters one to one until the first '*' (42), with '?' (63) matching any
		// single character.
		while (*@string != 0 && *wild != 42)
		{
			if (*wild != *@string && *wild != 63)
			{
				return 0;
			}
			wild += 1;
			@string += 1;
		}
		// On '*' it remembers the pattern position after the star and the string position one past
		// the current one. A later mismatch rewinds to those, so the star takes one more
		// character. Example: "a*c" against "abc" first fails 'c' against 'b', then retries from
		// 'c' and matches.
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
				wild = resumeWild;
				@string = resumeString;
				resumeString += 1;
			}
		}
		// Stars left over at the end of the pattern can match nothing, so they are skipped. The
		// match succeeds only if the pattern is then used up.
		while (*wild == 42)
		{
			wild += 1;
		}
		return (*wild != 0) ? 0 : 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CStringEquals(ATL.CString* str1, ATL.CString* str2)
	{
		// Equality means the comparison returns 0; the second string is compared through its
		// character buffer.
		return CStringCompare(str1, CStringGetString((ATL.CSimpleString*)str2)) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CStringEquals(ATL.CString* str1, sbyte* psz2)
	{
		return CStringCompare(str1, psz2) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CStringNotEquals(ATL.CString* str1, ATL.CString* str2)
	{
		return CStringCompare(str1, CStringGetString((ATL.CSimpleString*)str2)) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CStringNotEquals(ATL.CString* str1, sbyte* psz2)
	{
		return CStringCompare(str1, psz2) != 0;
	}

	internal unsafe static void VectorDestroy_CRegEntry(std.vector_CRegEntry* vector)
	{
		VectorTidy_CRegEntry(vector);
	}

	internal unsafe static uint VectorSize_CRegEntry(std.vector_CRegEntry* vector)
	{
		// A null begin means no storage, and the size is 0. Otherwise the size is the byte
		// distance from begin to end divided by 4. Example: begin 4000 and end 4012 give 3.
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

	internal unsafe static CRegEntry** VectorAt_CRegEntry(std.vector_CRegEntry* vector, uint _Pos)
	{
		// An index at or past the size goes to the invalid-parameter handler before the address
		// begin + index × 4 is formed.
		if (_Pos >= VectorSize_CRegEntry(vector))
		{
			_invalid_parameter_noinfo();
		}
		return (CRegEntry**)((int)(_Pos * 4u) + *(int*)((byte*)vector + 4));
	}

	internal unsafe static msclr.auto_gcroot_List_SearchEngineStruct* InitAutoSearchEngines(msclr.auto_gcroot_List_SearchEngineStruct* result, List<SearchEngineStruct> _ptr)
	{
		// Wraps the list in a new GC handle held in the auto root.
		InitSearchEnginesRoot((gcroot_List_SearchEngineStruct*)result, _ptr);
		return result;
	}

	internal unsafe static msclr.auto_gcroot_List_SearchEngineStruct* AssignAutoSearchEngines(msclr.auto_gcroot_List_SearchEngineStruct* pointer, List<SearchEngineStruct> _right)
	{
		// Replaces the held list, disposing the old one if it is disposable; assigning the list
		// already held changes nothing.
		ResetSearchEngines(pointer, _right);
		return pointer;
	}

	internal unsafe static List<SearchEngineStruct> GetAutoSearchEngines(msclr.auto_gcroot_List_SearchEngineStruct* pointer)
	{
		return GetSearchEngines((gcroot_List_SearchEngineStruct*)pointer);
	}

	internal unsafe static List<SearchEngineStruct> GetAutoSearchEnginesTarget(msclr.auto_gcroot_List_SearchEngineStruct* pointer)
	{
		return GetSearchEngines((gcroot_List_SearchEngineStruct*)pointer);
	}

	internal unsafe static msclr.auto_gcroot_List_string* InitAutoStringList(msclr.auto_gcroot_List_string* result, List<string> _ptr)
	{
		InitStringListRoot((gcroot_List_string*)result, _ptr);
		return result;
	}

	internal unsafe static msclr.auto_gcroot_List_string* AssignAutoStringList(msclr.auto_gcroot_List_string* pointer, List<string> _right)
	{
		ResetStringList(pointer, _right);
		return pointer;
	}

	internal unsafe static List<string> GetAutoStringList(msclr.auto_gcroot_List_string* pointer)
	{
		return GetStringList((gcroot_List_string*)pointer);
	}

	internal unsafe static List<string> GetAutoStringListTarget(msclr.auto_gcroot_List_string* pointer)
	{
		return GetStringList((gcroot_List_string*)pointer);
	}

	internal unsafe static msclr.auto_gcroot_AlertWindow* InitAutoAlertWindow(msclr.auto_gcroot_AlertWindow* result, AlertWindow _ptr)
	{
		InitAlertWindowRoot((gcroot_AlertWindow*)result, _ptr);
		return result;
	}

	internal unsafe static std.vector_UrlBlockStruct* VectorConstruct(std.vector_UrlBlockStruct* result)
	{
		// With capacity 0, VectorBuy only zeroes the three pointers, which leaves an empty vector
		// with no storage.
		VectorBuy(result, 0u);
		return result;
	}

	internal unsafe static void VectorDestroy(std.vector_UrlBlockStruct* vector)
	{
		VectorTidy(vector);
	}

	internal unsafe static std._Vector_iterator_UrlBlockStruct* VectorBegin(std.vector_UrlBlockStruct* vector, std._Vector_iterator_UrlBlockStruct* result)
	{
		// The iterator is checked against the vector and bound to it, starting at the begin
		// pointer at offset 4.
		VectorConstIteratorConstruct((std._Vector_const_iterator_UrlBlockStruct*)result, (UrlBlockStruct**)(*(int*)((byte*)vector + 4)), (std._Container_base*)vector);
		return result;
	}

	internal unsafe static std._Vector_iterator_UrlBlockStruct* VectorEnd(std.vector_UrlBlockStruct* vector, std._Vector_iterator_UrlBlockStruct* result)
	{
		// Same as VectorBegin but uses the end pointer at offset 8, which lies one past the last
		// element.
		VectorConstIteratorConstruct((std._Vector_const_iterator_UrlBlockStruct*)result, (UrlBlockStruct**)(*(int*)((byte*)vector + 8)), (std._Container_base*)vector);
		return result;
	}

	internal unsafe static uint VectorSize(std.vector_UrlBlockStruct* vector)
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

	internal unsafe static UrlBlockStruct** VectorAt(std.vector_UrlBlockStruct* vector, uint _Pos)
	{
		if (_Pos >= VectorSize(vector))
		{
			_invalid_parameter_noinfo();
		}
		return (UrlBlockStruct**)((int)(_Pos * 4u) + *(int*)((byte*)vector + 4));
	}

	internal unsafe static CAntiStalkware.delegate_proxy_type GetAntiStalkwareProxy(msclr.delegate_map.@internal.delegate_proxy_factory_CAntiStalkware* delegateMap, CAntiStalkware* pNativeTarget)
	{
		// The cached proxy lives in a GC root four bytes into the map.
		gcroot_CAntiStalkware_delegate_proxy_type* proxyRoot = (gcroot_CAntiStalkware_delegate_proxy_type*)((byte*)delegateMap + 4);
		CAntiStalkware.delegate_proxy_type proxy = GetAntiStalkwareDelegate(proxyRoot);
		CAntiStalkware.delegate_proxy_type result;
		// The proxy is created on first use only; every later call returns the same delegate from
		// the root.
		if (proxy == null)
		{
			SetAntiStalkwareDelegate(proxyRoot, new CAntiStalkware.delegate_proxy_type(pNativeTarget));
			result = GetAntiStalkwareDelegate(proxyRoot);
		}
		else
		{
			result = proxy;
		}
		return result;
	}

	internal unsafe static void VectorTidy_CRegEntry(std.vector_CRegEntry* vector)
	{
		// Frees the storage if any and zeroes begin, end and capacity-end, so later size checks
		// see an empty vector.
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
	internal unsafe static bool HasSearchEngines(msclr.auto_gcroot_List_SearchEngineStruct* pointer)
	{
		// The auto root counts as empty when its handle's target is null.
		return GetSearchEngines((gcroot_List_SearchEngineStruct*)pointer) != null;
	}

	internal unsafe static gcroot_List_SearchEngineStruct* InitSearchEnginesRoot(gcroot_List_SearchEngineStruct* handle, List<SearchEngineStruct> t)
	{
		*(int*)handle = ((System.IntPtr)GCHandle.Alloc(t)).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeSearchEnginesRoot(gcroot_List_SearchEngineStruct* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		// Zeroing the slot after Free marks the root as empty.
		gchandle.Free();
		*(int*)handle = 0;
	}

	internal unsafe static List<SearchEngineStruct> GetSearchEngines(gcroot_List_SearchEngineStruct* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (List<SearchEngineStruct>)gchandle.Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasStringList(msclr.auto_gcroot_List_string* pointer)
	{
		return GetStringList((gcroot_List_string*)pointer) != null;
	}

	internal unsafe static gcroot_List_string* InitStringListRoot(gcroot_List_string* handle, List<string> t)
	{
		*(int*)handle = ((System.IntPtr)GCHandle.Alloc(t)).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeStringListRoot(gcroot_List_string* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)handle = 0;
	}

	internal unsafe static List<string> GetStringList(gcroot_List_string* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (List<string>)gchandle.Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasAlertWindow(msclr.auto_gcroot_AlertWindow* pointer)
	{
		return GetAlertWindow((gcroot_AlertWindow*)pointer) != null;
	}

	internal unsafe static gcroot_AlertWindow* InitAlertWindowRoot(gcroot_AlertWindow* handle, AlertWindow t)
	{
		*(int*)handle = ((System.IntPtr)GCHandle.Alloc(t)).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeAlertWindowRoot(gcroot_AlertWindow* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)handle = 0;
	}

	internal unsafe static AlertWindow GetAlertWindow(gcroot_AlertWindow* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (AlertWindow)gchandle.Target;
	}

	internal unsafe static uint VectorCapacity(std.vector_UrlBlockStruct* vector)
	{
		uint begin = (uint)(*(int*)((byte*)vector + 4));
		uint result;
		if (begin == 0u)
		{
			result = 0u;
		}
		else
		{
			// Uses the capacity-end pointer at offset 12 instead of end. Example: begin 4000 and
			// capacity-end 4032 give room for 8.
			result = (uint)((*(int*)((byte*)vector + 12) - (int)begin) >> 2);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VectorBuy(std.vector_UrlBlockStruct* vector, uint _Capacity)
	{
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		*(int*)((byte*)vector + 12) = 0;
		bool result;
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			// 1073741823 is the largest count whose byte size, at 4 bytes per element, still fits
			// in 32 bits; larger requests go to VectorXlen.
			if (_Capacity > 1073741823u)
			{
				VectorXlen();
			}
			// Begin and end both point at the new block, so size starts at 0. Capacity-end is
			// capacity × 4 bytes further on; for capacity 8 that is 32 bytes past begin.
			UrlBlockStruct** storage = AllocatorAllocate(_Capacity, null);
			*(int*)((byte*)vector + 4) = (int)storage;
			*(int*)((byte*)vector + 8) = (int)storage;
			*(int*)((byte*)vector + 12) = (int)_Capacity * 4 + (int)storage;
			result = true;
		}
		return result;
	}

	internal unsafe static void VectorTidy(std.vector_UrlBlockStruct* vector)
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

	internal unsafe static UrlBlockStruct** VectorUfill(std.vector_UrlBlockStruct* result, UrlBlockStruct** _Ptr, uint _Count, UrlBlockStruct** _Val)
	{
		StdFillN(_Ptr, _Count, _Val);
		// Returns the slot just after the filled range, which is count × 4 bytes past the start.
		return (UrlBlockStruct**)((byte*)_Ptr + _Count * 4u);
	}

	[DebuggerStepThrough]
	internal unsafe static gcroot_CAntiStalkware_delegate_proxy_type* InitAntiStalkwareDelegateRoot(gcroot_CAntiStalkware_delegate_proxy_type* handle)
	{
		*(int*)handle = ((System.IntPtr)GCHandle.Alloc(null)).ToInt32();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeAntiStalkwareDelegateRoot(gcroot_CAntiStalkware_delegate_proxy_type* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static gcroot_CAntiStalkware_delegate_proxy_type* SetAntiStalkwareDelegate(gcroot_CAntiStalkware_delegate_proxy_type* handle, CAntiStalkware.delegate_proxy_type t)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = t;
		return handle;
	}

	internal unsafe static CAntiStalkware.delegate_proxy_type GetAntiStalkwareDelegate(gcroot_CAntiStalkware_delegate_proxy_type* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (CAntiStalkware.delegate_proxy_type)gchandle.Target;
	}

	internal unsafe static CAntiStalkware.delegate_proxy_type GetAntiStalkwareDelegateTarget(gcroot_CAntiStalkware_delegate_proxy_type* handle)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		return (CAntiStalkware.delegate_proxy_type)gchandle.Target;
	}

	internal unsafe static void AllocatorDeallocate_CRegEntry(std.allocator_CRegEntry* allocator, CRegEntry** _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal unsafe static void ResetSearchEngines(msclr.auto_gcroot_List_SearchEngineStruct* pointer, List<SearchEngineStruct> _new_ptr)
	{
		// Assigning the object already held is a no-op, so it is never disposed while still in
		// use. Otherwise the old object is disposed if it is disposable, and then the new one is
		// stored.
		if (GetSearchEngines((gcroot_List_SearchEngineStruct*)pointer) != _new_ptr)
		{
			if (HasSearchEngines(pointer))
			{
				IDisposable disposable = GetSearchEngines((gcroot_List_SearchEngineStruct*)pointer) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			SetSearchEngines((gcroot_List_SearchEngineStruct*)pointer, _new_ptr);
		}
	}

	internal unsafe static void ResetStringList(msclr.auto_gcroot_List_string* pointer, List<string> _new_ptr)
	{
		if (GetStringList((gcroot_List_string*)pointer) != _new_ptr)
		{
			if (HasStringList(pointer))
			{
				IDisposable disposable = GetStringList((gcroot_List_string*)pointer) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			SetStringList((gcroot_List_string*)pointer, _new_ptr);
		}
	}

	internal unsafe static void ResetAlertWindow(msclr.auto_gcroot_AlertWindow* pointer, AlertWindow _new_ptr)
	{
		// Same replacement rule as for the lists. A null new value disposes the current window and
		// leaves the root empty, which is how ShowAlertWindowThread releases it.
		if (GetAlertWindow((gcroot_AlertWindow*)pointer) != _new_ptr)
		{
			if (HasAlertWindow(pointer))
			{
				IDisposable disposable = GetAlertWindow((gcroot_AlertWindow*)pointer);
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			SetAlertWindow((gcroot_AlertWindow*)pointer, _new_ptr);
		}
	}

	internal unsafe static void AllocatorDeallocate(std.allocator_UrlBlockStruct* allocator, UrlBlockStruct** _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal unsafe static std._Vector_const_iterator_UrlBlockStruct* VectorConstIteratorConstruct(std._Vector_const_iterator_UrlBlockStruct* iterator, UrlBlockStruct** _Ptr, std._Container_base* _Pvector)
	{
		*(int*)iterator = 0;
		// The iterator is zeroed first. A null container, or a position outside begin..end
		// inclusive, goes to the invalid-parameter handler before the container and position are
		// stored at offsets 0 and 4.
		if (_Pvector == null || (UrlBlockStruct**)(*(int*)((byte*)_Pvector + 4)) > _Ptr || _Ptr > (UrlBlockStruct**)(*(int*)((byte*)_Pvector + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)iterator = (int)_Pvector;
		*(int*)((byte*)iterator + 4) = (int)_Ptr;
		return iterator;
	}

	internal unsafe static int VectorConstIteratorDifference(std._Vector_const_iterator_UrlBlockStruct* iterator, std._Vector_const_iterator_UrlBlockStruct* _Right)
	{
		uint container = (uint)(*(int*)iterator);
		// Both iterators must belong to the same non-null container. The byte gap is then divided
		// by 4, so positions 12 bytes apart give 3.
		if (container == 0u || (int)container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)_Right + 4)) >> 2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VectorConstIteratorNotEquals(std._Vector_const_iterator_UrlBlockStruct* iterator, std._Vector_const_iterator_UrlBlockStruct* _Right)
	{
		return !VectorConstIteratorEquals(iterator, _Right);
	}

	[DebuggerStepThrough]
	internal unsafe static gcroot_List_SearchEngineStruct* SetSearchEngines(gcroot_List_SearchEngineStruct* handle, List<SearchEngineStruct> t)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = t;
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static gcroot_List_string* SetStringList(gcroot_List_string* handle, List<string> t)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = t;
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static gcroot_AlertWindow* SetAlertWindow(gcroot_AlertWindow* handle, AlertWindow t)
	{
		System.IntPtr value = new System.IntPtr(*(int*)handle);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = t;
		return handle;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VectorConstIteratorEquals(std._Vector_const_iterator_UrlBlockStruct* iterator, std._Vector_const_iterator_UrlBlockStruct* _Right)
	{
		uint container = (uint)(*(int*)iterator);
		// Iterators from different containers, or an unbound iterator, go to the invalid-parameter
		// handler instead of being compared.
		if (container == 0u || (int)container != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4);
	}

	internal unsafe static UrlBlockStruct** VectorUcopy(std.vector_UrlBlockStruct* vector, UrlBlockStruct** _First, UrlBlockStruct** _Last, UrlBlockStruct** _Ptr)
	{
		// The vector itself is passed as the allocator for the copy.
		return StdUninitializedCopy(_First, _Last, _Ptr, (std.allocator_UrlBlockStruct*)vector);
	}

	internal unsafe static void StdFill(UrlBlockStruct** _First, UrlBlockStruct** _Last, UrlBlockStruct** _Val)
	{
		UrlBlockStruct** slot = _First;
		// Each slot from _First up to, but not including, _Last receives the same value; an empty
		// range is left untouched.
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

	internal unsafe static void StdReverse(sbyte* _First, sbyte* _Last, std.random_access_iterator_tag tag)
	{
		// _Last is an exclusive end, so it is stepped back before each swap. Example: "abc" swaps
		// 'a' and 'c', the pointers then meet at 'b', and the result is "cba".
		if (_First < _Last)
		{
			do
			{
				_Last -= 1 / sizeof(sbyte);
				sbyte saved = *_First;
				*_First = *_Last;
				*_Last = saved;
				_First += 1 / sizeof(sbyte);
			}
			while (_First < _Last);
		}
	}

	internal unsafe static UrlBlockStruct** StdCopy(UrlBlockStruct** _First, UrlBlockStruct** _Last, UrlBlockStruct** _Dest, std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
	{
		// The element count comes from the byte distance divided by 4. memmove_s copies count × 4
		// bytes and allows the ranges to overlap. With no elements nothing is copied, and the
		// returned end equals _Dest.
		int count = (int)(((long)_Last - (long)_First) >> 2);
		int byteCount = count * 4;
		UrlBlockStruct** destEnd = (UrlBlockStruct**)((byte*)_Dest + byteCount);
		if (count > 0)
		{
			memmove_s(_Dest, (uint)byteCount, _First, (uint)byteCount);
		}
		return destEnd;
	}
}
