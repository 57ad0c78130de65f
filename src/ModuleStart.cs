using System;
using System.Runtime.InteropServices;

/// <summary>
/// The module start and stop that the C++/CLI runtime compiles into every mixed module: the user
/// count, the native start-up state and the two exit lists that LanguageSupportInitialize and
/// DomainUnload work on.
/// </summary>
internal partial class Module1
{
    /// <summary>How many users the module has; DomainUnload and LanguageSupportCleanup count it down.</summary>
    internal static int userCount;

    /// <summary>Set by InitializeNativeAndPerProcess, cleared by NativeExitCallback.</summary>
    internal static bool perProcessInitialized;

    internal static bool nativeInitialized;

    /// <summary>This module ran the native start-up itself, so its exit has to run _cexit.</summary>
    internal static bool nativeStartedHere;

    /// <summary>Module exit list: encoded begin and end pointers and its capacity in four-byte units.</summary>
    internal static unsafe delegate*<void>* __onexitbegin_m;

    internal static unsafe delegate*<void>* __onexitend_m;

    internal static uint __exit_list_size;

    internal static uint __native_dllmain_reason = uint.MaxValue;

    internal static uint __native_vcclrit_reason = uint.MaxValue;

    internal static __enative_startup_state __native_startup_state;

    /// <summary>
    /// The process has a per-process part only in its default domain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasPerProcess()
    {
        return AppDomain.CurrentDomain.IsDefaultAppDomain();
    }

    /// <summary>
    /// Native initialization falls to this module when DllMain did not already do it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasNative()
    {
        return ShouldRunNativeInit();
    }

    /// <summary>
    /// Initializes the default domain: the native part once, through EnsureNativeStartup, and
    /// the per-process part. nativeStartedHere records that this module started the native part.
    /// </summary>
    internal static void InitializeNativeAndPerProcess()
    {
        if (HasNative() && !nativeInitialized)
        {
            bool wasUninitialized = __native_startup_state == __enative_startup_state.__uninitialized;
            if (!EnsureNativeStartup())
            {
                throw new InvalidOperationException("native start-up did not complete");
            }
            nativeStartedHere = wasUninitialized;
            nativeInitialized = true;
        }
        if (HasPerProcess())
        {
            perProcessInitialized = true;
        }
    }

