// Module1's C++ runtime members. In the mixed assembly the native loader started the C++
// runtime; here nothing starts it, so these hold only the plainest values that its code reads.
using System;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
    internal enum Progress
    {
        None
    }

    internal class ThisModule
    {
    }
}

internal enum __scrt_native_startup_state
{
    not_initialized
}

internal partial class Module1
{
    internal static bool kv;
    internal static bool lb;
    internal static bool kt;
    internal static bool ky;
    internal static int kw;
    // The module's at-exit list: its begin, its end and its capacity.
    internal static unsafe void* __onexitbegin_m;
    internal static unsafe void* __onexitend_m;
    internal static ulong __exit_list_size_m;
    internal static unsafe void* el;
    internal static unsafe void* eu;
    internal static uint __scrt_native_dllmain_reason;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    internal static bool ql() { return false; }

    internal static bool qm() { return false; }

    internal static void qp() { }

    internal static void rg() { }

    internal static void _exit_callback() { }

    internal static void _app_exit_callback() { }

    internal static unsafe void rd(CrtImplementationDetails.LanguageSupport* b) { }

    // The managed lock object behind ManagedValueHandle, kept as a GCHandle.
    internal static unsafe void AllocManagedValueHandle(object value)
    {
        // Free any earlier handle first. This overwrites the pointer, and the earlier handle would
        // stay allocated and keep its object alive.
        ManagedValueHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static unsafe object GetManagedLockObject()
    {
        // No handle gives null rather than an exception.
        if (ManagedValueHandle == null)
            return null;
        return GCHandle.FromIntPtr(new IntPtr(ManagedValueHandle)).Target;
    }

    internal static unsafe void FreeManagedValueHandle()
    {
        if (ManagedValueHandle == null)
            return;
        GCHandle.FromIntPtr(new IntPtr(ManagedValueHandle)).Free();
        // Cleared after Free, so a second call returns early instead of freeing the handle twice.
        ManagedValueHandle = null;
    }
}
