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
    // Begin and end of the module's at-exit list.
    internal static unsafe void* ln;
    internal static unsafe void* lr;
    internal static ulong lo;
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
    internal static unsafe void rs(object value)
    {
        ManagedValueHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static unsafe object rt()
    {
        if (ManagedValueHandle == null)
            return null;
        return GCHandle.FromIntPtr(new IntPtr(ManagedValueHandle)).Target;
    }

    internal static unsafe void ru()
    {
        if (ManagedValueHandle == null)
            return;
        GCHandle.FromIntPtr(new IntPtr(ManagedValueHandle)).Free();
        ManagedValueHandle = null;
    }
}
