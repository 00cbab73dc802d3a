/*
 * Opaque value types that match native C++ classes by size only. Each has one private field,
 * smaller than the type, and a StructLayout Size that fixes the byte count, so managed code can
 * allocate them and pass pointers to them to native code while their contents stay hidden.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout with an explicit Size pads the type to that many bytes, so sizeof gives 30
/// here even though the field takes 8.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 30)]
internal struct NativeBlock30
{
    // Fields
    private long m_value;
}


[StructLayout(LayoutKind.Sequential, Size = 34)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock34
{
    // Fields
    private long m_value;
}


[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock36
{
    // Fields
    private long m_value;
}


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 37)]
[UnsafeValueType]
internal struct NativeBlock37
{
    // Fields
    private long m_value;
}


[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock40
{
    // Fields
    private long m_value;
}


[StructLayout(LayoutKind.Sequential, Size = 47)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock47
{
    // Fields
    private long m_value;
}


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 51)]
[UnsafeValueType]
internal struct NativeBlock51
{
    // Fields
    private long m_value;
}


[StructLayout(LayoutKind.Sequential, Size = 54)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock54
{
    // Fields
    private long m_value;
}


/// <summary>
/// These blocks use an int field instead of a long; the Size attribute still decides the total byte
/// count.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeIntBlock28
{
    // Fields
    private int m_value;
}


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct NativeIntBlock20
{
    // Fields
    private int m_value;
}


/// <summary>
/// Same size as NativeIntBlock28 but a separate type, so pointers to the two are not
/// interchangeable without a cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeIntBlock28B
{
    // Fields
    private int m_value;
}


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct NativeIntBlock12
{
    // Fields
    private int m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct BrTrCreator
{
    // Fields
    private long m_value;
}


[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct BrepTransalator3D
{
    // Fields
    private long m_value;
}


[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct BrepTransalatorImpl
{
    // Fields
    private long m_value;
}


[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeBlock40B
{
    // Fields
    private long m_value;
}


[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeBlock40C
{
    // Fields
    private long m_value;
}


/// <summary>
/// FillRelationsArrays in the geometry code writes to three RelationRecord pointers through
/// Module1.AddToRelationRecord; managed code never reads these bytes itself.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct RelationRecord
{
    // Fields
    private long m_value;
}


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 96)]
internal struct CHealShaman
{
    // Fields
    private long m_value;
}


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CTFCom_Is3D
{
    // Fields
    private long m_value;
}


/// <summary>
/// At 1592 bytes, the largest block here.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 1592)]
[UnsafeValueType]
internal struct CTfw32Doc
{
    // Fields
    private long m_value;
}


[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeBlock40D
{
    // Fields
    private long m_value;
}


[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct NativeBlock40E
{
    // Fields
    private long m_value;
}


/// <summary>
/// The three interface types at the end are eight bytes each, like the other handle-sized structs.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICLRRuntimeHost
{
    // Fields
    private long m_value;
}


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICorRuntimeHost
{
    // Fields
    private long m_value;
}


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IUnknown
{
    // Fields
    private long m_value;
}


[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 528)]
internal struct Operation3DBase
{
    // Fields
    private long m_value;
}
