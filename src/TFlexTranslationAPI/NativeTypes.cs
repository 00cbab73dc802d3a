// Native C++ types of the mixed assembly that its managed code names only through pointers.
// Each is declared as the assembly's other native types are (NativeHandle8.cs, NativeClasses.cs);
// the Parasolid structs that the library fills carry their real fields.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// Each Size = 8 struct here is opaque, and NativeCppClass marks it as an unmanaged type. Its
    /// one private long gives it eight bytes and no readable members, so managed code can hold it
    /// by value or pass its address but never look inside.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct _Zero_then_variadic_args_t
    {
        /// <summary>
        /// Never read; the field exists only to give the struct its size and alignment.
        /// </summary>
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct aa
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ab
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ac
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ad
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ae
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct af
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ag
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ar
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct av
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ba
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct bp
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct bx
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ca
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct cb
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct cc
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct cd
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ce
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct cf
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ch
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ci
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct cj
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct l
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct m
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct n
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct o
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct p
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct piecewise_construct_t
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct q
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct s
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct u
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct v
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct w
    {
        private long m_value;
    }
}

namespace ATL
{
    /// <summary>
    /// The ATL types follow the same eight-byte opaque pattern.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct CAtlComModule
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct CAtlReleaseManagedClassFactories
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct at
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct au
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct aw
    {
        private long m_value;
    }
}

namespace tfpk
{
    /// <summary>
    /// AttachColors declares an Attribute, zeroed, and an AttributeAccessor as locals and passes
    /// their addresses to Module1.AttachAttributeAccessor and SetAttributeDouble.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct Attribute
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct AttributeAccessor
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct BodyAccessor
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct CurveMakeWire
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct EdgeAccessor
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct EntityAccessor
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct FaceAccessor
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct bo
    {
        private long m_value;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct bi
    {
        private long m_value;

        /// <summary>
        /// The nested iterator is a separate opaque type of the same size, named bi.iterator; bj
        /// below has its own.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct iterator
        {
            private long m_value;
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct bj
    {
        private long m_value;

        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct iterator
        {
            private long m_value;
        }
    }
}

namespace CrtImplementationDetails
{
    /// <summary>
    /// Module1.rd takes this type only as a pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct LanguageSupport
    {
        private long m_value;
    }
}

namespace d
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private long m_value;
    }
}

/// <summary>
/// From here down the types sit in the global namespace, so code names them without a using
/// directive.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Path2Dto3D
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TFDocRegenContext
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct SHopelessCases
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct SurfaceListHandle
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CurveListHandle
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct BodyCreatorHandle
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct MessageHandle
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_AXIS1_sf_s
{
    private long m_value;
}

/// <summary>
/// MakePKBody passes the address of a local of this type to PK_BODY_create_topology.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_BODY_create_topology_o_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_BODY_find_facesets_o_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_BODY_find_facesets_r_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_BODY_make_swept_body_2_o_s
{
    private long m_value;
}

/// <summary>
/// CreateSewPKBody gets a pointer to these back from PK_BODY_sew_bodies and only frees it with
/// PK_MEMORY_free. No managed code indexes that array, so its element size is never relied on.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_BODY_problem_group_s
{
    private long m_value;
}

/// <summary>
/// CreateSewPKBody passes the address of a local of this type to PK_BODY_sew_bodies.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_BODY_sew_bodies_o_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_BODY_tracked_sweep_2_r_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_CURVE_spin_o_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_EDGE_attach_curves_o_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_EDGE_types_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_ENTITY_track_r_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_GEOM_range_vector_o_s
{
    private long m_value;
}

/// <summary>
/// Unlike the opaque types, this one has real layout and no fixed Size: two doubles, sixteen bytes.
/// CompileWireBody writes the curve interval's start to value[0] and its end to value[1], then
/// passes the struct by value.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal unsafe struct PK_INTERVAL_s
{
    /// <summary>
    /// fixed makes the two doubles part of the struct itself, so it crosses to native code as one
    /// blittable block.
    /// </summary>
    public fixed double value[2];
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_PART_transmit_o_s
{
    private long m_value;
}

/// <summary>
/// Holds one PK_VECTOR_s and nothing else, so it is twenty-four bytes. AttachGeometry fills
/// position with a vertex's x, y and z and passes its address to PK_POINT_create.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct PK_POINT_sf_s
{
    public PK_VECTOR_s position;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_SURF_make_sheet_trimmed_o_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_SURF_trim_data_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_TOPOL_track_r_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_TOPOL_track_record_r_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_TRANSF_sf_s
{
    private long m_value;
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal unsafe struct PK_UVBOX_s
{
    /// <summary>
    /// Four doubles inline in one fixed buffer, thirty-two bytes in sequential layout.
    /// </summary>
    public fixed double param[4];
}

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal unsafe struct PK_VECTOR_s
{
    /// <summary>
    /// Three doubles inline; in AttachGeometry coord[0], coord[1] and coord[2] take x, y and z.
    /// </summary>
    public fixed double coord[3];
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PK_range_1_r_s
{
    private long m_value;
}
