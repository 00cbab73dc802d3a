/*
 * Builds kernel bodies from the topology and geometry that this creator has collected. MakePKBody
 * is the shared core. It fills parent, child and sense relation records from the shells and calls
 * PK_BODY_create_topology with each entry's class. It then attaches points, curves, surfaces and
 * colour attributes, using topols to turn each entry's index into its kernel tag. CreatePKBody
 * wraps that body as one BodyClass. CreateSewPKBody instead cuts every face into its own sheet
 * body, deletes the original and sews the sheets, returning the sewn bodies first and the unsewn
 * ones after. CompileWireBody separately makes a wire body from one curve, and all three
 * public-facing paths answer null when a kernel call fails.
 */
using System.Collections;

namespace TFlex.Model.Model3D.Geometry
{
    public partial class BrepBodyCreator
    {
        // Fields
        private const double SewTolerance = 1e-6;

        // Methods
        private BodyClass CreatePKBody(HealOptions options)
        {
            // topols is indexed like m_topology: MakePKBody fills slot i with the kernel tag of
            // topology entry i, though only the body tag is kept here.
            int[] topols = new int[this.m_topology.Count];
            int body = this.MakePKBody(options, topols);
            if (body == 0)
                return null;

            return new BodyClass(body);
        }

        private unsafe ArrayList CreateSewPKBody(HealOptions options)
        {
            int[] topols = new int[this.m_topology.Count];
            int body = this.MakePKBody(options, topols);
            if (body == 0)
                return null;

            // One sheet body per entry of m_faces, in that order. made counts how many exist, so a
            // failure at face k leaves sheets 0 to k-1 made and ends the loop.
            int[] sheets = new int[this.m_faces.Count];
            int made = 0;
            int error = 0;
            while (error == 0 && made < sheets.Length)
            {
                // A face's index points into m_topology, so topols turns it into that face's tag
                // inside the body built above.
                int face = topols[(this.m_faces[made] as AttachedFace).index];
                fixed (int* sheet = &sheets[made])
                    error = Module1.PK_FACE_make_sheet_body(1, &face, sheet);
                if (error == 0)
                    ++made;
            }
            // The source body is deleted whether or not every face became a sheet; from here on
            // only the sheets remain.
            Module1.PK_ENTITY_delete(1, &body);

            int sewnCount = 0, unsewnCount = 0, problemCount = 0;
            int* sewn = null;
            int* unsewn = null;
            PK_BODY_problem_group_s* problems = null;
            PK_BODY_sew_bodies_o_s sewOptions;
            fixed (int* bodies = sheets)
            {
                // Sewing runs only if every face became a sheet.
                if (error == 0)
                    error = Module1.PK_BODY_sew_bodies(sheets.Length, bodies, SewTolerance, &sewOptions, &sewnCount, &sewn, &unsewnCount, &unsewn, &problemCount, &problems);
                if (error != 0)
                {
                    Module1.PK_ENTITY_delete(made, bodies);
                    return null;
                }
            }

            // Sewn bodies come first and the ones the kernel could not sew follow them, so callers
            // cannot tell the two apart by type, only by position.
            ArrayList result = new ArrayList();
            for (int i = 0; i < sewnCount; ++i)
                result.Add(new BodyClass(sewn[i]));
            for (int i = 0; i < unsewnCount; ++i)
                result.Add(new BodyClass(unsewn[i]));
            // The sewn and unsewn arrays and the problem groups are allocated by the kernel, so
            // they go back through PK_MEMORY_free once their tags are copied; the problem groups
            // are never read.
            Module1.PK_MEMORY_free(sewn);
            Module1.PK_MEMORY_free(unsewn);
            Module1.PK_MEMORY_free(problems);
            return result;
        }

        public unsafe BodyClass CompileWireBody(BaseCurve curve)
        {
            BaseInterval interval = curve.Param.Interval;
            PK_INTERVAL_s bound;
            bound.value[0] = interval.Start;
            bound.value[1] = interval.End;
            int body = 0;
            // Any non-zero kernel code gives null.
            if (Module1.PK_CURVE_make_wire_body(curve.ParasolidCurve, bound, &body) != 0)
                return null;

            return new BodyClass(body);
        }

