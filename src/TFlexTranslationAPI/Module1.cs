/*
 * Connects native translation code to managed 3D model geometry. Static helpers build vertices,
 * edges, analytic curves and surfaces, then compile them into kernel bodies through a
 * BrepBodyCreator. Managed objects such as the creator, curve and surface lists and load-failure
 * messages cross to native code as GCHandle values stored in 64-bit slots, which go through an
 * allocate, set, get and free sequence. A long block of extern declarations binds native container
 * helpers, geometry-kernel calls and C++ runtime services. The remaining members keep module
 * lifetime state in fixed-address statics: a reference-counted lock object, encoded exit-callback
 * lists, progress markers and an interlocked counter that InitializeModuleHandle raises and that
 * OnDomainUnload or ReleaseOnUnloadFailure lowers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using ATL;
using TFlex.Model.Model3D.Geometry;

internal partial class Module1
{
    /// <summary>
    /// Stays zero until OnDomainUnload wins the Interlocked.Exchange that sets it to 1, so the
    /// unload work runs at most once until ResetShutdownFlag clears it. FixedAddressValueType keeps
    /// each of these statics at one stable address, so native code can hold a pointer to it.
    /// </summary>
    [FixedAddressValueType]
    internal static int ShutdownStarted;

    /// <summary>
    /// LoadProgress, RegisterProgress, InitProgress and UnloadProgress are each set back to
    /// Progress.None by their own Reset method below.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress LoadProgress;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress RegisterProgress;

    /// <summary>
    /// OnDomainUnload does nothing while this is zero, whatever ShutdownStarted holds;
    /// ResetHandlerCount brings it back to zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int HandlerCount;

    [FixedAddressValueType]
    internal static bool ExitRegistered;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress InitProgress;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress UnloadProgress;

    /// <summary>
    /// End marker of the app-domain exit list. _initatexit_app_domain sets it equal to the begin
    /// pointer, so a newly created list starts with no entries.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value, with null meaning that no value is held. GetManagedValue rebuilds a
    /// handle from it, and SetManagedValue clears it before AllocManagedValueHandle runs.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* ManagedValueHandle;

    /// <summary>
    /// Counts AcquireNativeRef calls that have not yet been released. IncrementNativeRef restarts
    /// it at zero whenever it has to create the lock object, and DecrementNativeRef frees the
    /// handle when the count falls back to zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int NativeRefCount;

    /// <summary>
    /// Capacity of the app-domain exit list in entries. It is set to 32, which fills the 256-byte
    /// block from _initatexit_app_domain at 8 bytes per function-pointer slot (32 × 8 = 256).
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Begin pointer of the app-domain exit list. It holds the block address in encoded form, so
    /// DecodePointer must be applied before the memory is used.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Kernel32 pointer encoding pair. The exit-list pointers are stored through EncodePointer, so
    /// reading them back requires DecodePointer on the same value.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SuppressUnmanagedCodeSecurity, SecurityCritical, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static unsafe extern void* DecodePointer(void* _Ptr);

    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity, SecurityCritical, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static unsafe extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Externs marked MethodImplOptions.Unmanaged with PreserveSig call native code directly and
    /// return the native value as the result. SuppressUnmanagedCodeSecurity skips the
    /// unmanaged-code permission stack walk on each call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ArePointersEqual(std.q* A_0, std.q* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.q* AddOffsetQ(std.q* A_0, [In][Out] std.q* A_1, [In] int A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double* GetDoublePointer([In][Out] std.q* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.o* AddOffsetO(std.o* A_0, [In][Out] std.o* A_1, [In] int A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bool* GetBoolPointer([In][Out] std.o* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool AreNodesEqual([In] std.n* A_0, [In][Out] std.n* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.n* AddOffsetN(std.n* A_0, [In][Out] std.n* A_1, [In] int A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* GetIntPointerN([In][Out] std.n* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.q* AssignQ([In] std.p* A_0, std.q* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.q* MoveAssignQ([In] std.p* A_0, std.q* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.o* ConvertMToO([In] std.m* A_0, std.o* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.n* ConvertLToN([In] std.l* A_0, std.n* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.n* ConvertLToNAlt([In] std.l* A_0, std.n* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReadSIntoInt([In][Out] std.s* A_0, [In] int* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.s* NormalizeS([In][Out] std.s* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ae* InitializeAe(std.ae* A_0, [In] std.u* A_1, [In] std.v* A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.af* InitializeAf(std.af* A_0, [In] std.w* A_1, [In] std.aa* A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ag* InitializeAg(std.ag* A_0, [In] std.ab* A_1, [In] std.ac* A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseS([In][Out] std.s* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CAtlComModule* GetComModule([In][Out] ATL.CAtlComModule* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TerminateComModule([In][Out] ATL.CAtlComModule* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CAtlReleaseManagedClassFactories* GetClassFactoryReleaser([In][Out] ATL.CAtlReleaseManagedClassFactories* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseClassFactories([In][Out] ATL.CAtlReleaseManagedClassFactories* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyNativeHandle8([In] NativeHandle8* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeHandle8* AssignNativeHandle8(NativeHandle8* A_0, NativeHandle8* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, ulong p1);

    /// <summary>
    /// The relation-record functions CreateRelationRecord, AddToRelationRecord,
    /// ReleaseRelationRecord, CountRelationRecord and GetRelationRecordData name
    /// TFlexTranslationNative as their library. The record itself travels only as a raw
    /// RelationRecord pointer.
    /// </summary>
    [DllImport("TFlexTranslationNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe RelationRecord* CreateRelationRecord([In] RelationRecord* A_0);

    [DllImport("TFlexTranslationNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long AddToRelationRecord([In] RelationRecord* A_0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseM([In] std.m* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* GetIntPointerS([In] std.s* A_0, ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* GetIntPointerSA([In] std.s* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* GetIntPointerSB([In] std.s* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ClearS([In] std.s* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReadSIntoIntB([In] std.s* A_0, [In] int* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.s* AssignS([In][Out] std.s* A_0, std.s* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.SharedEntityPtr* AssignSharedEntity([In][Out] tfpk.SharedEntityPtr* A_0, [In] tfpk.SharedEntityPtr* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.SharedEntityPtr* GetSharedEntityAt([In][Out] tfpk.SharedEntityPtr* A_0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Path2Dto3D* CreatePathByWire([In] tfpk.SharedEntityPtr* A_0, CTfw32Doc* A_1, [MarshalAs(UnmanagedType.U1)] bool A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseRegenContext([In] TFDocRegenContext* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe TFDocRegenContext* RegenerateDocument([In][Out] TFDocRegenContext* A_0, [In] CTfw32Doc* A_1, [MarshalAs(UnmanagedType.U1)] bool A_2, [MarshalAs(UnmanagedType.U1)] bool A_3, [MarshalAs(UnmanagedType.U1)] bool A_4);

    [DllImport("TFlexTranslationNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseRelationRecord([In] RelationRecord* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int TF_PK_BODY_transform([In] int A_0, [In] int A_1, [In] double A_2, [In] byte A_3);

    /// <summary>
    /// Like the other PK_ entries, this returns an int status, and the created item comes back
    /// through the pointer argument (out_transf here), not through the return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_TRANSF_create([In] PK_TRANSF_sf_s* sf, [In] int* out_transf);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseSharedEntity([In][Out] tfpk.SharedEntityPtr* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetCharPointerAt([In] ATL.at* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeRaw([In] void* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CTFCom_Is3D* CreateCom3D();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong GetUlongS([In][Out] std.s* A_0);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_ENTITY_delete([In] int A_0, [In] int* A_1);

    /// <summary>
    /// Returns the address of the calling thread's errno. CopyMemorySafe writes its error code
    /// through this pointer before returning the same code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* _errno();

    /// <summary>
    /// C runtime invalid-parameter handler. CopyMemorySafe calls it on each rejected argument,
    /// after setting errno and before returning.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeHandle8* CopyNativeHandle8([In][Out] NativeHandle8* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeWithSize([In] void* A_0, [In] ulong A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SHopelessCases* CreateHopelessCases([In][Out] SHopelessCases* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseHopelessCases([In][Out] SHopelessCases* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.BodyAccessor* GetBodyAt([In][Out] tfpk.BodyAccessor* A_0, [In] int A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.bj* GetBodyIterator([In][Out] tfpk.BodyAccessor* A_0, tfpk.bj* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.bi* GetBodyIteratorB([In][Out] tfpk.BodyAccessor* A_0, tfpk.bi* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBodyIterator([In][Out] tfpk.bj.iterator* A_0, [In] ulong A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBodyIteratorB([In] tfpk.bi* A_0, [In] ulong A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBodyIteratorPos([In][Out] tfpk.bi.iterator* A_0, [In] ulong A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.CurveMakeWire* CopyCurveMakeWire([In][Out] tfpk.CurveMakeWire* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool AskCurveMakeWireInterval([In][Out] tfpk.CurveMakeWire* A_0, [In] int A_1, int* A_2, [In] PK_INTERVAL_s* A_3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CountCurveMakeWire([In] tfpk.CurveMakeWire* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CHealShaman* CreateHealShaman([In][Out] CHealShaman* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseHealShaman([In][Out] CHealShaman* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GetAttributeDouble([In][Out] tfpk.AttributeAccessor* A_0, [In] uint A_1, [In] uint A_2, [In] double* A_3);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool SetAttributeDouble([In][Out] tfpk.AttributeAccessor* A_0, [In] uint A_1, [In] uint A_2, [In] double* A_3);

    [DllImport("TFlexTranslationNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long CountRelationRecord([In] RelationRecord* A_0);

    [DllImport("TFlexTranslationNative")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* GetRelationRecordData([In] RelationRecord* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* GetRelationRecordAt([In] RelationRecord* A_0, [In] long A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBo([In][Out] tfpk.bo* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool AreBodyIteratorsEqual([In][Out] tfpk.bi.iterator* A_0, [In] tfpk.bi.iterator* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.bi.iterator* AdvanceBodyIterator([In][Out] tfpk.bi.iterator* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.FaceAccessor* GetFaceAccessor([In][Out] tfpk.bi.iterator* A_0, tfpk.FaceAccessor* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool AreBodyBIteratorsEqual([In][Out] tfpk.bj.iterator* A_0, [In] tfpk.bj.iterator* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.bj.iterator* AdvanceBodyBIterator([In][Out] tfpk.bj.iterator* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.EdgeAccessor* GetEdgeAccessor([In][Out] tfpk.bj.iterator* A_0, tfpk.EdgeAccessor* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.bi.iterator* GetBodyIteratorBegin([In][Out] tfpk.bi* A_0, [In] tfpk.bi.iterator* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.bi.iterator* GetBodyIteratorEnd([In][Out] tfpk.bi* A_0, [In] tfpk.bi.iterator* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CountBodyItems([In] tfpk.bi* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBodyItems([In][Out] tfpk.bi* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.bj.iterator* GetBodyBIteratorBegin([In][Out] tfpk.bj* A_0, [In] tfpk.bj.iterator* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.bj.iterator* GetBodyBIteratorEnd([In][Out] tfpk.bj* A_0, [In] tfpk.bj.iterator* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBodyB([In] tfpk.bj* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.au* AssignAuFromChars([In][Out] ATL.au* A_0, [In] char* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetSbyteFromAw([In] ATL.aw* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_PART_transmit([In] int A_0, [In] int* A_1, [In] sbyte* A_2, [In] PK_PART_transmit_o_s* A_3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseAu([In][Out] ATL.au* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeHandle8* CreateNativeHandle8FromChars([In][Out] NativeHandle8* A_0, [In] char* A_1, [In] int A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CheckAndReverseFacePas2([In] int A_0);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CheckAndReverseFace([In] int A_0);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_FACE_attach_surfs([In] int A_0, [In] int* A_1, [In] int* A_2, [In] byte* A_3);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_EDGE_attach_curves([In] int A_0, [In] int* A_1, [In] int* A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int PK_SESSION_set_check_self_int([In] byte A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_EDGE_attach_curves_2([In] int A_0, [In] int* A_1, [In] int* A_2, [In] PK_EDGE_attach_curves_o_s* A_3, [In] PK_ENTITY_track_r_s* A_4);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_VERTEX_attach_points([In] int A_0, [In] int* A_1, [In] int* A_2);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_BODY_create_topology([In] int A_0, [In] int* A_1, [In] int A_2, [In] int* A_3, [In] int* A_4, [In] int* A_5, [In] PK_BODY_create_topology_o_s* A_6, int* A_7, int* A_8, int* A_9, int* A_10);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_BODY_create_solid_topology([In] int A_0, [In] int* A_1, [In] int A_2, [In] int* A_3, [In] int* A_4, [In] int* A_5, [In] int* A_6, [In] int* A_7, [In] int* A_8, [In] int* A_9);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ComputeHealShamanResult([In][Out] CHealShaman* A_0, [In] int A_1, [In] double A_2, [In][Out] SHopelessCases* A_3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DS_BODY_repair([In] int A_0);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_BODY_sew_bodies([In] int A_0, [In] int* A_1, [In] double A_2, [In] PK_BODY_sew_bodies_o_s* A_3, [In] int* A_4, [In] int** A_5, [In] int* A_6, [In] int** A_7, [In] int* A_8, [In] PK_BODY_problem_group_s** A_9);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_SURF_make_sheet_trimmed([In] int A_0, [In] PK_SURF_trim_data_s A_1, [In] double A_2, [In] PK_SURF_make_sheet_trimmed_o_s* A_3, [In] int* A_4, [In] int* A_5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int PK_SESSION_set_check_continuity([In] byte A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_ENTITY_copy([In] int A_0, [In] int* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_GEOM_range_vector([In] int A_0, [In] PK_VECTOR_s A_1, [In] PK_GEOM_range_vector_o_s* A_2, [In] int* A_3, [In] PK_range_1_r_s* A_4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_ENTITY_ask_class([In] int A_0, [In] int* A_1);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.AttributeAccessor* AttachAttributeAccessor(tfpk.Attribute* A_0, tfpk.AttributeAccessor* A_1, [In] int A_2, [MarshalAs(UnmanagedType.U1)] bool A_3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_CURVE_ask_interval([In] int A_0, [In] PK_INTERVAL_s* A_1);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_POINT_create([In] PK_POINT_sf_s* A_0, [In] int* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject([In] void* A_0, [In] int A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow([In] void* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject([In] void* A_0, [In] void* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter([In] void* A_0, [In] void* A_1, [In] int A_2, [In] void* A_3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetEntityAccessorId([In] tfpk.EntityAccessor* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateRaw(ulong A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeRawPointer([In] void* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.EdgeAccessor* GetEdgeAccessorAt([In][Out] tfpk.EdgeAccessor* A_0, [In] int A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.bi* GetBodyFromEdge([In] tfpk.EdgeAccessor* A_0, tfpk.bi* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeBlock40C* CopyBv([In][Out] NativeBlock40C* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long CountBv([In] NativeBlock40C* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBv([In][Out] NativeBlock40C* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long GetBvAt([In] NativeBlock40C* A_0, [In] int* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBvB([In][Out] NativeBlock40C* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeBlock40B* CopyBw([In][Out] NativeBlock40B* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBw([In][Out] NativeBlock40B* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long GetBwInterval([In] NativeBlock40B* A_0, [In] PK_INTERVAL_s* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBwB([In][Out] NativeBlock40B* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PK_INTERVAL_s* GetIntervalAt([In][Out] std.bp* A_0, [In] ulong A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PK_INTERVAL_s* GetIntervalFirst([In][Out] std.bp* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReserveBp(std.bp* A_0, ulong A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBp([In][Out] std.bp* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.bp* CopyBp(std.bp* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsBxEmpty([In][Out] std.bx* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PK_EDGE_types_s* GetEdgeTypesFromBx([In][Out] std.bx* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tfpk.FaceAccessor* GetFaceAccessorAt([In] tfpk.bi* A_0, tfpk.FaceAccessor* A_1, [In] int A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReserveS([In] std.s* A_0, ulong A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TF_PK_WIRE_make_bcurve([In] int A_0, [In] int* A_1, [In] byte A_2, [In] double A_3, [In] double A_4, [In] byte A_5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int PK_EDGE_propagate_orientation([In] int A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* GetIntPointerSC([In][Out] std.s* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_CURVE_spin_2([In] int A_0, [In] PK_AXIS1_sf_s* A_1, [In] PK_CURVE_spin_o_s* A_2, [In] int* A_3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_FACE_ask_surf([In] int A_0, [In] int* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_BODY_ask_vertices([In] int A_0, [In] int* A_1, int** A_2);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_CURVE_make_wire_body([In] int A_0, [In] PK_INTERVAL_s A_1, [In] int* A_2);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_FACE_make_sheet_body([In] int A_0, [In] int* A_1, [In] int* A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MakeNewBody([In] int A_0, [In] int A_1, [In] int* A_2, [In] PK_BODY_find_facesets_o_s* A_3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_LOOP_ask_type([In] int A_0, [In] int* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_FACE_ask_loops([In] int A_0, [In] int* A_1, int** A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_FACE_ask_edges([In] int A_0, [In] int* A_1, int** A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_EDGE_ask_faces([In] int A_0, [In] int* A_1, int** A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_BODY_ask_faces([In] int A_0, [In] int* A_1, int** A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ApplyFaceOptions([In][Out] tfpk.FaceAccessor* A_0, [In] int A_1, [In][MarshalAs(UnmanagedType.U1)] bool A_2, [In][MarshalAs(UnmanagedType.U1)] bool A_3, [In][MarshalAs(UnmanagedType.U1)] bool A_4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.bx* GetEdgeBx([In][Out] tfpk.EdgeAccessor* A_0, std.bx* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ExtractBoundEdges([In] PK_TOPOL_track_record_r_s* A_0, [In] int A_1, [In] int* A_2, int** A_3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ImprintCurves([In] int* A_0, [In] NativeBlock40E* A_1, [In] NativeBlock40D* A_2, [In] PK_TOPOL_track_r_s* A_3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_BODY_ask_edges([In] int A_0, [In] int* A_1, int** A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ConverSurfToSheet([In] int A_0, [In] PK_UVBOX_s A_1, [In] int* A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_SURF_ask_uvbox([In] int A_0, [In] PK_UVBOX_s* A_1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_BODY_find_facesets([In] int A_0, [In] int A_1, [In] int* A_2, [In] PK_BODY_find_facesets_o_s* A_3, [In] PK_BODY_find_facesets_r_s* A_4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_BODY_make_swept_body_2([In] int A_0, [In] int* A_1, [In] int A_2, [In] int* A_3, [In] PK_BODY_make_swept_body_2_o_s* A_4, [In] PK_BODY_tracked_sweep_2_r_s* A_5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_TOPOL_track_r_f([In] PK_TOPOL_track_r_s* A_0);

    [DllImport("pskernel")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PK_MEMORY_free([In] void* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool P_T_THREAD(int A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ch* ConstructCh(std.ch* A_0, [In] std.ce* A_1, [In] std.cf* A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseCi([In] std.ci* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* GetIntPointerBa([In][Out] std.ba* A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ar* AssignAr([In][Out] std.ar* A_0, [In][Out] std.ar* A_1);

    /// <summary>
    /// CopyMemorySafe performs its copy through memmove, which handles overlapping source and
    /// destination ranges.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove([In] void* A_0, [In] void* A_1, [In] ulong A_2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Performs the C runtime's exit cleanup without ending the process. RunExitCallback calls it
    /// only when ky is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint A_0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter([In] _EXCEPTION_POINTERS* A_0);

    /// <summary>
    /// A body is assembled on the creator returned here. AddVertex and AddEdge add topology to it,
    /// SwitchToNextShell moves to the next shell, and CompileBody or CompileWireBody turns it into
    /// a kernel body.
    /// </summary>
    internal static BrepBodyCreator MakeNewBrepCreator()
    {
        return new BrepBodyCreator();
    }

    /// <summary>
    /// Returns the index the creator assigns to the new vertex. AddEdge later takes these indices
    /// as its start and end arguments.
    /// </summary>
    internal static int AddVertex(BrepBodyCreator root, double x, double y, double z)
    {
        Point3D position = new Point3D(x, y, z);
        return root.AddVertex(position).index;
    }

    /// <summary>
    /// start and end must be indices returned by AddVertex. GetTopology looks each one up; if an
    /// index names topology that is not an AttachedVertex, the as-cast yields null, and that null
    /// is what gets passed on to root.AddEdge.
    /// </summary>
    internal static int AddEdge(BrepBodyCreator root, BaseCurve curve, int start, int end)
    {
        AttachedVertex startVertex = root.GetTopology(start) as AttachedVertex;
        AttachedVertex endVertex = root.GetTopology(end) as AttachedVertex;
        return root.AddEdge(curve, startVertex, endVertex).index;
    }

    internal static void SwitchToNextShell(BrepBodyCreator root)
    {
        root.SwitchToNextShell();
    }

    /// <summary>
    /// The line's Axis takes (px, py, pz) as its origin and (vx, vy, vz) as its direction.
    /// </summary>
    internal static BaseCurve CreateLine(double px, double py, double pz, double vx, double vy, double vz)
    {
        Point3D position = new Point3D(px, py, pz);
        Direction direction = new Direction(vx, vy, vz);
        return new LineCurve(new Axis(position, direction));
    }

    /// <summary>
    /// Builds a circle or an ellipse from the same arguments. Radii may arrive in either order;
    /// only exact equality selects a circle. Example: minR = 5 and maxR = 3 are swapped to 3 and 5,
    /// and an EllipseCurve(3, 5, ...) is returned; minR = maxR = 2 returns CircleCurve(2, ...).
    /// </summary>
    internal static BaseCurve CreateEllips(double px, double py, double pz, double nx, double ny, double nz, double ax, double ay, double az, double minR, double maxR)
    {
        Point3D position = new Point3D(px, py, pz);
        Direction normal = new Direction(nx, ny, nz);
        Direction majorDirection = new Direction(ax, ay, az);
        // Puts the radii in order so that EllipseCurve always receives the smaller radius first.
        if (minR > maxR)
        {
            double num = maxR;
            maxR = minR;
            minR = num;
        }
        // Exact floating-point comparison, so radii that differ by any amount, however small,
        // still produce an EllipseCurve.
        if (minR == maxR)
        {
            return new CircleCurve(maxR, position, normal, majorDirection);
        }
        return new EllipseCurve(minR, maxR, position, normal, majorDirection);
    }

    /// <summary>
    /// Tries to build a SplineCurve and, when the constructor rejects the data with one of two
    /// known kernel messages, adjusts one flag on data and calls itself again with the adjusted
    /// data. Because the same data object is changed in place, the caller's SplineData keeps the
    /// adjusted Closed or Periodic value after the call.
    /// </summary>
    internal static BaseCurve CompileNurbsCurve(SplineData data)
    {
        try
        {
            return new SplineCurve(data);
        }
        catch (ArgumentException ex)
        {
            // A periodic curve reported as open is marked closed before the retry.
            if (ex.Message == "PK_ERROR_periodic_open")
            {
                data.Closed = true;
            }
            else if (ex.Message == "PK_ERROR_periodic_not_smooth")
            {
                // A periodic curve that is not smooth at its seam is retried as non-periodic.
                data.Periodic = false;
            }
            else
            {
                // Any other ArgumentException message is passed up to the caller without a retry.
                throw ex;
            }
            // The retry runs after the catch has changed either Closed or Periodic, so each
            // recursive call sees different flags from the call that failed.
            return CompileNurbsCurve(data);
        }
    }

    /// <summary>
    /// The caller supplies only a point and a normal. The plane's x direction is derived from the
    /// normal by MakeOrtho, so it is perpendicular to the normal but not chosen by the caller.
    /// </summary>
    internal static BaseSurface CreatePlane(double px, double py, double pz, double nx, double ny, double nz)
    {
        Point3D root = new Point3D(px, py, pz);
        Direction direction = new Direction(nx, ny, nz);
        Direction xdir = direction.MakeOrtho();
        return new PlaneSurface(new Plane(root, direction, xdir));
    }

    /// <summary>
    /// As with CreatePlane, the reference x direction comes from MakeOrtho on the axis direction; R
    /// is passed to CylinderSurface unchanged.
    /// </summary>
    internal static BaseSurface CreateCylinder(double px, double py, double pz, double ax, double ay, double az, double R)
    {
        Point3D root = new Point3D(px, py, pz);
        Direction direction = new Direction(ax, ay, az);
        Direction xdir = direction.MakeOrtho();
        Axis axis = new Axis(root, direction);
        return new CylinderSurface(R, axis, xdir);
    }

    /// <summary>
    /// R and ang go to ConeSurface as given, with the x direction again derived by MakeOrtho from
    /// the axis direction.
    /// </summary>
    internal static BaseSurface CreateCone(double px, double py, double pz, double ax, double ay, double az, double R, double ang)
    {
        Point3D root = new Point3D(px, py, pz);
        Direction direction = new Direction(ax, ay, az);
        Direction xdir = direction.MakeOrtho();
        Axis axis = new Axis(root, direction);
        return new ConeSurface(R, ang, axis, xdir);
    }

    /// <summary>
    /// Only the centre and radius are taken. The orientation is fixed, with the normal along +Z and
    /// the x direction along +Y.
    /// </summary>
    internal static BaseSurface CreateSphere(double px, double py, double pz, double R)
    {
        Point3D position = new Point3D(px, py, pz);
        Direction normal = new Direction(0.0, 0.0, 1.0);
        Direction xdir = new Direction(0.0, 1.0, 0.0);
        return new SphereSurface(R, position, normal, xdir);
    }

    /// <summary>
    /// Sweeps an ellipse along its own normal. r is passed as the first radius and R as the second;
    /// unlike CreateEllips, the radii are not reordered here.
    /// </summary>
    internal static BaseSurface CreateEllipCylinder(double px, double py, double pz, double ax, double ay, double az, double aex, double aey, double aez, double R, double r)
    {
        Point3D position = new Point3D(px, py, pz);
        Direction normal = new Direction(ax, ay, az);
        Direction majorDirection = new Direction(aex, aey, aez);
        return new SweptSurface(new SweptData(new EllipseCurve(r, R, position, normal, majorDirection), normal));
    }

    /// <summary>
    /// The construction of the elliptic cone, using both radii, the height and the angle, is left
    /// entirely to EllipConeCreator.Create.
    /// </summary>
    internal static BaseSurface CreateEllipCone(double px, double py, double pz, double ax, double ay, double az, double aex, double aey, double aez, double R, double r, double height, double ang)
    {
        Point3D position = new Point3D(px, py, pz);
        Direction normal = new Direction(ax, ay, az);
        Direction majorDirection = new Direction(aex, aey, aez);
        return EllipConeCreator.Create(r, R, height, ang, position, normal, majorDirection);
    }

    /// <summary>
    /// The parameters come in as (R, r), but TorusSurface receives them as (r, R). The x direction
    /// is again derived by MakeOrtho from the axis direction.
    /// </summary>
    internal static BaseSurface CreateTorus(double px, double py, double pz, double ax, double ay, double az, double R, double r)
    {
        Point3D root = new Point3D(px, py, pz);
        Direction direction = new Direction(ax, ay, az);
        Direction xdir = direction.MakeOrtho();
        Axis axis = new Axis(root, direction);
        return new TorusSurface(r, R, axis, xdir);
    }

    /// <summary>
    /// Compiles with default HealOptions. A null result becomes 0, so callers must treat 0 as "no
    /// body"; otherwise the value from DetachBody is returned.
    /// </summary>
    internal static int CompileBody(BrepBodyCreator root)
    {
        BodyClass bodyClass = root.CompileBody(new BrepBodyCreator.HealOptions());
        if (bodyClass != null)
        {
            return bodyClass.DetachBody();
        }
        return 0;
    }

    /// <summary>
    /// Unlike CompileBody, this returns the PK_Body property directly instead of calling
    /// DetachBody. A null result again maps to 0.
    /// </summary>
    internal static int CompileWireBody(BrepBodyCreator root, BaseCurve curve)
    {
        BodyClass bodyClass = root.CompileWireBody(curve);
        if (bodyClass != null)
        {
            return bodyClass.PK_Body;
        }
        return 0;
    }

    /// <summary>
    /// In-place constructor helpers such as ConstructQ, ConstructO, ConstructN, ConstructCa and
    /// ConstructCc reinterpret the target pointer as the type that the native initializer expects.
    /// They return the same pointer so that callers can chain calls on it.
    /// </summary>
    internal static unsafe std.q* ConstructQ(std.q* b, std.u* A_0, std.v* A_1)
    {
        InitializeAe((std.ae*)b, A_0, A_1);
        return b;
    }

    internal static unsafe std.o* ConstructO(std.o* b, std.w* A_0, std.aa* A_1)
    {
        InitializeAf((std.af*)b, A_0, A_1);
        return b;
    }

    internal static unsafe std.n* ConstructN(std.n* b, std.ab* A_0, std.ac* A_1)
    {
        InitializeAg((std.ag*)b, A_0, A_1);
        return b;
    }

    /// <summary>
    /// The Forward helpers, such as this one, return their argument unchanged and do no copying or
    /// conversion.
    /// </summary>
    internal static unsafe std.v* ForwardV(std.v* _Val)
    {
        return _Val;
    }

    internal static unsafe std.aa* ForwardAa(std.aa* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ac* ForwardAc(std.ac* _Val)
    {
        return _Val;
    }

    internal static unsafe int* ForwardIntPtr(int* _Val)
    {
        return _Val;
    }

    internal static unsafe int** ForwardIntPtrPtr(int** _Arg)
    {
        return _Arg;
    }

    internal static unsafe ulong* MaxUlongPtr(ulong* _Left, ulong* _Right)
    {
        ulong* result;
        if (*_Right >= *_Left)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    internal static long GetLongMaxValue()
    {
        return long.MaxValue;
    }

    internal static unsafe int* ForwardIntPtrB(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* ForwardIntPtrC(int* _Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ReturnFalse()
    {
        return false;
    }

    /// <summary>
    /// This placement-delete overload has an empty body, so memory obtained through placement new
    /// is never released here.
    /// </summary>
    internal static unsafe void delete(void* A_0, void* A_1, d.__clr_placement_new_t A_2)
    {
    }

    internal static unsafe void ResetElValue()
    {
        el = eu;
    }

    internal static unsafe int* ForwardIntPtrD(int* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// A handle slot is a 64-bit integer holding a GCHandle. The slot value is rebuilt into a
    /// handle and its Target is cast to the list type, so the slot must have been allocated and
    /// assigned beforehand.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<BaseSurface> GetSurfaceList(SurfaceListHandle* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        return (List<BaseSurface>)gchandle.Target;
    }

    /// <summary>
    /// Performs the same lookup as GetSurfaceList on the same kind of slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<BaseSurface> GetSurfaceListB(SurfaceListHandle* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        return (List<BaseSurface>)gchandle.Target;
    }

    /// <summary>
    /// Frees the GCHandle and then zeroes the slot, so the slot no longer holds the value of a
    /// released handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeSurfaceHandle(SurfaceListHandle* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        gchandle.Free();
        *(long*)b = 0L;
    }

    /// <summary>
    /// Works like GetSurfaceList, but the Target is cast to List&lt;BaseCurve&gt;.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<BaseCurve> GetCurveList(CurveListHandle* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        return (List<BaseCurve>)gchandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe List<BaseCurve> GetCurveListB(CurveListHandle* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        return (List<BaseCurve>)gchandle.Target;
    }

    /// <summary>
    /// Same free-then-zero order as FreeSurfaceHandle, applied to a curve-list slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeCurveHandle(CurveListHandle* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        gchandle.Free();
        *(long*)b = 0L;
    }

    /// <summary>
    /// Returns the BrepBodyCreator that SetBodyCreatorHandle last stored in this slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe BrepBodyCreator GetBodyCreatorFromHandle(BodyCreatorHandle* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        return (BrepBodyCreator)gchandle.Target;
    }

    /// <summary>
    /// Changes the Target of the existing handle instead of allocating a new one, so
    /// AllocBodyCreatorHandle must have filled the slot first. The slot itself is left unchanged.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe BodyCreatorHandle* SetBodyCreatorHandle(BodyCreatorHandle* b, BrepBodyCreator t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        gchandle.Target = t;
        return b;
    }

    /// <summary>
    /// Ends the slot's life cycle. After this call the slot holds 0 and must be allocated again
    /// before it is used.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeBodyCreatorHandle(BodyCreatorHandle* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        gchandle.Free();
        *(long*)b = 0L;
    }

    /// <summary>
    /// Starts the slot's life cycle. GCHandle.Alloc(null) creates a normal handle with no target,
    /// and its IntPtr value is written into the slot as a long for later Set and Get calls.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe BodyCreatorHandle* AllocBodyCreatorHandle(BodyCreatorHandle* b)
    {
        *(long*)b = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
        return b;
    }

    internal static unsafe std.s* ForwardS(std.s* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ad* ForwardAd(std.ad* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* ForwardBool(bool* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Releases a CurveMakeWire by treating it as a tfpk.bo and handing it to ReleaseBo.
    /// </summary>
    internal static unsafe void ReleaseCurveMakeWire(tfpk.CurveMakeWire* b)
    {
        ReleaseBo((tfpk.bo*)b);
    }

    /// <summary>
    /// Returns the old value and stores the new one. Example: with *_Val = 3 and *_New_val = 7, the
    /// method returns 3 and leaves *_Val set to 7.
    /// </summary>
    internal static unsafe int ExchangeInt(int* _Val, int* _New_val)
    {
        int result = *_Val;
        *_Val = *_New_val;
        return result;
    }

    /// <summary>
    /// ReleaseBt and ReleaseBu release their blocks through the B release functions of
    /// NativeBlock40C and NativeBlock40B respectively.
    /// </summary>
    internal static unsafe void ReleaseBt(NativeBlock40E* b)
    {
        ReleaseBvB((NativeBlock40C*)b);
    }

    internal static unsafe void ReleaseBu(NativeBlock40D* b)
    {
        ReleaseBwB((NativeBlock40B*)b);
    }

    internal static unsafe PK_INTERVAL_s* ForwardInterval(PK_INTERVAL_s* _Arg)
    {
        return _Arg;
    }

    internal static unsafe PK_EDGE_types_s* ForwardEdgeTypes(PK_EDGE_types_s* _Val)
    {
        return _Val;
    }

    internal static unsafe PK_INTERVAL_s** ForwardIntervalPtrPtr(PK_INTERVAL_s** _Arg)
    {
        return _Arg;
    }

    internal static unsafe PK_INTERVAL_s* ForwardIntervalB(PK_INTERVAL_s* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ca* ConstructCa(std.ca* b, std.ab* A_0, std.ac* A_1)
    {
        InitializeAg((std.ag*)b, A_0, A_1);
        return b;
    }

    /// <summary>
    /// Unlike the other Construct helpers, this one delegates to ConstructCh instead of
    /// InitializeAg.
    /// </summary>
    internal static unsafe std.cb* ConstructCb(std.cb* b, std.ce* A_0, std.cf* A_1)
    {
        ConstructCh((std.ch*)b, A_0, A_1);
        return b;
    }

    internal static unsafe std.ac* ForwardAcB(std.ac* _Val)
    {
        return _Val;
    }

    internal static unsafe std.cc* ConstructCc(std.cc* b, std.ab* A_0, std.ac* A_1)
    {
        InitializeAg((std.ag*)b, A_0, A_1);
        return b;
    }

    internal static unsafe std.cc* ForwardCc(std.cc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.cd* ForwardCd(std.cd* _Val)
    {
        return _Val;
    }

    internal static unsafe std.cf* ForwardCf(std.cf* _Val)
    {
        return _Val;
    }

    internal static unsafe void ReleaseCj(std.cj* b)
    {
        ReleaseCi((std.ci*)b);
    }

    /// <summary>
    /// These exchange helpers write *_New_val into *_Val and return the pointer that was there
    /// before. The FromVoid forms also cast the incoming void pointer to the target pointer type.
    /// </summary>
    internal static unsafe std.ce* ExchangeCePtr(std.ce** _Val, std.ce** _New_val)
    {
        std.ce* result = *_Val;
        *_Val = *_New_val;
        return result;
    }

    internal static unsafe std.ba* ForwardBa(std.ba* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ce** ForwardCePtrPtr(std.ce** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ab** ForwardAbPtrPtr(std.ab** _Val)
    {
        return _Val;
    }

    internal static unsafe std.ab** ForwardAbPtrPtrB(std.ab** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ce* ExchangeCeFromVoid(std.ce** _Val, void** _New_val)
    {
        std.ce* result = *_Val;
        *_Val = (std.ce*)*_New_val;
        return result;
    }

    internal static unsafe std.ab* ExchangeAbFromVoid(std.ab** _Val, void** _New_val)
    {
        std.ab* result = *_Val;
        *_Val = (std.ab*)*_New_val;
        return result;
    }

    internal static unsafe std.cf* ForwardCfB(std.cf* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Strict less-than on the pointed-to ints; the comparator object b is not read. Example: 4 and
    /// 4 give false, and 3 and 4 give true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessThanInt(std.av* b, int* _Left, int* _Right)
    {
        return *_Left < *_Right;
    }

    internal static unsafe std.ce** ForwardCePtrPtrB(std.ce** _Val)
    {
        return _Val;
    }

    internal static unsafe std.ce** ForwardCePtrPtrC(std.ce** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ab** ForwardAbPtrPtrC(std.ab** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Zero_then_variadic_args_t* ForwardZeroArgs(std._Zero_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.av* ForwardAv(std.av* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.piecewise_construct_t* ForwardPiecewise(std.piecewise_construct_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ar* ForwardAr(std.ar* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Checked copy that returns 0 on success or an error code. For each rejected argument it first
    /// sets errno to that code and calls the invalid-parameter handler. Example: copying 16 bytes
    /// into an 8-byte destination returns 34 and copies nothing.
    /// </summary>
    internal static unsafe int CopyMemorySafe(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        // A zero-length copy succeeds before any other check runs, so null pointers are accepted
        // when _SourceSize is 0.
        if (_SourceSize == 0UL)
        {
            return 0;
        }
        // The destination is checked before the source, so when both are null the destination
        // check is the one that reports.
        if (_Destination == null)
        {
            *(_errno()) = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source == null)
        {
            *(_errno()) = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // The size check runs only after both pointers have passed. A destination that is exactly
        // as large as the source is accepted.
        if (_DestinationSize < _SourceSize)
        {
            *(_errno()) = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        // Exactly _SourceSize bytes are copied; any extra destination space is left untouched.
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    /// <summary>
    /// Returns the right pointer only when its value is strictly smaller, so ties return _Left.
    /// Example: 2.0 and 2.0 return _Left, while 2.0 and 1.5 return _Right.
    /// </summary>
    internal static unsafe double* MinDoublePtr(double* _Left, double* _Right)
    {
        double* result;
        if (*_Right < *_Left)
        {
            result = _Right;
        }
        else
        {
            result = _Left;
        }
        return result;
    }

    /// <summary>
    /// Wraps both the load failure and the failure that happened while cleaning up after it, so
    /// neither exception is lost.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException(CrtImplementationDetails.ModuleLoadException.Nested, innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadExceptionWithInner(string errorMessage, Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Queues the handler on the shared module uninitializer instead of attaching it to an event
    /// directly.
    /// </summary>
    internal static void RegisterUninitializeHandler(EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Returns true for every reason value except 0 and 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        if (__scrt_native_dllmain_reason != 0U && __scrt_native_dllmain_reason != 1U)
        {
            return true;
        }
        return false;
    }

    [SecuritySafeCritical]
    internal static unsafe int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True in either of two cases: ql() holds while kv is false, or qm() holds while lb is false
    /// and native startup has not been initialized. RunExitCallback clears both kv and lb.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStartupStateDirty()
    {
        return (ql() && !kv) || (qm() && !lb && __scrt_current_native_startup_state == __scrt_native_startup_state.not_initialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsTerminated()
    {
        return kt;
    }

    /// <summary>
    /// These Reset methods each return one lifetime field to its starting value: zero, false or
    /// Progress.None.
    /// </summary>
    internal static void ResetHandlerCount()
    {
        HandlerCount = 0;
    }

    internal static void ResetShutdownFlag()
    {
        ShutdownStarted = 0;
    }

    internal static void ResetExitRegistered()
    {
        ExitRegistered = false;
    }

    internal static void ResetInitProgress()
    {
        InitProgress = CrtImplementationDetails.Progress.None;
    }

    internal static void ResetLoadProgress()
    {
        LoadProgress = CrtImplementationDetails.Progress.None;
    }

    internal static void ResetUnloadProgress()
    {
        UnloadProgress = CrtImplementationDetails.Progress.None;
    }

    internal static void ResetRegisterProgress()
    {
        RegisterProgress = CrtImplementationDetails.Progress.None;
    }

    /// <summary>
    /// The failure message is recorded in the slot at b before qp() runs.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe void OnDefaultAppDomainLoadFailed(CrtImplementationDetails.LanguageSupport* b)
    {
        SetLoadFailureMessage((MessageHandle*)b, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        qp();
    }

    /// <summary>
    /// Updates the failure message, then registers OnDomainUnload with the module uninitializer.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void OnUnloadRegistrationFailed(CrtImplementationDetails.LanguageSupport* b)
    {
        SetLoadFailureMessage((MessageHandle*)b, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializeHandler(new EventHandler(OnDomainUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callback and then clears kv. Only when ky was set does it also run _cexit,
    /// mark native startup as not_initialized and clear ky. lb is cleared in every case, and the
    /// method always returns 0.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int RunExitCallback(void* cookie)
    {
        _exit_callback();
        kv = false;
        if (ky)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.not_initialized;
            ky = false;
        }
        lb = false;
        return 0;
    }

    /// <summary>
    /// Runs the shutdown path at most once per reset, and only when handlers have been counted.
    /// </summary>
    [SecurityCritical]
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnDomainUnload(object sender, EventArgs e)
    {
        // HandlerCount is tested first, so with no handlers ShutdownStarted is not touched and a
        // later call can still run the shutdown path.
        if (HandlerCount != 0 && Interlocked.Exchange(ref ShutdownStarted, 1) == 0)
        {
            // Decides before the exit callback runs whether this decrement brought kw to zero.
            // rg() then runs only for the call that released the last count.
            bool flag = Interlocked.Decrement(ref kw) == 0;
            RunAppExitCallback();
            if (flag)
            {
                rg();
            }
        }
    }

    /// <summary>
    /// Undoes the kw increment made by InitializeModuleHandle when loading fails after that
    /// increment. It mirrors the body of OnDomainUnload, but without the HandlerCount and
    /// ShutdownStarted checks.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void ReleaseOnUnloadFailure(CrtImplementationDetails.LanguageSupport* b, Exception innerException)
    {
        try
        {
            bool flag = Interlocked.Decrement(ref kw) == 0;
            RunAppExitCallback();
            if (flag)
            {
                rg();
            }
        }
        catch (Exception nestedException)
        {
            // A failure during cleanup is reported together with the original load exception,
            // nested inside a ModuleLoadExceptionHandlerException.
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
        catch
        {
            // Handles non-Exception throws in the same way, with null standing in for the nested
            // exception.
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Casts b to a MessageHandle, which places the message handle slot at the start of the
    /// LanguageSupport data.
    /// </summary>
    [SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* AllocHandleSlot(CrtImplementationDetails.LanguageSupport* b)
    {
        AllocMessageHandle((MessageHandle*)b);
        return b;
    }

    [SecurityCritical]
    internal static unsafe void FreeHandleSlot(CrtImplementationDetails.LanguageSupport* b)
    {
        FreeMessageHandle((MessageHandle*)b);
    }

    /// <summary>
    /// Loads the module behind a constrained region. Any failure during loading is reported as a
    /// ModuleLoadException that carries the message currently stored in the handle slot at b.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void InitializeModuleHandle(CrtImplementationDetails.LanguageSupport* b)
    {
        bool goThroughCatch = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The message is stored before loading begins, so even an early failure in rd(b) has
            // text to report.
            SetLoadFailureMessage((MessageHandle*)b, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in the finally of an empty try inside a constrained region. This
            // stops the increment and goThroughCatch = true from being separated by an
            // asynchronous interruption.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref kw);
                goThroughCatch = true;
            }
            // rd(b) runs only after kw has been counted, so every failure from this point on needs
            // the matching decrement.
            rd(b);
        }
        catch (Exception innerException)
        {
            // ReleaseOnUnloadFailure is called only when the increment actually took place;
            // otherwise kw would be decremented below its true count.
            if (goThroughCatch)
            {
                ReleaseOnUnloadFailure(b, innerException);
            }
            // Whether or not the cleanup succeeded, a ModuleLoadException is thrown with the
            // stored message and the original exception as its inner exception.
            ThrowModuleLoadExceptionWithInner(GetLoadFailureMessage((MessageHandle*)b), innerException);
        }
        catch
        {
            if (goThroughCatch)
            {
                ReleaseOnUnloadFailure(b, null);
            }
            ThrowModuleLoadExceptionWithInner(GetLoadFailureMessage((MessageHandle*)b), null);
        }
    }

    /// <summary>
    /// Reads the message string from a slot filled by AllocMessageHandle and SetLoadFailureMessage.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe string GetLoadFailureMessage(MessageHandle* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        return (string)gchandle.Target;
    }

    /// <summary>
    /// Replaces the handle's Target and returns the same slot pointer; no new handle is allocated.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe MessageHandle* SetLoadFailureMessage(MessageHandle* b, string t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        gchandle.Target = t;
        return b;
    }

    /// <summary>
    /// Frees the message handle and then zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeMessageHandle(MessageHandle* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(long*)b);
        gchandle.Free();
        *(long*)b = 0L;
    }

    /// <summary>
    /// Creates an empty normal GCHandle and writes its 64-bit value into the slot. This must happen
    /// before SetLoadFailureMessage or GetLoadFailureMessage is called.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe MessageHandle* AllocMessageHandle(MessageHandle* b)
    {
        *(long*)b = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
        return b;
    }

    /// <summary>
    /// Returns the GCHandle itself boxed as a ValueType, not the object it refers to, or null when
    /// no handle is held.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ValueType GetManagedValue()
    {
        if (ManagedValueHandle != null)
        {
            return GCHandle.FromIntPtr(new IntPtr(ManagedValueHandle));
        }
        return null;
    }

    /// <summary>
    /// Clears the stored pointer and then allocates a new handle for value through
    /// AllocManagedValueHandle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void SetManagedValue(object value)
    {
        ManagedValueHandle = null;
        AllocManagedValueHandle(value);
    }

    /// <summary>
    /// A value counts as present only when GetManagedLockObject returns non-null.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasManagedValue()
    {
        return GetManagedLockObject() != null;
    }

    /// <summary>
    /// The first call creates a fresh lock object and resets the count, so the count starts at 1.
    /// Example: two calls with nothing released in between leave NativeRefCount at 2, and it takes
    /// two DecrementNativeRef calls to reach 0.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void IncrementNativeRef()
    {
        if (!HasManagedValue())
        {
            SetManagedValue(new object());
            NativeRefCount = 0;
        }
        NativeRefCount += 1;
    }

    /// <summary>
    /// When the count reaches 0 the managed handle is freed, and the next IncrementNativeRef
    /// creates a new lock object.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void DecrementNativeRef()
    {
        NativeRefCount += -1;
        if (NativeRefCount == 0)
        {
            FreeManagedValueHandle();
        }
    }

    /// <summary>
    /// Enter and Exit both lock on GetManagedLockObject(), so each Enter needs a matching Exit on
    /// the same thread while the lock object is still in place.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterManagedLock()
    {
        Monitor.Enter(GetManagedLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitManagedLock()
    {
        Monitor.Exit(GetManagedLockObject());
    }

    /// <summary>
    /// Takes the lock only when a lock object exists and reports whether it did. Callers should
    /// pass to TryExitManagedLock only a lock that they actually took.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterManagedLock()
    {
        bool flag = false;
        if (HasManagedValue())
        {
            EnterManagedLock();
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Exits only when a lock object exists and returns whether an Exit was made.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitManagedLock()
    {
        bool flag = false;
        if (HasManagedValue())
        {
            ExitManagedLock();
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Increments the count and then confirms that the lock object exists. A false result means the
    /// exit-list initializers below skip their allocation.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AcquireNativeRef()
    {
        IncrementNativeRef();
        return HasManagedValue();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseNativeRef()
    {
        DecrementNativeRef();
    }

    /// <summary>
    /// Allocates the exit list only when AcquireNativeRef succeeds, and returns 1 on success or 0
    /// otherwise.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (AcquireNativeRef())
        {
            // 256 bytes provide 32 slots of 8 bytes each, matching the list size set two lines
            // below.
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            // The begin pointer is stored encoded, and the end pointer is set to the same value so
            // that the list starts empty.
            __onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size_m = 32UL;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Follows the same allocation steps as _initatexit_m for the app-domain list, but returns 1
    /// whether or not AcquireNativeRef succeeds.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (AcquireNativeRef())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32UL;
        }
        return 1;
    }

    /// <summary>
    /// The module handle comes from the module that contains CrtImplementationDetails.ThisModule,
    /// which is the module holding this code.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer value as a method metadata token: it is narrowed to int, so only its low
    /// 32 bits are used, then resolved in this module, and the method's function pointer is
    /// returned.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        RuntimeMethodHandle methodHandle = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken);
        IntPtr functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
