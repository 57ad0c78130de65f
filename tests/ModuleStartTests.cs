/*
 * Drives the module's managed startup and shutdown directly. LanguageSupportInitialize counts a
 * user, enables the unload callback and builds both exit lists, and DomainUnload reverses this.
 * The exit-list helpers run the registered functions. The tests share process-wide Module1
 * statics, so each test reads the values it depends on first or restores what it changes.
 */
using System;
using System.Collections.Generic;
using Xunit;

public unsafe class ModuleStartTests
{
    /// <summary>
    /// The exit functions add their names here in the order they run.
    /// </summary>
    private static readonly List<string> ran = new List<string>();

    private static void First() => ran.Add("first");

    private static void Second() => ran.Add("second");

    private static CrtImplementationDetails.LanguageSupport* NewSupport() => Module1.LanguageSupportConstruct((CrtImplementationDetails.LanguageSupport*)Module1.@new(4));

    [Fact]
    public void InitializeMakesTheExitListsAndEnablesTheUnloadCallback()
    {
        int users = Module1.userCount;
        Module1.LanguageSupportInitialize(NewSupport());
        Assert.Equal(users + 1, Module1.userCount);
        Assert.Equal(1, Module1.exitCallbackEnabled);
        Assert.Equal(CrtImplementationDetails.Progress.State.Completed, Module1.coreProgressState);
        Assert.True(Module1.IsNativeStartupDone());
        Assert.True(Module1.perProcessInitialized);
        // Distinct begin and end pointers show that each exit list was given storage.
        Assert.True(Module1.__onexitbegin_m != Module1.__onexitend_m);
        Assert.True(Module1.__onexitbegin_app_domain != Module1.__onexitend_app_domain);
    }

    [Fact]
    public void AFailedStepUnwindsTheCountAndReportsItsStagedMessage()
    {
        Module1.LanguageSupportInitialize(NewSupport());
        int users = Module1.userCount;
        var state = Module1.__native_startup_state;
        // With the startup state forced to initializing and both init flags cleared, the next
        // LanguageSupportInitialize fails partway through.
        Module1.__native_startup_state = __enative_startup_state.__initializing;
        Module1.nativeInitialized = false;
        Module1.perProcessInitialized = false;
        try
        {
            var failure = Assert.Throws<ModuleLoadException>(() => Module1.LanguageSupportInitialize(NewSupport()));
            Assert.Equal("The C++ module failed to load while attempting to initialize the default appdomain.\n", failure.Message);
            Assert.IsType<InvalidOperationException>(failure.InnerException);
            // The user count is back where it stood, so the failed attempt undid its own
            // increment.
            Assert.Equal(users, Module1.userCount);
        }
        finally
        {
            // Restoring the state keeps later tests from starting out in the failed state.
            Module1.__native_startup_state = state;
            Module1.nativeInitialized = true;
        }
    }

    [Fact]
    public void ExitListsRunNewestFirstAndOnce()
    {
        // Resets the exit list before anything is registered.
        Module1._initatexit_m();
        ran.Clear();
        Module1._atexit_m((IntPtr)(delegate*<void>)&First);
        // This makes 41 registrations in all. They run newest first, so First, registered first,
        // ends up last, at index 40.
        for (int index = 0; index < 40; index++)
        {
            Module1._atexit_m((IntPtr)(delegate*<void>)&Second);
        }
        Module1._exit_callback();
        Assert.Equal(41, ran.Count);
        Assert.Equal("first", ran[40]);
        // A second run adds nothing, because each entry runs only once.
        Module1._exit_callback();
        Assert.Equal(41, ran.Count);
    }

    [Fact]
    public void DomainUnloadActsOnceAndOnlyWhenEnabled()
    {
        Module1.LanguageSupportInitialize(NewSupport());
        int users = Module1.userCount;
        // While the callback is disabled, unload leaves the user count alone.
        Module1.exitCallbackEnabled = 0;
        Module1.DomainUnload(null, EventArgs.Empty);
        Assert.Equal(users, Module1.userCount);
        Module1.exitCallbackEnabled = 1;
        // The first enabled unload drops the count, disables the callback and resets progress. The
        // second call then does nothing.
        Module1.DomainUnload(null, EventArgs.Empty);
        Module1.DomainUnload(null, EventArgs.Empty);
        Assert.Equal(users - 1, Module1.userCount);
        Assert.Equal(0, Module1.exitCallbackEnabled);
        Assert.Equal(CrtImplementationDetails.Progress.State.Uninitialized, Module1.coreProgressState);
    }

    [Fact]
    public void TheLastUserRunsTheNativeExitAndCexit()
    {
        Session.NewProfile();
        // With no steps, the first ReadLine returns null and the program's Main finishes straight
        // away.
        Session.Run();
        Module1.LanguageSupportInitialize(NewSupport());
        Module1.nativeStartedHere = true;
        // As the last user, with native startup marked as started here, unload runs the native
        // exit: theApp is cleared and the startup state goes back to uninitialized. A later
        // initialize then runs native startup again.
        Module1.userCount = 1;
        Module1.DomainUnload(null, EventArgs.Empty);
        Assert.Equal(0, Module1.userCount);
        Assert.Equal(0, Module1.theApp);
        Assert.False(Module1.perProcessInitialized);
        Assert.False(Module1.nativeStartedHere);
        Assert.Equal(__enative_startup_state.__uninitialized, Module1.__native_startup_state);
        Assert.True(Module1.NeedsModuleInitialization());
        Module1.LanguageSupportInitialize(NewSupport());
        Assert.True(Module1.IsNativeStartupDone());
    }

    [Fact]
    public void NativeInitRunsUnlessDllMainRecordedItsReason()
    {
        try
        {
            // Both reasons start at uint.MaxValue, the value the finally block restores.
            Assert.True(Module1.ShouldRunNativeInit());
            // A dllmain reason of 1 suppresses native init unless the vcclrit reason is 0. A
            // dllmain reason of 2 does not suppress it.
            Module1.__native_dllmain_reason = 1;
            Assert.False(Module1.ShouldRunNativeInit());
            Module1.__native_vcclrit_reason = 0;
            Assert.True(Module1.ShouldRunNativeInit());
            Module1.__native_vcclrit_reason = uint.MaxValue;
            Module1.__native_dllmain_reason = 2;
            Assert.True(Module1.ShouldRunNativeInit());
        }
        finally
        {
            Module1.__native_dllmain_reason = uint.MaxValue;
            Module1.__native_vcclrit_reason = uint.MaxValue;
        }
    }
}
