/*
 * Checks smaller helper types on their own. These are the import ID list parser, edge sorting in
 * AttachedEdges, BodySaver's count, the default bounds of a TranslationWire segment, and AddEdge's
 * check on its vertices.
 */
using System;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace TFlexTranslationAPI.Tests
{
    public class DataTests
    {
        [Fact]
        public void ImportIdListSurvivesSaveAndCreate()
        {
            var parser = new IportIDArrayParser();
            // The text needs the IIDA header, then id and name pairs each ended by a semicolon.
            // FindID takes the name first and the id second.
            Assert.True(parser.Create("IIDA:1.0.0;7;a/b;9;c;"));
            var again = new IportIDArrayParser();
            Assert.True(again.Create(parser.Save()));
            Assert.True(again.FindID("a/b", "7"));
            Assert.True(again.FindID("c", "9"));
            Assert.False(again.FindID("c", "8"));

            again.AddID("d", "8");
            Assert.True(again.FindID("d", "8"));

            // Without the header, Create fails.
            Assert.False(new IportIDArrayParser().Create("7;a/b;"));
        }

        [Fact]
        public void SortEdgesChainsAShuffledLoopEndToStart()
        {
            var creator = new BrepBodyCreator();
            var v = new AttachedVertex[4];
            for (int i = 0; i < 4; ++i)
                v[i] = creator.AddVertex(new Point3D(i, 0, 0));
            // Every line starts at x = a and points along +x, whatever b is. Only the vertex links
            // matter to the sort.
            AttachedEdge Edge(int a, int b) => creator.AddEdge(Module1.CreateLine(a, 0, 0, 1, 0, 0), v[a], v[b]);
            var edges = new AttachedEdges();
            // Traversed by sense, these are 0→1, 2→3, 3→0 and 1→2, a closed loop given out of
            // order.
            edges.AddEdge(Edge(0, 1), true);
            edges.AddEdge(Edge(3, 2), false);
            edges.AddEdge(Edge(0, 3), false);
            edges.AddEdge(Edge(1, 2), true);

            edges.SortEdges();

            for (int i = 0; i < 4; ++i)
            {
                AttachedEdge e = edges.get_Edge(i), next = edges.get_Edge((i + 1) % 4);
                // With sense true, an edge is walked from its start to its end vertex. The modulo
                // wraps the last edge to the first, so the loop must also close.
                AttachedVertex end = edges.get_Sense(i) ? e.m_endVertex : e.m_startVertex;
                AttachedVertex start = edges.get_Sense((i + 1) % 4) ? next.m_startVertex : next.m_endVertex;
                Assert.Same(end, start);
            }
        }

        [Fact]
        public void BodySaverCountsItsBodies()
        {
            var saver = new BodySaver();
            saver.AddBody(new BodyClass(1));
            saver.AddBody(new BodyClass(2));
            Assert.Equal(2, saver.Count());
        }

        [Fact]
        public void WireSegmentBoundDefaultsToTheCurveInterval()
        {
            var wire = new TranslationWire();
            BaseCurve circle = Module1.CreateEllips(0, 0, 0, 0, 0, 1, 1, 0, 0, 1, 1);
            // With a null bound, the segment takes the curve's own interval object. An explicit
            // interval is kept as given.
            wire.AddCurve(circle, null);
            wire.AddCurve(circle, new BaseInterval(0, 1));

            Assert.Same(circle.Param.Interval, ((TranslationWire.Segment)wire.m_segments[0]).bound);
            Assert.Equal(1, ((TranslationWire.Segment)wire.m_segments[1]).bound.End);
        }

        [Fact]
        public void AddEdgeRefusesAVertexThatNoCreatorAttached()
        {
            var creator = new BrepBodyCreator();
            AttachedVertex attached = creator.AddVertex(new Point3D(0, 0, 0));
            BaseCurve line = Module1.CreateLine(0, 0, 0, 1, 0, 0);

            // A vertex made with new rather than by the creator is refused in either position.
            Assert.Throws<ArgumentException>(() => creator.AddEdge(line, new AttachedVertex(), attached));
            Assert.Throws<ArgumentException>(() => creator.AddEdge(line, attached, new AttachedVertex()));
        }
    }
}
