// Stands in for devDept.Geometry (Eyeshot's geometry): points, vectors and transformations, computed for real.
using System;

namespace devDept.Geometry
{
    public static class Constants
    {
        public const double DegToRad = Math.PI / 180.0;
        public const double RadToDeg = 180.0 / Math.PI;
    }

    public class Point2D
    {
        public double X, Y;
        public Point2D() { }
        public Point2D(double x, double y) { X = x; Y = y; }
        public override string ToString() => X + ", " + Y;
    }

    public class Vector2D : Point2D
    {
        public Vector2D() { }
        public Vector2D(double x, double y) : base(x, y) { }
    }

    public class Point3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Point3D() { }
        public Point3D(double x, double y) { X = x; Y = y; }
        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public static double DistanceSquared(Point3D a, Point3D b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return dx * dx + dy * dy + dz * dz;
        }

        public static double Distance(Point3D a, Point3D b) => Math.Sqrt(DistanceSquared(a, b));
        public double DistanceTo(Point3D other) => Distance(this, other);

        public virtual Point3D Clone() => new Point3D(X, Y, Z);

        public static Point3D operator +(Point3D a, Point3D b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3D operator *(Point3D a, double f) => new Point3D(a.X * f, a.Y * f, a.Z * f);

        public override string ToString() => X + ", " + Y + ", " + Z;
    }

    public class Vector3D : Point3D
    {
        public static Vector3D AxisX => new Vector3D(1, 0, 0);
        public static Vector3D AxisY => new Vector3D(0, 1, 0);
        public static Vector3D AxisZ => new Vector3D(0, 0, 1);

        public Vector3D() { }
        public Vector3D(double x, double y, double z) : base(x, y, z) { }
        /// <summary>The vector from one point to another.</summary>
        public Vector3D(Point3D from, Point3D to) : base(to.X - from.X, to.Y - from.Y, to.Z - from.Z) { }

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        public void Normalize()
        {
            double l = Length;
            if (l == 0) return;
            X /= l; Y /= l; Z /= l;
        }

        public static Vector3D Cross(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public override Point3D Clone() => new Vector3D(X, Y, Z);

        public static Vector3D operator *(Vector3D a, double f) => new Vector3D(a.X * f, a.Y * f, a.Z * f);
        public static Vector3D operator *(double f, Vector3D a) => a * f;
        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3D a) => new Vector3D(-a.X, -a.Y, -a.Z);
    }

    public class Plane
    {
        public Point3D Origin { get; }
        public Vector3D AxisZ { get; }
        public Plane(Point3D origin, Vector3D normal) { Origin = origin; AxisZ = normal; }
    }

    public class Quaternion
    {
        public double X, Y, Z, W;
        public Quaternion(double x, double y, double z, double w) { X = x; Y = y; Z = z; W = w; }
    }

    public class Segment3D
    {
        public Point3D P0 { get; set; }
        public Point3D P1 { get; set; }
        public Segment3D(Point3D p0, Point3D p1) { P0 = p0; P1 = p1; }
        public double Length => Point3D.Distance(P0, P1);
    }

    /// <summary>An affine 3D transformation, a 3x4 matrix applied to points.</summary>
    public class Transformation
    {
        protected readonly double[,] m = { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 } };

        public Point3D Apply(Point3D p)
        {
            return new Point3D(m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3],
                               m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3],
                               m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3]);
        }

        public void TransformInPlace(Point3D p)
        {
            var r = Apply(p);
            p.X = r.X; p.Y = r.Y; p.Z = r.Z;
        }
    }

    public class Identity : Transformation { }

    /// <summary>
    /// Translation and Rotation are internal here, so only code in this assembly can create them.
    /// In Eyeshot both are public classes.
    /// </summary>
    internal class Translation : Transformation
    {
        public Translation(double dx, double dy, double dz) { m[0, 3] = dx; m[1, 3] = dy; m[2, 3] = dz; }
    }

    /// <summary>Rotation by an angle in radians about an axis through a point (right-hand rule).</summary>
    internal class Rotation : Transformation
    {
        public Rotation(double angle, Vector3D axis) : this(angle, axis, new Point3D()) { }

        public Rotation(double angle, Vector3D axis, Point3D center)
        {
            var a = new Vector3D(axis.X, axis.Y, axis.Z);
            a.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double x = a.X, y = a.Y, z = a.Z;
            m[0, 0] = t * x * x + c; m[0, 1] = t * x * y - s * z; m[0, 2] = t * x * z + s * y;
            m[1, 0] = t * x * y + s * z; m[1, 1] = t * y * y + c; m[1, 2] = t * y * z - s * x;
            m[2, 0] = t * x * z - s * y; m[2, 1] = t * y * z + s * x; m[2, 2] = t * z * z + c;
            for (int r = 0; r < 3; r++)
                m[r, 3] = (r == 0 ? center.X : r == 1 ? center.Y : center.Z)
                          - (m[r, 0] * center.X + m[r, 1] * center.Y + m[r, 2] * center.Z);
        }
    }
}
