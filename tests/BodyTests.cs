/*
 * Checks that descriptions given to a BrepBodyCreator compile into kernel bodies with the expected
 * shape, reading each body back through Kernel. Cubes come from Cube, and loose squares and loops
 * are built by hand. Each test compiles and then counts faces, edges and vertices, or reads back
 * surfaces, colours, face senses or an edge interval. Two compile paths are exercised:
 * creator.CompileBody, whose result carries a BodyHandle and is null on failure, and
 * Module1.CompileBody, which returns an int handle that is 0 on failure.
 */
using System;
using System.Collections;
using System.Linq;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace TFlexTranslationAPI.Tests
{
    public class BodyTests
    {
        /// <summary>
        /// Maps each face, in the order Kernel.Faces gives them, to the tag of its oriented surface
        /// and drops the orientation.
        /// </summary>
        private static int[] FaceSurfaces(int body) =>
            Kernel.Faces(body).Select(f => { Kernel.PK_FACE_ask_oriented_surf(f, out int s, out _); return s; }).ToArray();

        [Fact]
        public void CompileBodyMakesTheCubeWithItsSurfaces()
        {
            var creator = new BrepBodyCreator();
            var cube = new Cube(creator);

            int body = creator.CompileBody(new BrepBodyCreator.HealOptions()).BodyHandle;

            // A unit cube has 6 faces, 12 edges and 8 vertices. The surfaces are compared in
            // sequence, so the faces are expected back in the order Cube added them.
            Assert.Equal(6, Kernel.Faces(body).Length);
            Assert.Equal(12, Kernel.Edges(body).Length);
            Assert.Equal(8, Kernel.Vertices(body).Length);
            Assert.Equal(cube.Surfaces.Select(s => s.ParasolidSurface), FaceSurfaces(body));
        }

        [Fact]
        public void NativeHalfCompilesTwoShells()
        {
            BrepBodyCreator creator = Module1.MakeNewBrepCreator();
            // Module1 adds vertices and edges by index, and GetTopology turns each index back into
            // the attached object so that Cube can build with them.
            AttachedVertex AddVertex(double x, double y, double z) => (AttachedVertex)creator.GetTopology(Module1.AddVertex(creator, x, y, z));
            AttachedEdge AddEdge(BaseCurve c, AttachedVertex s, AttachedVertex e) => (AttachedEdge)creator.GetTopology(Module1.AddEdge(creator, c, s.index, e.index));
            // The first cube spans 0 to 3 on each axis, and the second spans 1 to 2, inside the
            // first.
            new Cube(creator, 0, 3, -1, AddVertex, AddEdge);
            // The second cube goes into a new shell, so the body holds 6 + 6 = 12 faces.
            Module1.SwitchToNextShell(creator);
            new Cube(creator, 1, 1, -1, AddVertex, AddEdge);

            int body = Module1.CompileBody(creator);

            Assert.NotEqual(0, body);
            Assert.Equal(12, Kernel.Faces(body).Length);
        }

        [Fact]
        public void LoopThatDoesNotCloseGivesNoBody()
        {
            var creator = new BrepBodyCreator();
            AttachedVertex a = creator.AddVertex(new Point3D(0, 0, 0));
            AttachedVertex b = creator.AddVertex(new Point3D(1, 0, 0));
            AttachedVertex c = creator.AddVertex(new Point3D(1, 1, 0));
            var edges = new AttachedEdges();
            // The loop runs a to b to c and never returns to a, so neither compile path gives a
            // body.
            edges.AddEdge(creator.AddEdge(Module1.CreateLine(0, 0, 0, 1, 0, 0), a, b), true);
            edges.AddEdge(creator.AddEdge(Module1.CreateLine(1, 0, 0, 0, 1, 0), b, c), true);
            var loops = new AttachedLoops();
            loops.AddLoop(creator.AddLoop(edges));
            creator.AddFace(Module1.CreatePlane(0, 0, 0, 0, 0, 1), true, loops);

            Assert.Null(creator.CompileBody(new BrepBodyCreator.HealOptions()));
            Assert.Equal(0, Module1.CompileBody(creator));
        }

        [Fact]
        public void ColouredFaceReadsBackItsColour()
        {
            var creator = new BrepBodyCreator();
            var cube = new Cube(creator);
            // Only face 2 is coloured, so every other face must read back null.
            cube.Faces[2].SetColor(0.25, 0.5, 0.75);

            int body = creator.CompileBody(new BrepBodyCreator.HealOptions()).BodyHandle;

            int[] faces = Kernel.Faces(body);
            Assert.Equal(new[] { 0.25, 0.5, 0.75 }, Kernel.Colour(faces[2]));
            Assert.All(faces.Where((f, i) => i != 2), f => Assert.Null(Kernel.Colour(f)));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FaceDescribedInsideOutIsReversedOnlyWhenOrientationIsNotTrusted(bool trusted)
        {
            var creator = new BrepBodyCreator();
            // Face 3's loop is given reversed, running clockwise as seen from outside.
            new Cube(creator, insideOut: 3);

            int body = creator.CompileBody(new BrepBodyCreator.HealOptions { face_orientation_is_ok = trusted }).BodyHandle;

            byte[] senses = Kernel.Faces(body).Select(f => { Kernel.PK_FACE_ask_oriented_surf(f, out _, out byte o); return o; }).ToArray();
            // Orientation byte 1 everywhere, except face 3 reads 0 when the kernel was not told to
            // trust the given orientation and so flipped it.
            Assert.Equal(new byte[] { 1, 1, 1, (byte)(trusted ? 1 : 0), 1, 1 }, senses);
        }

        /// <summary>
        /// Adds a unit square in z = 0 whose lower-left corner is at x. Its corners run
        /// counterclockwise seen from +z, each edge is a line from v[i] along q - p, and all edges
        /// are used forward in one loop.
        /// </summary>
        private static AttachedFace Square(BrepBodyCreator creator, double x)
        {
            AttachedVertex[] v =
            {
                creator.AddVertex(new Point3D(x, 0, 0)), creator.AddVertex(new Point3D(x + 1, 0, 0)),
                creator.AddVertex(new Point3D(x + 1, 1, 0)), creator.AddVertex(new Point3D(x, 1, 0)),
            };
            var edges = new AttachedEdges();
            for (int i = 0; i < 4; ++i)
            {
                BasePoint3D p = v[i].point, q = v[(i + 1) % 4].point;
                edges.AddEdge(creator.AddEdge(Module1.CreateLine(p.X, p.Y, 0, q.X - p.X, q.Y - p.Y, 0), v[i], v[(i + 1) % 4]), true);
            }
            var loops = new AttachedLoops();
            loops.AddLoop(creator.AddLoop(edges));
            return creator.AddFace(Module1.CreatePlane(x, 0, 0, 0, 0, 1), true, loops);
        }

        /// <summary>
        /// Puts one square per x into the same creator and returns whatever bodies CompileBodySew
        /// yields.
        /// </summary>
        private static ArrayList Sew(params double[] squares)
        {
            var creator = new BrepBodyCreator();
            foreach (double x in squares)
                Square(creator, x);
            return creator.CompileBodySew(new BrepBodyCreator.HealOptions());
        }

        [Fact]
        public void SewingJoinsSquaresThatTouchAndLeavesTheOthersAlone()
        {
            // Squares at 0 and 1 share the edge x = 1, so they sew into one body with 4 + 4 - 1 =
            // 7 edges and 4 + 4 - 2 = 6 vertices.
            int body = Assert.Single(Sew(0, 1).Cast<BodyClass>()).BodyHandle;
            Assert.Equal(7, Kernel.Edges(body).Length);
            Assert.Equal(6, Kernel.Vertices(body).Length);

            // A square at 10 touches neither of the others and stays a second body.
            Assert.Equal(2, Sew(0, 1, 10).Count);
        }

        [Fact]
        public void WireBodyLiesOnTheCurveOverItsInterval()
        {
            // Both radii are 2, so this is a circle of radius 2 around the z axis.
            BaseCurve circle = Module1.CreateEllips(0, 0, 0, 0, 0, 1, 1, 0, 0, 2, 2);

            int body = Module1.CompileWireBody(new BrepBodyCreator(), circle);

            int edge = Assert.Single(Kernel.Edges(body));
            Kernel.PK_EDGE_ask_curve(edge, out int curve);
            Kernel.PK_EDGE_find_interval(edge, out PK_INTERVAL_s interval);
            Assert.Equal(circle.ParasolidCurve, curve);
            unsafe
            {
                // The closed circle's single edge is expected to run over 0 to 2π.
                Assert.Equal(new[] { 0, 2 * Math.PI }, new[] { interval.value[0], interval.value[1] });
            }
            // For a line, the wire compile returns 0 rather than a body.
            Assert.Equal(0, Module1.CompileWireBody(new BrepBodyCreator(), Module1.CreateLine(0, 0, 0, 1, 0, 0)));
        }
    }
}
