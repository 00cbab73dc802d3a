/*
 * Builds a boundary-representation body from the bottom up and hands it on for body creation.
 * Callers create vertices, edges, loops and faces through BrepBodyCreator, which appends each to
 * one shared topology list and stores that position as the entity's index; -1 means not yet
 * attached, and several builders reject such inputs. Faces join the current shell until
 * SwitchToNextShell opens another. Each entity reports a class code and, through
 * FillRelationsArrays, writes parent, child and sense entries into three RelationRecord arrays,
 * walking from shell to faces to loops to edges to vertices. CompileBody and CompileBodySew pass
 * the heal options to CreatePKBody and CreateSewPKBody. IportIDArrayParser separately reads and
 * writes a semicolon-delimited list of id and path pairs.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Security;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>
    /// Body built from an integer body handle; PK_Body returns the base BodyHandle and DetachBody
    /// returns whatever the base Detach gives back.
    /// </summary>
    public class BodyClass : Body
    {

        // Methods
        internal BodyClass(int pk_body)
            : base(pk_body, true)
        {
        }

        // Properties
        internal int PK_Body
        {
            get
            {
                return base.BodyHandle;
            }
        }

        // Methods
        internal int DetachBody()
        {
            return base.Detach();
        }
    }

    /// <summary>
    /// Keeps added bodies in order; only their count is exposed.
    /// </summary>
    public class BodySaver
    {
        // Fields
        private readonly ArrayList m_bodies = new ArrayList();

        // Methods
        public void AddBody(BodyClass body)
        {
            m_bodies.Add(body);
        }

        public int Count()
        {
            int count = m_bodies.Count;
            // GC.KeepAlive(this) only keeps this instance reachable until the count has been read
            // and does not change the result.
            System.GC.KeepAlive(this);
            return count;
        }


        public BodySaver()
        {
        }
    }

    /// <summary>
    /// Base of every topology entity. index is the entity's position in BrepBodyCreator's topology
    /// list and doubles as its id in the relation arrays; it stays -1 until a BrepBodyCreator
    /// method assigns it.
    /// </summary>
    public abstract class AttachedTopol
    {
        // Fields
        internal int index;

        // Methods
        internal bool IsAttached()
        {
            return this.index != -1;
        }

        /// <summary>
        /// Class codes returned by the subclasses: 5001 vertex, 5002 edge, 5003 loop, 5004 face,
        /// 5005 shell.
        /// </summary>
        internal abstract int get_TopolClass();

        /// <summary>
        /// Each relation is written as one entry to each of the three arrays in the same call
        /// sequence, so the nth entries of senses, parents and childrens together describe one
        /// parent-to-child link.
        /// </summary>
        internal unsafe abstract void FillRelationsArrays(RelationRecord* parents, RelationRecord* childrens, RelationRecord* senses);

        internal abstract void Clear();


        public AttachedTopol()
        {
            this.index = -1;
        }
    }

    public class AttachedVertex : AttachedTopol
    {
        // Fields
        internal TranslationPoint3D m_point;

        // Properties
        public BasePoint3D point
        {
            get
            {
                // A new Point3D is built from the stored coordinates on each read.
                return new Point3D(m_point.x, m_point.y, m_point.z);
            }
        }

        // Methods
        internal override int get_TopolClass()
        {
            return 5001;
        }

        /// <summary>
        /// Vertices are leaves of the walk, so they write no relations.
        /// </summary>
        unsafe internal override void FillRelationsArrays(RelationRecord* parents, RelationRecord* childrens, RelationRecord* senses)
        {
        }

        internal override void Clear()
        {
        }
    }

    public class AttachedEdge : AttachedTopol
    {
        // Fields
        internal BaseCurve m_curve;
        internal AttachedVertex m_startVertex;
        internal AttachedVertex m_endVertex;
        /// <summary>
        /// Counts how many times AttachedEdges.AddEdge has placed this edge in an edge list.
        /// </summary>
        internal int times_added;
        /// <summary>
        /// Set after the first write of this edge's vertex relations; an edge reached again through
        /// a second loop writes nothing more.
        /// </summary>
        private bool m_included;

        // Methods
        internal override int get_TopolClass()
        {
            return 5002;
        }

        unsafe internal override void FillRelationsArrays(RelationRecord* parents, RelationRecord* childrens, RelationRecord* senses)
        {
            if (this.m_included)
                return;

            // An edge whose start and end are the same vertex gets one vertex relation instead of
            // two. For example, edge 7 from vertex 1 to vertex 2 writes (7,1) and then (7,2),
            // while an edge 7 starting and ending at vertex 1 writes only (7,1).
            if (this.m_startVertex != this.m_endVertex)
            {
                Module1.AddToRelationRecord(senses, 18540);
                Module1.AddToRelationRecord(parents, this.index);
                Module1.AddToRelationRecord(childrens, this.m_startVertex.index);
            }
            Module1.AddToRelationRecord(senses, 18540);
            Module1.AddToRelationRecord(parents, this.index);
            Module1.AddToRelationRecord(childrens, this.m_endVertex.index);
            this.m_included = true;
        }

        internal override void Clear()
        {
            // Disposes the edge's curve, if any; the edge itself stays in its lists.
            BaseCurve curve = this.m_curve;
            if (curve != null)
            {
                curve.Dispose();
            }
            System.GC.KeepAlive(this);
        }
    }

    public class AttachedEdges
    {
        // Fields
        private readonly ArrayList m_data;

        // Methods
        public int AddEdge(AttachedEdge edge, bool sence)
        {
            // Edges must already have a topology index, which BrepBodyCreator.AddEdge sets.
            if (edge.index == -1)
                throw new ArgumentException("edge is not attached to body");

            edge.times_added = edge.times_added + 1;
            // Returns the edge's position in this list; the sense flag is stored with it in an
            // OrientedEdge.
            int position = this.m_data.Add(new OrientedEdge(edge, sence));
            System.GC.KeepAlive(this);
            return position;
        }

        /// <summary>
        /// Reorders the list into a chain in which each edge starts where the previous one ends,
        /// using the sense flag: true means the edge runs start to end, false means end to start.
        /// The first edge never moves. For each later position, the first matching candidate is
        /// swapped in; if none matches, the position is left as it is. For example, with forward
        /// edges A(1→2), C(3→1), B(2→3): at position 1 the end of A is 2, C starts at 3 and B
        /// starts at 2, so B and C swap, giving A, B, C.
        /// </summary>
        public void SortEdges()
        {
            for (int current = 1; current < this.m_data.Count; ++current)
            {
                int previous = current - 1;
                AttachedVertex previousEnd;
                if (this.get_Sense(previous))
                {
                    previousEnd = this.get_Edge(previous).m_endVertex;
                }
                else
                {
                    previousEnd = this.get_Edge(previous).m_startVertex;
                }

                for (int candidate = current; candidate < this.m_data.Count; ++candidate)
                {
                    AttachedVertex candidateStart;
                    if (get_Sense(candidate))
                    {
                        candidateStart = this.get_Edge(candidate).m_startVertex;
                    }
                    else
                    {
                        candidateStart = this.get_Edge(candidate).m_endVertex;
                    }

                    // Vertices are compared by topology index rather than by reference.
                    if (previousEnd.index == candidateStart.index)
                    {
                        if (current != candidate)
                        {
                            object moved = this.m_data[current];
                            this.m_data[current] = this.m_data[candidate];
                            this.m_data[candidate] = moved;
                        }
                        break;
                    }
                }
            }
        }

        public int get_Length()
        {
            int count = this.m_data.Count;
            System.GC.KeepAlive(this);
            return count;
        }

        public bool get_Sense(int index)
        {
            // Entries are OrientedEdge pairs of edge and direction; an index outside the list
            // throws from the ArrayList indexer.
            bool sence = (this.m_data[index] as OrientedEdge).m_sence;
            System.GC.KeepAlive(this);
            return sence;
        }

        public AttachedEdge get_Edge(int index)
        {
            AttachedEdge edge = (this.m_data[index] as OrientedEdge).m_edge;
            System.GC.KeepAlive(this);
            return edge;
        }


        public AttachedEdges()
        {
            this.m_data = new ArrayList();
        }

        // Nested Types

        private class OrientedEdge : Object
        {
            // Fields
            private AttachedEdge edge;
            private bool sense;

            // Properties
            public AttachedEdge m_edge
            {
                get
                {
                    return edge;
                }
                set
                {
                    edge = value;
                }
            }

            public bool m_sence
            {
                get
                {
                    return sense;
                }
                set
                {
                    sense = value;
                }
            }


            public OrientedEdge(AttachedEdge edge, bool sense)
            {
                this.edge = edge;
                this.sense = sense;
            }
        }
    }

    /// <summary>
    /// A loop is either a list of oriented edges or a single vertex, depending on which
    /// BrepBodyCreator.AddLoop overload made it.
    /// </summary>
    public class AttachedLoop : AttachedTopol
    {
        // Fields
        internal AttachedEdges m_edges;
        internal AttachedVertex m_vertex;

        // Methods
        internal override int get_TopolClass()
        {
            return 5003;
        }

        unsafe internal override void FillRelationsArrays(RelationRecord* parents, RelationRecord* childrens, RelationRecord* senses)
        {
            AttachedEdges edges = this.m_edges;
            if (edges != null)
            {
                int i = 0;
                // First pass: one loop-to-edge relation per edge, with sense 18542 when the edge
                // runs forward and 18541 when it is reversed. Second pass: each edge writes its
                // own vertex relations, so all of a loop's edge relations come before any of their
                // vertex relations.
                if (0 < edges.get_Length())
                {
                    do
                    {
                        if (this.m_edges.get_Sense(i))
                        {
                            Module1.AddToRelationRecord(senses, 18542);
                        }
                        else
                        {
                            Module1.AddToRelationRecord(senses, 18541);
                        }
                        Module1.AddToRelationRecord(parents, this.index);
                        Module1.AddToRelationRecord(childrens, this.m_edges.get_Edge(i).index);

                        ++i;
                    }
                    while (i < this.m_edges.get_Length());
                }
                int j = 0;
                if (0 < this.m_edges.get_Length())
                {
                    do
                    {
                        // Edges already written through an earlier loop add nothing here because
                        // of their m_included flag.
                        this.m_edges.get_Edge(j).FillRelationsArrays(parents, childrens, senses);

                        ++j;
                    }
                    while (j < this.m_edges.get_Length());
                }
            }
            // A vertex loop adds a single loop-to-vertex relation; a loop holding both edges and a
            // vertex would write both kinds.
            if (m_vertex != null)
            {
                Module1.AddToRelationRecord(senses, 18540);
                Module1.AddToRelationRecord(parents, this.index);
                Module1.AddToRelationRecord(childrens, this.m_vertex.index);
            }

            System.GC.KeepAlive(this);
        }

        internal override void Clear()
        {
        }
    }

    /// <summary>
    /// Ordered list of loops for one face; the outer loop goes first.
    /// </summary>
    public class AttachedLoops
    {
        // Fields
        private readonly ArrayList m_loops;

        // Methods
        public int AddLoop(AttachedLoop loop)
        {
            if (loop.index == -1)
                throw new ArgumentException("loop is not attached to body");

            int position = this.m_loops.Add(loop);
            System.GC.KeepAlive(this);
            return position;
        }

        public int AddOuterLoop(AttachedLoop loop)
        {
            if (loop.index == -1)
                throw new ArgumentException("loop is not attached to body");

            // Inserting at the front puts the outer loop at position 0 whatever order loops were
            // added in: AddLoop(L1) then AddOuterLoop(L0) gives L0, L1, and any earlier loops
            // shift up by one.
            this.m_loops.Insert(0, loop);
            return 0;
        }

        public int get_Length()
        {
            int count = this.m_loops.Count;
            System.GC.KeepAlive(this);
            return count;
        }

        public AttachedLoop get_Loop(int index)
        {
            AttachedLoop loop = this.m_loops[index] as AttachedLoop;
            System.GC.KeepAlive(this);
            return loop;
        }


        public AttachedLoops()
        {
            this.m_loops = new ArrayList();
        }
    }

    /// <summary>
    /// Face on a surface, with an orientation flag, its loops and an optional colour; m_sense and
    /// the colour are only stored here and are not written into the relation arrays.
    /// </summary>
    public class AttachedFace : AttachedTopol
    {
        // Fields
        internal AttachedLoops m_loops;
        internal BaseSurface m_surface;
        internal bool m_sense;
        /// <summary>
        /// Stays false until SetColor is called, so the three colour fields are meaningful only
        /// when it is true.
        /// </summary>
        internal bool m_is_colored;
        internal double m_color_r;
        internal double m_color_g;
        internal double m_color_b;

        // Methods
        public void SetColor(double r, double g, double b)
        {
            this.m_is_colored = true;
            this.m_color_r = r;
            this.m_color_g = g;
            this.m_color_b = b;
        }

        internal override int get_TopolClass()
        {
            return 5004;
        }

        unsafe internal override void FillRelationsArrays(RelationRecord* parents, RelationRecord* childrens, RelationRecord* senses)
        {
            int i = 0;
            // m_loops is read without a null check, so a face needs a loop list before relations
            // are filled. Face-to-loop relations are written first, then each loop writes its own.
            if (0 < this.m_loops.get_Length())
            {
                do
                {
                    Module1.AddToRelationRecord(senses, 18540);
                    Module1.AddToRelationRecord(parents, this.index);
                    Module1.AddToRelationRecord(childrens, this.m_loops.get_Loop(i).index);

                    ++i;
                }
                while (i < this.m_loops.get_Length());
            }
            int j = 0;
            if (0 < this.m_loops.get_Length())
            {
                do
                {
                    m_loops.get_Loop(j).FillRelationsArrays(parents, childrens, senses);

                    ++j;
                }
                while (j < this.m_loops.get_Length());
            }
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Disposes the face's surface, if any.
        /// </summary>
        internal override void Clear()
        {
            BaseSurface surface = this.m_surface;
            if (surface != null)
            {
                surface.Dispose();
            }
            System.GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Holds the faces added while it was the builder's current shell.
    /// </summary>
    internal class AttachedShell : AttachedTopol
    {
        // Fields
        internal readonly ArrayList m_faces;

        // Methods
        internal override int get_TopolClass()
        {
            return 5005;
        }

        unsafe internal override void FillRelationsArrays(RelationRecord* parents, RelationRecord* childrens, RelationRecord* senses)
        {
            int i = 0;
            if (0 < m_faces.Count)
            {
                do
                {
                    Module1.AddToRelationRecord(senses, 18540);
                    Module1.AddToRelationRecord(parents, this.index);
                    Module1.AddToRelationRecord(childrens, (this.m_faces[i] as AttachedTopol).index);

                    ++i;
                }
                while (i < m_faces.Count);
            }
            int j = 0;
            // With no faces, the shell writes nothing.
            if (0 >= m_faces.Count)
                return;

            do
            {
                (m_faces[j] as AttachedTopol).FillRelationsArrays(parents, childrens, senses);

                ++j;
            }
            while (j < m_faces.Count);
        }

        internal override void Clear()
        {
        }


        public AttachedShell()
        {
            this.m_faces = new ArrayList();
        }
    }

    public partial class BrepBodyCreator
    {
        // Nested Types
        public class HealOptions
        {
            /// <summary>
            /// Starts true; CompileBody and CompileBodySew receive the options object as given.
            /// </summary>
            public bool face_orientation_is_ok;

            public HealOptions()
            {
                this.face_orientation_is_ok = true;
            }
        }

        // Fields
        private AttachedShell m_shell;
        /// <summary>
        /// Every entity in creation order; an entity's position here is its index. The initial
        /// shell takes position 0, so the first vertex added gets 1.
        /// </summary>
        private readonly ArrayList m_topology;
        private readonly ArrayList m_vertices;
        private readonly ArrayList m_edges;
        private readonly ArrayList m_faces;
        /// <summary>
        /// Stays empty while the body has one shell. The first SwitchToNextShell adds the initial
        /// shell and the new one, giving [S0, S1], and each later call appends one more.
        /// </summary>
        private readonly ArrayList m_shells;

        // Methods
        public AttachedVertex AddVertex(BasePoint3D point)
        {
            AttachedVertex vertex = new AttachedVertex();
            vertex.m_point = new TranslationPoint3D(point);
            // The vertex is registered in the shared list first, which gives its index, and then
            // in the per-kind vertex list.
            vertex.index = this.m_topology.Add(vertex);
            this.m_vertices.Add(vertex);
            System.GC.KeepAlive(this);
            return vertex;
        }

        /// <summary>
        /// Both vertices must already be attached; the curve is stored as given and later disposed
        /// by the edge's Clear.
        /// </summary>
        public AttachedEdge AddEdge(BaseCurve curve, AttachedVertex startVertex, AttachedVertex endVertex)
        {
            if (startVertex.index == -1)
                throw new ArgumentException("startVertex is not attached to body");

            if (endVertex.index == -1)
                throw new ArgumentException("endVertex is not attached to body");

            AttachedEdge attachedEdge = new AttachedEdge();
            attachedEdge.m_curve = curve;
            attachedEdge.m_startVertex = startVertex;
            attachedEdge.m_endVertex = endVertex;
            attachedEdge.index = this.m_topology.Add(attachedEdge);
            this.m_edges.Add(attachedEdge);
            System.GC.KeepAlive(this);
            return attachedEdge;
        }

        public AttachedLoop AddLoop(AttachedVertex vertex)
        {
            AttachedLoop attachedLoop = new AttachedLoop();
            attachedLoop.m_vertex = vertex;
            // Loops are kept only in the shared topology list, not in a per-kind list.
            attachedLoop.index = this.m_topology.Add(attachedLoop);
            System.GC.KeepAlive(this);
            return attachedLoop;
        }

        public AttachedLoop AddLoop(AttachedEdges edges)
        {
            AttachedLoop attachedLoop = new AttachedLoop();
            attachedLoop.m_edges = edges;
            attachedLoop.index = this.m_topology.Add(attachedLoop);
            System.GC.KeepAlive(this);
            return attachedLoop;
        }

        public AttachedFace AddFace(BaseSurface surface, bool sense, AttachedLoops loops)
        {
            AttachedFace attachedFace = new AttachedFace();
            attachedFace.m_surface = surface;
            attachedFace.m_sense = sense;
            attachedFace.m_loops = loops;
            attachedFace.index = this.m_topology.Add(attachedFace);
            this.m_faces.Add(attachedFace);
            // The face also joins the current shell, so faces added after SwitchToNextShell belong
            // to the new shell.
            this.m_shell.m_faces.Add(attachedFace);
            System.GC.KeepAlive(this);
            return attachedFace;
        }

        public void SwitchToNextShell()
        {
            // The initial shell is put into m_shells only now, just before the first new shell.
            if (0 == this.m_shells.Count)
                this.m_shells.Add(m_shell);

            m_shell = new AttachedShell();
            m_shell.index = this.m_topology.Add(m_shell);
            m_shells.Add(m_shell);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns an ArrayList from CreateSewPKBody, whereas CompileBody returns one BodyClass
        /// from CreatePKBody.
        /// </summary>
        public ArrayList CompileBodySew(HealOptions options)
        {
            return this.CreateSewPKBody(options);
        }

        public BodyClass CompileBody(HealOptions options)
        {
            return this.CreatePKBody(options);
        }


        public BrepBodyCreator()
        {
            m_topology = new ArrayList();
            m_vertices = new ArrayList();
            m_edges = new ArrayList();
            m_faces = new ArrayList();
            m_shells = new ArrayList();
            m_shell = new AttachedShell();
            // The first shell is created with the builder and takes index 0, so AddFace works
            // before any SwitchToNextShell call.
            m_shell.index = this.m_topology.Add(m_shell);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Maps an index back to its entity; an index out of range throws from the ArrayList
        /// indexer.
        /// </summary>
        internal object GetTopology(int index)
        {
            object topology = m_topology[index];
            System.GC.KeepAlive(this);
            return topology;
        }
    }

    /// <summary>
    /// Reads and writes text of the form IIDA:1.0.0;id;path;id;path; into a table keyed by id.
    /// </summary>
    public class IportIDArrayParser
    {
        // Fields
        private readonly Hashtable m_data;

        // Methods
        public bool Create(string str)
        {
            // Text without the marker is rejected; with it, parsing starts after the first ';', so
            // the marker is expected at the start.
            if (!str.Contains("IIDA:1.0.0;"))
            {
                return false;
            }
            int startIndex = str.IndexOf(";", 0);

            // Each pass reads one id and one path, each ending at a ';'. For "IIDA:1.0.0;a;p;"
            // (length 15) the marker's ';' is at 10, id "a" ends at 12 and path "p" ends at 14;
            // since 14 is the last position, the loop stops. A field without its closing ';' makes
            // IndexOf return -1 and Substring throw.
            if (startIndex < str.Length - 1)
            {
                do
                {
                    int from = startIndex + 1;
                    startIndex = str.IndexOf(";", from);
                    string id = str.Substring(from, startIndex - from);
                    System.GC.KeepAlive(this);
                    from = startIndex + 1;
                    startIndex = str.IndexOf(";", from);
                    string path = str.Substring(from, startIndex - from);

                    System.GC.KeepAlive(this);
                    // Hashtable.Add throws on an id that is already present, so duplicate ids in
                    // the text make Create throw.
                    this.m_data.Add(id, path);
                }
                while (startIndex < str.Length - 1);
            }
            return true;
        }

        public string Save()
        {
            string result = "IIDA:1.0.0;";
            IDictionaryEnumerator enumerator = m_data.GetEnumerator();

            if (enumerator.MoveNext())
            {
                do
                {
                    string value = enumerator.Value as string;

                    // Pairs come out in Hashtable enumeration order, which need not match the
                    // order they were added.
                    result = result + (enumerator.Key as string) + ";" + value + ";";
                }
                while (enumerator.MoveNext());
            }
            return result;
        }

        public void AddID(string path, string id)
        {
            // Keyed by id, so adding an existing id throws.
            this.m_data.Add(id, path);
        }

        /// <summary>
        /// The lookup uses the id alone.
        /// </summary>
        public bool FindID(string path, string id)
        {
            bool found = this.m_data.ContainsKey(id);
            System.GC.KeepAlive(this);
            return found;
        }

        /// <summary>
        /// Reads the field after the ';' at *t2: *t1 is set to the field's start and *t2 to its
        /// closing ';', the same stepping Create does inline.
        /// </summary>
        private unsafe string Parse(string str, int* t1, int* t2)
        {
            int start = *t2 + 1;
            *t1 = start;
            int end = str.IndexOf(";", start);
            *t2 = end;
            int from = *t1;
            string part = str.Substring(from, end - from);
            System.GC.KeepAlive(this);
            return part;
        }


        public IportIDArrayParser()
        {
            this.m_data = new Hashtable();
        }
    }
}
