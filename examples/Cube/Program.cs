// Describes a unit cube to TFlexTranslationAPI, compiles it into a Parasolid body, and prints the
// body's tag with the counts of faces, edges and vertices that the kernel reports.
using System;
using System.Runtime.InteropServices;
using TFlex.Model.Model3D.Geometry;

internal static unsafe class Program
{
    [DllImport("pskernel")] private static extern int PK_BODY_ask_faces(int body, int* n, int** faces);
    [DllImport("pskernel")] private static extern int PK_BODY_ask_edges(int body, int* n, int** edges);
    [DllImport("pskernel")] private static extern int PK_BODY_ask_vertices(int body, int* n, int** vertices);
    [DllImport("pskernel")] private static extern int PK_MEMORY_free(void* memory);

    /// <summary>
    /// Matches the signature shared by the three PK_BODY_ask functions, so Count can take any of
    /// them.
    /// </summary>
    private delegate int Ask(int body, int* n, int** tags);

    /// <summary>
    /// Runs one kernel query for the body, frees the tag array the kernel allocated into tags, and
    /// returns only the count; the tags themselves are never read.
    /// </summary>
    private static int Count(Ask ask, int body)
    {
        int n;
        int* tags;
        ask(body, &n, &tags);
        PK_MEMORY_free(tags);
        return n;
    }

    // Each face: the corners (vertex x + 2y + 4z), counter-clockwise seen from outside, and its normal.
    private static readonly int[][] s_faces =
    {
        new[] { 0, 2, 3, 1, 0, 0, -1 }, new[] { 4, 5, 7, 6, 0, 0, 1 }, new[] { 0, 1, 5, 4, 0, -1, 0 },
        new[] { 2, 6, 7, 3, 0, 1, 0 }, new[] { 0, 4, 6, 2, -1, 0, 0 }, new[] { 1, 3, 7, 5, 1, 0, 0 },
    };

    private static void Main()
    {
        var creator = new BrepBodyCreator();
        var vertices = new AttachedVertex[8];
        // Bits of the index give the coordinates: x is bit 0, y is bit 1, z is bit 2, so index 6
        // becomes (0, 1, 1).
        for (int i = 0; i < 8; ++i)
            vertices[i] = creator.AddVertex(new Point3D(i & 1, i >> 1 & 1, i >> 2));
        // Indexed as [lower, higher] vertex index; only the 12 pairs differing in one bit get an
        // edge.
        var edges = new AttachedEdge[8, 8];
        for (int i = 0; i < 8; ++i)
            for (int bit = 1; bit < 8; bit <<= 1)
                if ((i & bit) == 0)
                {
                    // The line starts at vertex i and runs along the axis of the added bit; for
                    // bit 2 the direction is (0, 1, 0).
                    var axis = new Axis(new Point3D(i & 1, i >> 1 & 1, i >> 2), new Direction(bit & 1, bit >> 1 & 1, bit >> 2));
                    edges[i, i | bit] = creator.AddEdge(new LineCurve(axis), vertices[i], vertices[i | bit]);
                }
        foreach (int[] face in s_faces)
        {
            var loop = new AttachedEdges();
            // Pairs each corner with the next, from the last pair back to the first; for the face
            // 0, 2, 3, 1, the first step (k = 3) takes a = 1, b = 0 and edge [0, 1].
            for (int k = 3; k >= 0; --k)
            {
                int a = face[k], b = face[(k + 1) % 4];
                // a < b tells whether the stored edge, which runs from lower to higher index,
                // points from a to b.
                loop.AddEdge(edges[Math.Min(a, b), Math.Max(a, b)], a < b);
            }
            loop.SortEdges();
            var loops = new AttachedLoops();
            loops.AddOuterLoop(creator.AddLoop(loop));
            var normal = new Direction(face[4], face[5], face[6]);
            // The plane passes through the face's first corner, decoded as in the vertex loop.
            var corner = new Point3D(face[0] & 1, face[0] >> 1 & 1, face[0] >> 2);
            creator.AddFace(new PlaneSurface(new Plane(corner, normal, normal.MakeOrtho())), true, loops);
        }

        BodyClass body = creator.CompileBody(new BrepBodyCreator.HealOptions());
        // CompileBody yields null when the kernel rejects the body.
        if (body == null)
        {
            Console.WriteLine("The kernel refused the cube.");
            Environment.Exit(1);
        }
        // BodyHandle serves as the Parasolid tag passed to the count queries.
        int tag = body.BodyHandle;
        Console.WriteLine($"body {tag}: {Count(PK_BODY_ask_faces, tag)} faces, {Count(PK_BODY_ask_edges, tag)} edges, {Count(PK_BODY_ask_vertices, tag)} vertices");
    }
}
