/*
 * Feeds a creator a closed cube whose shape the body tests know in advance, and keeps the six
 * faces and their plane surfaces in face order for comparison. The constructor adds the 8 vertices
 * first, then the 12 edges keyed by their vertex pair, then one loop and plane per face. Callers
 * may pass their own vertex and edge adders to route construction through other entry points, and
 * may name one face whose loop is reversed.
 */
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlexTranslationAPI.Tests
{
    // A cube described to a BrepBodyCreator: vertex x + 2y + 4z at (x, y, z) * size + origin, an
    // edge from each vertex to its neighbours above it, and six faces whose loops run counter-
    // clockwise seen from outside, their edges given shuffled and put in order by SortEdges.
    internal class Cube
    {
        /// <summary>
        /// Corner indices per face: faces 0 and 1 lie at z = 0 and z = 1, faces 2 and 3 at y = 0
        /// and y = 1, and faces 4 and 5 at x = 0 and x = 1.
        /// </summary>
        private static readonly int[][] s_faces =
        {
            new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 },
            new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 },
        };

        public readonly AttachedFace[] Faces = new AttachedFace[6];
        public readonly BaseSurface[] Surfaces = new BaseSurface[6];

        public Cube(BrepBodyCreator creator, double origin = 0, double size = 1, int insideOut = -1,
            Func<double, double, double, AttachedVertex> addVertex = null,
            Func<BaseCurve, AttachedVertex, AttachedVertex, AttachedEdge> addEdge = null)
        {
            addVertex = addVertex ?? ((x, y, z) => creator.AddVertex(new Point3D(x, y, z)));
            addEdge = addEdge ?? creator.AddEdge;
            var vertices = new AttachedVertex[8];
            for (int i = 0; i < 8; ++i)
                vertices[i] = addVertex(origin + size * (i & 1), origin + size * (i >> 1 & 1), origin + size * (i >> 2));
            var edges = new Dictionary<(int, int), AttachedEdge>();
            // An edge is made only where bit is clear in i, so each of the 12 edges is made once,
            // keyed (lower, higher). Its line runs along that bit's axis with unit direction; for
            // example, i = 2 and bit = 1 give edge (2, 3) along (1, 0, 0).
            for (int i = 0; i < 8; ++i)
                for (int bit = 1; bit < 8; bit <<= 1)
                    if ((i & bit) == 0)
                    {
                        BasePoint3D p = vertices[i].point;
                        edges[(i, i | bit)] = addEdge(Module1.CreateLine(p.X, p.Y, p.Z, bit & 1, bit >> 1 & 1, bit >> 2), vertices[i], vertices[i | bit]);
                    }
            for (int f = 0; f < 6; ++f)
            {
                int[] loop = s_faces[f];
                // Reversing the loop keeps the same corners, so the axis and side computed below
                // are unchanged. The default of -1 matches no face.
                if (f == insideOut)
                    loop = new[] { loop[3], loop[2], loop[1], loop[0] };
                var attached = new AttachedEdges();
                // Edges are added out of order, so the loop is only valid once SortEdges has
                // chained them. The sense is true when the loop walks the edge from its lower to
                // its higher index.
                foreach (int k in new[] { 2, 0, 3, 1 })
                {
                    int a = loop[k], b = loop[(k + 1) % 4];
                    attached.AddEdge(edges[(Math.Min(a, b), Math.Max(a, b))], a < b);
                }
                attached.SortEdges();
                var loops = new AttachedLoops();
                loops.AddLoop(creator.AddLoop(attached));
                // Two consecutive steps around a face differ by two distinct bits, and XOR with 7
                // leaves the third bit, the face normal. Face 2 {0, 1, 5, 4} gives 1 ^ 4 ^ 7 = 2,
                // the y axis.
                int axis = Math.Abs(loop[1] - loop[0]) ^ Math.Abs(loop[2] - loop[1]) ^ 7;
                // Face 3 starts at corner 2, which has the y bit set, so its plane lies at origin
                // + size.
                double side = origin + size * ((loop[0] & axis) != 0 ? 1 : 0);
                Surfaces[f] = Module1.CreatePlane(side, side, side, axis & 1, axis >> 1 & 1, axis >> 2);
                Faces[f] = creator.AddFace(Surfaces[f], true, loops);
            }
        }
    }
}
