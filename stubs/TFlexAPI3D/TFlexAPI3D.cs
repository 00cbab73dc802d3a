// Stand-in for T-FLEX CAD's API assembly TFlexAPI3D.dll (the host program's API): only the
// members that TFlexTranslationAPI calls, under the real API's names. Each curve and surface
// takes a tag of its own, standing for the Parasolid entity that the host would make.
using System;
using System.Threading;

namespace TFlex.Model.Model3D.Geometry
{
    public class BaseBody
    {
        public BaseBody(int handle) { BodyHandle = handle; }

        public int BodyHandle { get; private set; }

        // The caller takes the Parasolid body over: this object no longer holds it.
        public int Detach()
        {
            int handle = BodyHandle;
            BodyHandle = 0;
            return handle;
        }
    }

    public class Body : BaseBody
    {
        public Body(int handle, bool owned) : base(handle) { }
    }

    public abstract class Geometry
    {
        private static int s_lastTag;

        internal static int NewTag() => Interlocked.Increment(ref s_lastTag);
    }

    public class BaseInterval
    {
        public BaseInterval(double start, double end)
        {
            Start = start;
            End = end;
        }

        public double Start { get; }
        public double End { get; }
    }

    public class CurveParam
    {
        internal CurveParam(BaseInterval interval) { Interval = interval; }

        public BaseInterval Interval { get; }
    }

    public abstract class BaseCurve : Geometry, IDisposable
    {
        protected BaseCurve(double start, double end)
        {
            Param = new CurveParam(new BaseInterval(start, end));
            ParasolidCurve = NewTag();
        }

        public CurveParam Param { get; }
        public int ParasolidCurve { get; private set; }

        public void Dispose() { ParasolidCurve = 0; }
    }

    public class Curve : BaseCurve
    {
        public Curve() : this(double.NegativeInfinity, double.PositiveInfinity) { }
        protected Curve(double start, double end) : base(start, end) { }
    }

    public abstract class BaseSurface : Geometry, IDisposable
    {
        protected BaseSurface() { ParasolidSurface = NewTag(); }

        public int ParasolidSurface { get; private set; }

        public void Dispose() { ParasolidSurface = 0; }
    }

    public class Surface : BaseSurface { }

    public class UVBox
    {
        public UVBox(double uMin, double vMin, double uMax, double vMax)
        {
            UMin = uMin; VMin = vMin; UMax = uMax; VMax = vMax;
        }

        public double UMin { get; }
        public double VMin { get; }
        public double UMax { get; }
        public double VMax { get; }
    }

    public class BasePoint3D
    {
        public BasePoint3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public class Point3D : BasePoint3D
    {
        public Point3D(double x, double y, double z) : base(x, y, z) { }
    }

    // A unit direction.
    public class Direction
    {
        public Direction(double x, double y, double z)
        {
            double length = Math.Sqrt(x * x + y * y + z * z);
            X = x / length; Y = y / length; Z = z / length;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        // A unit direction perpendicular to this one: its cross product with the coordinate
        // axis that it is least aligned with.
        public Direction MakeOrtho()
        {
            double ax = Math.Abs(X), ay = Math.Abs(Y), az = Math.Abs(Z);
            if (ax <= ay && ax <= az)
                return new Direction(0, Z, -Y);
            if (ay <= az)
                return new Direction(-Z, 0, X);
            return new Direction(Y, -X, 0);
        }
    }

    public class Axis
    {
        public Axis(Point3D origin, Direction direction) { Origin = origin; Direction = direction; }

        public Point3D Origin { get; }
        public Direction Direction { get; }
    }

    public class Plane
    {
        public Plane(Point3D origin, Direction normal, Direction xDirection)
        {
            Origin = origin; Normal = normal; XDirection = xDirection;
        }

        public Point3D Origin { get; }
        public Direction Normal { get; }
        public Direction XDirection { get; }
    }

    public class LineCurve : Curve
    {
        public LineCurve(Axis axis) { Axis = axis; }

