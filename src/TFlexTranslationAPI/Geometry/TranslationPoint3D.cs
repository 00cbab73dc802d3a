/*
 * Copies a BasePoint3D's X, Y and Z into three public doubles, a plain value with no reference
 * back to its source.
 */
namespace TFlex.Model.Model3D.Geometry
{
    internal struct TranslationPoint3D
    {
        // Fields
        public double x;
        public double y;
        public double z;

        // Methods
        public TranslationPoint3D(BasePoint3D point)
        {
            this.x = point.X;
            this.y = point.Y;
            this.z = point.Z;
        }
    }
}