    /// <summary>
    /// Native start-up: moves the state from uninitialized through initializing to initialized.
    /// A start found initializing is another one under way, and is left to finish.
    /// </summary>
    internal static void RunNativeStartup()
    {
        if (__native_startup_state == __enative_startup_state.__uninitialized)
        {
            __native_startup_state = __enative_startup_state.__initializing;
            __native_startup_state = __enative_startup_state.__initialized;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeStartupDone()
    {
        return __native_startup_state == __enative_startup_state.__initialized;
    }

    /// <summary>
    /// LanguageSupportInitialize's main work. Each step stages its own failure message in the
    /// handle cell before it runs.
    /// </summary>
    internal unsafe static void LanguageSupportInitializeCore(CrtImplementationDetails.LanguageSupport* pLanguageSupport)
    {
        coreProgressState = CrtImplementationDetails.Progress.State.Started;
        if (NeedsModuleInitialization())
        {
            domainProgressState = CrtImplementationDetails.Progress.State.Started;
            InitializeDefaultDomain(pLanguageSupport);
            domainProgressState = CrtImplementationDetails.Progress.State.Completed;
        }
        registrationProgressState = CrtImplementationDetails.Progress.State.Started;
        GCHandleCellAssign((GCHandleCell*)pLanguageSupport, "The C++ module failed to load during native initialization.\n");
        if (_initatexit_m() == 0)
        {
            throw new InvalidOperationException("the module exit list was not created");
        }
        RegisterExitHandler();
        GCHandleCellAssign((GCHandleCell*)pLanguageSupport, "The C++ module failed to load during appdomain initialization.\n");
        _initatexit_app_domain();
        RegisterAppDomainExit();
        registrationProgressState = CrtImplementationDetails.Progress.State.Completed;
        unloadProgressState = CrtImplementationDetails.Progress.State.Started;
        InitializeUninitializer(pLanguageSupport);
        exitCallbackEnabled = 1;
        unloadProgressState = CrtImplementationDetails.Progress.State.Completed;
        coreProgressState = CrtImplementationDetails.Progress.State.Completed;
    }

    /// <summary>
    /// Uninitializes the default domain when its last user is gone: the native exit callback.
    /// </summary>
    internal unsafe static void UninitializeDefaultDomain()
    {
        if (HasPerProcess())
        {
            NativeExitCallback(null);
        }
    }

    /// <summary>
    /// Module exit handler: destroys the application object.
    /// </summary>
    internal unsafe static void DestroyTheApp()
    {
        if (theApp != 0)
        {
            DestroyWinApp((CWinApp*)theApp);
            theApp = 0;
        }
    }

    /// <summary>
    /// App-domain exit handler: puts the domain's start-up statics back to their first values.
    /// </summary>
    internal static void ResetDomainStatics()
    {
        ResetExitCallbackEnabled();
        ResetAppExitGuard();
        ResetCppModuleLoaded();
        ResetRegistrationProgress();
        ResetDomainProgress();
        ResetUnloadProgress();
        ResetCoreProgress();
    }

    internal unsafe static int _atexit_m(delegate*<void> function)
    {
        return AppendExit(ref __onexitbegin_m, ref __onexitend_m, ref __exit_list_size, function);
    }

    internal unsafe static int _atexit_m_appdomain(delegate*<void> function)
    {
        return AppendExit(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref __exit_list_size_app_domain, function);
    }

    internal static void _exit_callback()
    {
        unsafe
        {
            RunExitList(ref __onexitbegin_m, ref __onexitend_m);
        }
    }

    internal static void _app_exit_callback()
    {
        unsafe
        {
            RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
        }
    }

    /// <summary>
    /// Puts an encoded function on an exit list, growing the list's block when the next entry
    /// would pass its capacity. A list that was never made returns -1.
    /// </summary>
    internal unsafe static int AppendExit(ref delegate*<void>* begin, ref delegate*<void>* end, ref uint capacity, delegate*<void> function)
    {
        if (begin == null)
        {
            return -1;
        }
        delegate*<void>* first = (delegate*<void>*)_decode_pointer(begin);
        delegate*<void>* last = (delegate*<void>*)_decode_pointer(end);
        long count = last - first;
        if ((count + 1) * sizeof(delegate*<void>) > capacity * 4u)
        {
            capacity *= 2u;
            first = (delegate*<void>*)Marshal.ReAllocHGlobal((IntPtr)first, (IntPtr)(capacity * 4u)).ToPointer();
            last = first + count;
        }
        *last = (delegate*<void>)_encode_pointer(function);
        begin = (delegate*<void>*)_encode_pointer(first);
        end = (delegate*<void>*)_encode_pointer(last + 1);
        return 0;
    }

    /// <summary>
    /// Runs an exit list newest first, then frees it and empties it, so that it runs once.
    /// </summary>
    internal unsafe static void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end)
    {
        if (begin == null)
        {
            return;
        }
        delegate*<void>* first = (delegate*<void>*)_decode_pointer(begin);
        delegate*<void>* last = (delegate*<void>*)_decode_pointer(end);
        begin = null;
        end = null;
        while (last > first)
        {
            last--;
            ((delegate*<void>)_decode_pointer(*last))();
        }
        Marshal.FreeHGlobal((IntPtr)first);
    }

    /// <summary>
    /// Runs the deleting destructor fn on p while a constructor's exception unwinds.
    /// </summary>
    internal unsafe static void ___CxxCallUnwindDelDtor(delegate*<void*, void> fn, void* p)
    {
        fn(p);
    }
}
