/*
 * Checks Module1's curve and surface factories, which take points, directions and sizes as plain
 * doubles. Each test checks the concrete type returned and the origin, direction and radii stored
 * on it. Also covered are CreateEllips ordering its radii, the NURBS retry of periodic open data,
 * and the control net of an elliptic cone.
 */
using System;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace TFlexTranslationAPI.Tests
{
    public class CreatorTests
    {
        /// <summary>
        /// Compares with exact equality, so a direction only matches if the creator stores exactly
        /// the unit vector the test expects.
        /// </summary>
        private static void AssertOn(Point3D origin, Direction direction, double x, double y, double z, double dx, double dy, double dz)
        {
            Assert.Equal(new[] { x, y, z }, new[] { origin.X, origin.Y, origin.Z });
            Assert.Equal(new[] { dx, dy, dz }, new[] { direction.X, direction.Y, direction.Z });
        }

        [Fact]
        public void EllipsSwapsRadiiAndMakesACircleWhenTheyAreEqual()
        {
            // The radii are passed larger first (5, 2) and come back as min 2 and max 5, with the
            // centre and normal kept as given.
            var ellipse = Assert.IsType<EllipseCurve>(Module1.CreateEllips(1, 2, 3, 0, 0, 1, 1, 0, 0, 5, 2));
            Assert.Equal(new[] { 2.0, 5.0 }, new[] { ellipse.MinRadius, ellipse.MaxRadius });
            AssertOn(ellipse.Center, ellipse.Normal, 1, 2, 3, 0, 0, 1);

            // Equal radii (3, 3) give a CircleCurve instead of an ellipse.
            var circle = Assert.IsType<CircleCurve>(Module1.CreateEllips(0, 0, 0, 0, 0, 1, 1, 0, 0, 3, 3));
            Assert.Equal(3, circle.Radius);
        }

        [Fact]
        public void NurbsCurveRetriesPeriodicOpenDataAsClosed()
        {
            // The data is periodic but not closed. The compiled curve comes back with Closed set
            // and Periodic kept.
            var data = new SplineData { Periodic = true, Closed = false };

            var curve = Assert.IsType<SplineCurve>(Module1.CompileNurbsCurve(data));

            Assert.True(curve.Data.Closed);
            Assert.True(curve.Data.Periodic);
        }

        [Fact]
        public void EachCreatorAnswersItsKindOnTheAxisItWasGiven()
        {
            // The direction is passed as (0, 0, 2) and comes back as (0, 0, 1), so the line's
            // direction is scaled to unit length.
            var line = Assert.IsType<LineCurve>(Module1.CreateLine(1, 2, 3, 0, 0, 2));
            AssertOn(line.Axis.Origin, line.Axis.Direction, 1, 2, 3, 0, 0, 1);

            var plane = Assert.IsType<PlaneSurface>(Module1.CreatePlane(1, 2, 3, 0, 0, 1));
            AssertOn(plane.Plane.Origin, plane.Plane.Normal, 1, 2, 3, 0, 0, 1);

            var cylinder = Assert.IsType<CylinderSurface>(Module1.CreateCylinder(1, 2, 3, 0, 1, 0, 4));
            AssertOn(cylinder.Axis.Origin, cylinder.Axis.Direction, 1, 2, 3, 0, 1, 0);
            Assert.Equal(4, cylinder.Radius);

            var cone = Assert.IsType<ConeSurface>(Module1.CreateCone(1, 2, 3, 1, 0, 0, 4, 0.5));
            AssertOn(cone.Axis.Origin, cone.Axis.Direction, 1, 2, 3, 1, 0, 0);
            Assert.Equal(new[] { 4, 0.5 }, new[] { cone.Radius, cone.Angle });

            var sphere = Assert.IsType<SphereSurface>(Module1.CreateSphere(1, 2, 3, 4));
            // The sphere takes no direction argument, and its normal is +z.
            AssertOn(sphere.Center, sphere.Normal, 1, 2, 3, 0, 0, 1);
            Assert.Equal(4, sphere.Radius);

            var torus = Assert.IsType<TorusSurface>(Module1.CreateTorus(1, 2, 3, 0, 0, 1, 5, 1));
            AssertOn(torus.Axis.Origin, torus.Axis.Direction, 1, 2, 3, 0, 0, 1);
            Assert.Equal(new[] { 5.0, 1.0 }, new[] { torus.MajorRadius, torus.MinorRadius });

            // An elliptic cylinder is a swept surface: an ellipse profile around the given point,
            // swept along the given axis, with the same radius ordering as CreateEllips.
            var swept = Assert.IsType<SweptSurface>(Module1.CreateEllipCylinder(1, 2, 3, 0, 0, 1, 1, 0, 0, 5, 2));
            var profile = Assert.IsType<EllipseCurve>(swept.Data.Profile);
            AssertOn(profile.Center, swept.Data.Direction, 1, 2, 3, 0, 0, 1);
            Assert.Equal(new[] { 2.0, 5.0 }, new[] { profile.MinRadius, profile.MaxRadius });
        }

        [Fact]
        public void EllipConeRunsFromTheBaseEllipseToTheWidenedTopOne()
        {
            double ang = Math.PI / 6;
            // The base ellipse is centred at (1, 1, 1) with radii 2 and 1, the height is 3 and the
            // angle is π/6.
            var cone = Assert.IsType<SplineSurface>(Module1.CreateEllipCone(1, 1, 1, 0, 0, 1, 1, 0, 0, 2, 1, 3, ang));

            Point3D[,] points = cone.Data.Points;
            // The top row lies 3 higher, at z = 4, where the major radius widens by 3·tan(π/6) ≈
            // 1.732 to ≈ 3.732. The test expects the minor radius to stay half of the major radius
            // on both rows.
            double[] majors = { 2, 2 + 3 * Math.Tan(ang) };
            for (int v = 0; v < 2; ++v)
            {
                // Only even u indices are checked. Each must lie on its row's ellipse and have
                // weight 1.
                for (int u = 0; u < points.GetLength(0); u += 2)
                {
                    Point3D p = points[u, v];
                    double x = (p.X - 1) / majors[v], y = (p.Y - 1) / (majors[v] / 2);
                    Assert.Equal(1, x * x + y * y, 12);
                    Assert.Equal(1 + 3 * v, p.Z, 12);
                    Assert.Equal(1, cone.Data.Weights[u, v]);
                }
            }
        }
    }
}
