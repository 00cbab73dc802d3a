/*
 * Holders for geometry collected before translation. TranslationBoundary keeps an outer and an
 * inner list of curves, each paired with a parameter interval. TranslationSheet holds one surface
 * with its UV box, and TranslationWire keeps curve segments in the order added. The two generator
 * classes add nothing to Surface and Curve beyond a public constructor.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Security;

namespace TFlex.Model.Model3D.Geometry
{
    public class TranslationBoundary
    {
        // Fields
        internal readonly System.Collections.ArrayList m_outer_loop;
        internal readonly System.Collections.ArrayList m_inner_loop;

        // Methods
        public void AddOuterCurve(BaseCurve curve, BaseInterval bound)
        {
            // The bound is stored as given, including null, unlike in TranslationWire.AddCurve.
            this.m_outer_loop.Add(new BoundedCurve(curve, bound));
        }

        public void AddInnerCurve(BaseCurve curve, BaseInterval bound)
        {
            this.m_inner_loop.Add(new BoundedCurve(curve, bound));
        }


        public TranslationBoundary()
        {
            m_outer_loop = new ArrayList();
            m_inner_loop = new ArrayList();
        }

        // Nested Types

        internal class BoundedCurve : Object
        {
            // Fields
            public BaseCurve curve;
            public BaseInterval bound;

            // Methods
            public BoundedCurve(BaseCurve _curve, BaseInterval _bound)
            {
                curve = _curve;
                bound = _bound;
            }
        }
    }

    public class TranslationSheet
    {
        // Fields
        internal BaseSurface m_surface;
        internal UVBox m_uvBox;

        // Methods
        public void SetSurface(BaseSurface surface, UVBox uvBox)
        {
            // Each call replaces both the surface and the box.
            this.m_uvBox = uvBox;
            this.m_surface = surface;
        }


        public TranslationSheet()
        {
        }
    }


    public class ExtendedSurfaceGenereator : Surface
    {
        public ExtendedSurfaceGenereator()
        {
        }
    }


    public class ExtendedCurveGenereator : Curve
    {
        public ExtendedCurveGenereator()
        {
        }
    }



    public class TranslationWire
    {
        // Fields
        internal readonly ArrayList m_segments = new ArrayList();

        // Methods
        public void AddCurve(BaseCurve curve, BaseInterval bound)
        {
            // A null bound is replaced by the curve's full parameter interval, so every segment
            // has an interval; the curve must then be non-null.
            if (null == bound)
            {
                bound = curve.Param.Interval;
            }
            this.m_segments.Add(new Segment(curve, bound));
        }


        public TranslationWire()
        {
        }

        // Nested Types

        internal class Segment : Object
        {
            // Fields
            public BaseCurve curve;
            public BaseInterval bound;

            // Methods
            public Segment(BaseCurve _curve, BaseInterval _bound)
            {
                this.curve = _curve;
                this.bound = _bound;
            }
        }
    }
}
