using System;

namespace TFlex.Model.Model3D.Geometry
{
    // The elliptic cone, which no analytic surface of the host makes, as an exact NURBS surface:
    // rational quadratic around the ellipse, linear along the axis.
    internal class EllipConeCreator
    {
        // Fields: the control polygon of the unit circle and its knots.
        private static readonly double[] s_cosines = { 1, 1, 0, -1, -1, -1, 0, 1, 1 };
        private static readonly double[] s_sines = { 0, 1, 1, 1, 0, -1, -1, -1, 0 };
        /// <summary>
        /// Degree 2 over nine points needs twelve knots. The doubled inner knots split the circle
        /// into four separate quarter arcs, and the curve passes through every even-indexed point.
        /// </summary>
        private static readonly double[] s_knots = { 0, 0, 0, 0.25, 0.25, 0.5, 0.5, 0.75, 0.75, 1, 1, 1 };

        // Methods
        // The base is the ellipse centred at position, in the plane normal to normal, with major
        // radius R along majorDirection and minor radius r. The major radius grows by tan(ang) per
        // unit of height; the minor one keeps its ratio to it.
        public static BaseSurface Create(double r, double R, double height, double ang, Point3D position, Direction normal, Direction majorDirection)
        {
            // normal × majorDirection, so major, minor and normal form a right-handed frame;
            // parallel normal and majorDirection give a zero cross product.
            Direction minorDirection = new Direction(
                normal.Y * majorDirection.Z - normal.Z * majorDirection.Y,
                normal.Z * majorDirection.X - normal.X * majorDirection.Z,
                normal.X * majorDirection.Y - normal.Y * majorDirection.X);
            // For example, R = 2, height = 3 and ang = π/4 give majors {2, 5}.
            double[] majors = { R, R + height * Math.Tan(ang) };
            double[] heights = { 0, height };
            Point3D[,] points = new Point3D[s_cosines.Length, 2];
            double[,] weights = new double[s_cosines.Length, 2];
            for (int v = 0; v < 2; ++v)
            {
                for (int u = 0; u < s_cosines.Length; ++u)
                {
                    double a = majors[v] * s_cosines[u];
                    // Scaling by r / R keeps the minor-to-major ratio on both rows. R must be
                    // non-zero.
                    double b = majors[v] * r / R * s_sines[u];
                    double h = heights[v];
                    points[u, v] = new Point3D(
                        position.X + a * majorDirection.X + b * minorDirection.X + h * normal.X,
                        position.Y + a * majorDirection.Y + b * minorDirection.Y + h * normal.Y,
                        position.Z + a * majorDirection.Z + b * minorDirection.Z + h * normal.Z);
                    // Odd points are corners of the square polygon. Their weight √0.5 = cos 45°
                    // makes each quarter an exact conic arc.
                    weights[u, v] = u % 2 == 0 ? 1 : Math.Sqrt(0.5);
                }
            }

            SurfaceSplineData data = new SurfaceSplineData();
            data.UDegree = 2;
            data.VDegree = 1;
            data.UKnots = s_knots;
            // Linear in v: each row of nine points is joined straight to the other.
            data.VKnots = new double[] { 0, 0, 1, 1 };
            data.Points = points;
            data.Weights = weights;
            return new SplineSurface(data);
        }
    }
}