        public Axis Axis { get; }
    }

    public class CircleCurve : Curve
    {
        public CircleCurve(double radius, Point3D center, Direction normal, Direction xDirection)
            : base(0, 2 * Math.PI)
        {
            Radius = radius; Center = center; Normal = normal; XDirection = xDirection;
        }

        public double Radius { get; }
        public Point3D Center { get; }
        public Direction Normal { get; }
        public Direction XDirection { get; }
    }

    public class EllipseCurve : Curve
    {
        public EllipseCurve(double minRadius, double maxRadius, Point3D center, Direction normal, Direction majorDirection)
            : base(0, 2 * Math.PI)
        {
            MinRadius = minRadius; MaxRadius = maxRadius; Center = center; Normal = normal; MajorDirection = majorDirection;
        }

        public double MinRadius { get; }
        public double MaxRadius { get; }
        public Point3D Center { get; }
        public Direction Normal { get; }
        public Direction MajorDirection { get; }
    }

    public class SplineData
    {
        public bool Closed { get; set; }
        public bool Periodic { get; set; }
    }

    public class SplineCurve : Curve
    {
        // The kernel refuses periodic data that is not closed.
        public SplineCurve(SplineData data) : base(0, 1)
        {
            if (data.Periodic && !data.Closed)
                throw new ArgumentException("PK_ERROR_periodic_open");
            Data = data;
        }

        public SplineData Data { get; }
    }

    public class PlaneSurface : Surface
    {
        public PlaneSurface(Plane plane) { Plane = plane; }

        public Plane Plane { get; }
    }

    public class CylinderSurface : Surface
    {
        public CylinderSurface(double radius, Axis axis, Direction xDirection)
        {
            Radius = radius; Axis = axis; XDirection = xDirection;
        }

        public double Radius { get; }
        public Axis Axis { get; }
        public Direction XDirection { get; }
    }

    public class ConeSurface : Surface
    {
        public ConeSurface(double radius, double angle, Axis axis, Direction xDirection)
        {
            Radius = radius; Angle = angle; Axis = axis; XDirection = xDirection;
        }

        public double Radius { get; }
        public double Angle { get; }
        public Axis Axis { get; }
        public Direction XDirection { get; }
    }

    public class SphereSurface : Surface
    {
        public SphereSurface(double radius, Point3D center, Direction normal, Direction xDirection)
        {
            Radius = radius; Center = center; Normal = normal; XDirection = xDirection;
        }

        public double Radius { get; }
        public Point3D Center { get; }
        public Direction Normal { get; }
        public Direction XDirection { get; }
    }

    public class TorusSurface : Surface
    {
        public TorusSurface(double minorRadius, double majorRadius, Axis axis, Direction xDirection)
        {
            MinorRadius = minorRadius; MajorRadius = majorRadius; Axis = axis; XDirection = xDirection;
        }

        public double MinorRadius { get; }
        public double MajorRadius { get; }
        public Axis Axis { get; }
        public Direction XDirection { get; }
    }

    public class SweptData
    {
        public SweptData(BaseCurve profile, Direction direction) { Profile = profile; Direction = direction; }

        public BaseCurve Profile { get; }
        public Direction Direction { get; }
    }

    public class SweptSurface : Surface
    {
        public SweptSurface(SweptData data) { Data = data; }

        public SweptData Data { get; }
    }

    // A NURBS surface: Points[u, v] with their Weights, of the degrees and knots in u and v.
    public class SurfaceSplineData
    {
        public int UDegree { get; set; }
        public int VDegree { get; set; }
        public double[] UKnots { get; set; }
        public double[] VKnots { get; set; }
        public Point3D[,] Points { get; set; }
        public double[,] Weights { get; set; }
    }

    public class SplineSurface : Surface
    {
        public SplineSurface(SurfaceSplineData data) { Data = data; }

        public SurfaceSplineData Data { get; }
    }
}