        // Creates the described topology with its geometry. Fills topols with the tag of each
        // topology entry and answers the body's tag, or 0 when the kernel refuses.
        private unsafe int MakePKBody(HealOptions options, int[] topols)
        {
            // The shells fill these three records in step, one entry per relation, and only the
            // count of parents is passed as the relation count, so all three must stay the same
            // length. The finally block releases them on every path out.
            RelationRecord parents;
            RelationRecord childrens;
            RelationRecord senses;
            Module1.CreateRelationRecord(&parents);
            Module1.CreateRelationRecord(&childrens);
            Module1.CreateRelationRecord(&senses);
            try
            {
                ArrayList shells = this.m_shells;
                // A creator with no shell list falls back to its single m_shell.
                if (shells.Count == 0)
                    shells = new ArrayList { this.m_shell };
                foreach (AttachedShell shell in shells)
                    shell.FillRelationsArrays(&parents, &childrens, &senses);

                // classes[i] is the kernel class of topology entry i, and the kernel returns the
                // new tags into topols in the same order.
                int[] classes = new int[this.m_topology.Count];
                for (int i = 0; i < classes.Length; ++i)
                    classes[i] = (this.m_topology[i] as AttachedTopol).get_TopolClass();

                int body = 0;
                int faultCount = 0;
                long faults = 0;
                PK_BODY_create_topology_o_s topologyOptions;
                fixed (int* pClasses = classes, pTopols = topols)
                {
                    // On failure nothing is attached and 0 is returned, while finally still frees
                    // the relation records.
                    if (Module1.PK_BODY_create_topology(classes.Length, pClasses, (int)Module1.CountRelationRecord(&parents), Module1.GetRelationRecordData(&parents), Module1.GetRelationRecordData(&childrens), Module1.GetRelationRecordData(&senses), &topologyOptions, &body, pTopols, &faultCount, (int*)&faults) != 0)
                        return 0;
                }

                // points gets one kernel point per vertex, in m_vertices order. If attaching
                // geometry or colours fails, both the body and these points are deleted before 0
                // is returned.
                int[] points = new int[this.m_vertices.Count];
                int error = this.AttachGeometry(topols, points);
                if (error == 0)
                    error = this.AttachColors(topols);
                if (error != 0)
                {
                    Module1.PK_ENTITY_delete(1, &body);
                    fixed (int* pPoints = points)
                        Module1.PK_ENTITY_delete(points.Length, pPoints);
                    return 0;
                }
                // When the caller does not vouch for face orientation, Module1.CheckAndReverseFace
                // runs on the finished body.
                if (!options.face_orientation_is_ok)
                    Module1.CheckAndReverseFace(body);
                return body;
            }
            finally
            {
                Module1.ReleaseRelationRecord(&parents);
                Module1.ReleaseRelationRecord(&childrens);
                Module1.ReleaseRelationRecord(&senses);
            }
        }

        private unsafe int AttachGeometry(int[] topols, int[] points)
        {
            // Each geometry kind gets parallel arrays of entity tags, taken from topols, and
            // geometry tags, so the three attach calls below pair them by index.
            int[] vertices = new int[this.m_vertices.Count];
            for (int i = 0; i < vertices.Length; ++i)
            {
                AttachedVertex vertex = this.m_vertices[i] as AttachedVertex;
                vertices[i] = topols[vertex.index];
                PK_POINT_sf_s point;
                point.position.coord[0] = vertex.m_point.x;
                point.position.coord[1] = vertex.m_point.y;
                point.position.coord[2] = vertex.m_point.z;
                fixed (int* pPoint = &points[i])
                {
                    // A failing point stops at once. The points made before it stay in points for
                    // MakePKBody to delete.
                    int error = Module1.PK_POINT_create(&point, pPoint);
                    if (error != 0)
                        return error;
                }
            }

            int[] edges = new int[this.m_edges.Count];
            int[] curves = new int[edges.Length];
            for (int i = 0; i < edges.Length; ++i)
            {
                AttachedEdge edge = this.m_edges[i] as AttachedEdge;
                edges[i] = topols[edge.index];
                // Curves and surfaces are not created here: each edge and face already holds its
                // curve or surface tag.
                curves[i] = edge.m_curve.ParasolidCurve;
            }

            int[] faces = new int[this.m_faces.Count];
            int[] surfaces = new int[faces.Length];
            byte[] faceSenses = new byte[faces.Length];
            for (int i = 0; i < faces.Length; ++i)
            {
                AttachedFace face = this.m_faces[i] as AttachedFace;
                faces[i] = topols[face.index];
                surfaces[i] = face.m_surface.ParasolidSurface;
                // The face sense goes to the kernel as a byte, 1 for true and 0 for false.
                faceSenses[i] = face.m_sense ? (byte)1 : (byte)0;
            }

            fixed (int* pVertices = vertices, pPoints = points, pEdges = edges, pCurves = curves, pFaces = faces, pSurfaces = surfaces)
            fixed (byte* pSenses = faceSenses)
            {
                // Points, then curves, then surfaces. The first non-zero kernel code stops the
                // chain and is returned.
                int error = Module1.PK_VERTEX_attach_points(vertices.Length, pVertices, pPoints);
                if (error == 0)
                    error = Module1.PK_EDGE_attach_curves(edges.Length, pEdges, pCurves);
                if (error == 0)
                    error = Module1.PK_FACE_attach_surfs(faces.Length, pFaces, pSurfaces, pSenses);
                return error;
            }
        }

        // Gives each coloured face its colour as an attribute of three doubles: r, g, b.
        private unsafe int AttachColors(int[] topols)
        {
            foreach (AttachedFace face in this.m_faces)
            {
                // Faces without a colour get no attribute.
                if (!face.m_is_colored)
                    continue;

                tfpk.Attribute colour = default;
                tfpk.AttributeAccessor accessor;
                // The three components sit on this stack frame and are written as three doubles
                // starting at index 0.
                double* rgb = stackalloc double[3] { face.m_color_r, face.m_color_g, face.m_color_b };
                // A null accessor and a failed write both give 1, which MakePKBody treats like any
                // kernel error: it deletes the body.
                if (Module1.AttachAttributeAccessor(&colour, &accessor, topols[face.index], true) == null || !Module1.SetAttributeDouble(&accessor, 0, 3, rgb))
                    return 1;
            }
            return 0;
        }
    }
}
