// Stands in for devDept.Eyeshot.Entities (Eyeshot's drawable entities): keeps the geometry it is given and
// transforms it for real; solid booleans (Difference, Intersection) are not carved, the first operand is kept.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public enum colorMethodType { byLayer, byEntity, byParent }
    public enum meshNatureType { Plain, Smooth, RichPlain, RichSmooth, MulticolorPlain, MulticolorSmooth }
    public enum meshEdgeStyleType { None, Free, Sharp }
    public enum meshNormalAveragingType { None, Averaged, AveragedByAngle }
    public enum textAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BaselineLeft, BaselineCenter, BaselineRight, BottomLeft, BottomCenter, BottomRight }

    public abstract class Entity
    {
        public Color Color { get; set; } = Color.Black;
        public colorMethodType ColorMethod { get; set; } = colorMethodType.byLayer;
        public bool Selectable { get; set; } = true;
        public bool Selected { get; set; }
        public bool Visible { get; set; } = true;
        public int LayerIndex { get; set; }
        public string LayerName { get; set; }

        protected Entity() { }
        protected Entity(Entity other)
        {
            Color = other.Color; ColorMethod = other.ColorMethod; Selectable = other.Selectable;
            Visible = other.Visible; LayerIndex = other.LayerIndex; LayerName = other.LayerName;
        }

        /// <summary>Moves every point of the entity through the transformation.</summary>
        public abstract void TransformBy(Transformation t);

        public void Translate(double dx, double dy, double dz) { TransformBy(new Translation(dx, dy, dz)); }
        public void Translate(Point3D delta) { Translate(delta.X, delta.Y, delta.Z); }
        public void Rotate(double angleInRadians, Vector3D axis) { TransformBy(new Rotation(angleInRadians, axis)); }
        public void Rotate(double angleInRadians, Vector3D axis, Point3D center) { TransformBy(new Rotation(angleInRadians, axis, center)); }

        /// <summary>Rebuilds the tessellation; the stand-in keeps its triangles as they are.</summary>
        public virtual void Regen(double chordalError) { }

        protected virtual void DrawForShadow() { }

        protected static void TransformAll(IEnumerable<Point3D> points, Transformation t)
        {
            if (points == null) return;
            foreach (var p in points) t.TransformInPlace(p);
        }
    }

    public class EntityList : List<Entity>
    {
        public void Add(Entity entity, int layerIndex) { entity.LayerIndex = layerIndex; Add(entity); }
        public void Add(Entity entity, string layerName) { entity.LayerName = layerName; Add(entity); }
        public void ClearSelection() { foreach (var e in this) e.Selected = false; }
    }

    public class IndexTriangle
    {
        public int V1 { get; set; }
        public int V2 { get; set; }
        public int V3 { get; set; }
        public IndexTriangle(int v1, int v2, int v3) { V1 = v1; V2 = v2; V3 = v3; }
    }

    public class SmoothTriangle : IndexTriangle
    {
        public SmoothTriangle(int v1, int v2, int v3) : base(v1, v2, v3) { }
    }

    public class PointRGB : Point3D
    {
        public byte R, G, B;
        public PointRGB(double x, double y, double z, byte r, byte g, byte b) : base(x, y, z) { R = r; G = g; B = b; }
        public override Point3D Clone() => new PointRGB(X, Y, Z, R, G, B);
    }

    public class HitTriangle
    {
        public HitTriangle(Point3D intersectionPoint, int triangleIndex, double parameter)
        {
            IntersectionPoint = intersectionPoint; TriangleIndex = triangleIndex; Parameter = parameter;
        }
        public Point3D IntersectionPoint { get; }
        public int TriangleIndex { get; }
        /// <summary>Position along the segment, 0 at its start and 1 at its end.</summary>
        public double Parameter { get; }
    }

    public class Mesh : Entity
    {
        public Mesh() { }
        public Mesh(meshNatureType nature, meshEdgeStyleType edgeStyle) { Nature = nature; EdgeStyle = edgeStyle; }

        public meshNatureType Nature { get; set; }
        public meshEdgeStyleType EdgeStyle { get; set; }
        public meshNormalAveragingType NormalAveragingMode { get; set; }
        public Point3D[] Vertices { get; set; } = new Point3D[0];
        public IndexTriangle[] Triangles { get; set; } = new IndexTriangle[0];

        public override void TransformBy(Transformation t) { TransformAll(Vertices, t); }

        public Solid ConvertToSolid()
        {
            var s = new Solid(Vertices.Select(v => v.Clone()).ToArray(), Triangles.ToArray());
            s.Color = Color; s.ColorMethod = ColorMethod;
            return s;
        }
    }

    public class Solid : Entity
    {
        internal Point3D[] vertices;
        internal IndexTriangle[] triangles;

        internal Solid(Point3D[] vertices, IndexTriangle[] triangles) { this.vertices = vertices; this.triangles = triangles; }

        /// <summary>A copy of another solid, with its own points.</summary>
        public Solid(Solid another) : base(another)
        {
            vertices = another.vertices.Select(v => v.Clone()).ToArray();
            triangles = another.triangles.ToArray();
        }

        public Point3D[] Vertices => vertices;
        public IndexTriangle[] Triangles => triangles;

        public override void TransformBy(Transformation t) { TransformAll(vertices, t); }

        /// <summary>A box from the origin to (width, depth, height).</summary>
        public static Solid CreateBox(double width, double depth, double height)
        {
            var v = new List<Point3D>();
            for (int i = 0; i < 8; i++)
                v.Add(new Point3D((i & 1) != 0 ? width : 0, (i & 2) != 0 ? depth : 0, (i & 4) != 0 ? height : 0));
            int[][] quads = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
            var t = new List<IndexTriangle>();
            foreach (var q in quads)
            {
                t.Add(new IndexTriangle(q[0], q[1], q[2]));
                t.Add(new IndexTriangle(q[0], q[2], q[3]));
            }
            return new Solid(v.ToArray(), t.ToArray());
        }

        /// <summary>A cylinder on the Z axis from 0 to height.</summary>
        public static Solid CreateCylinder(double radius, double height, int slices)
        {
            return CreateCylinder(radius, new Point3D(0, 0, 0), new Point3D(0, 0, height), slices);
        }

        /// <summary>A cylinder whose axis runs from one point to another.</summary>
        public static Solid CreateCylinder(double radius, Point3D start, Point3D end, int slices)
        {
            slices = Math.Max(3, slices);
            var axis = new Vector3D(start, end);
            double len = axis.Length;
            axis.Normalize();
            var helper = Math.Abs(axis.Z) < 0.9 ? Vector3D.AxisZ : Vector3D.AxisX;
            var u = Vector3D.Cross(axis, helper); u.Normalize();
            var w = Vector3D.Cross(axis, u);
            var v = new List<Point3D>();
            for (int i = 0; i < slices; i++)
            {
                double a = 2 * Math.PI * i / slices;
                var off = u * (radius * Math.Cos(a)) + w * (radius * Math.Sin(a));
                v.Add(start + off);
                v.Add(start + off + axis * len);
            }
            int c0 = v.Count; v.Add(start.Clone());
            int c1 = v.Count; v.Add(end.Clone());
            var t = new List<IndexTriangle>();
            for (int i = 0; i < slices; i++)
            {
                int a0 = 2 * i, a1 = 2 * i + 1, b0 = 2 * ((i + 1) % slices), b1 = b0 + 1;
                t.Add(new IndexTriangle(a0, b0, b1));
                t.Add(new IndexTriangle(a0, b1, a1));
                t.Add(new IndexTriangle(c0, b0, a0));
                t.Add(new IndexTriangle(c1, a1, b1));
            }
            return new Solid(v.ToArray(), t.ToArray());
        }

        /// <summary>Stand-in for the boolean difference: the result is a copy of the first solid.</summary>
        public static Solid[] Difference(Solid a, Solid b)
        {
            return new[] { new Solid(a) };
        }

        /// <summary>Stand-in for the boolean intersection: null when the bounding boxes are apart, else a copy of the first solid.</summary>
        public static Solid[] Intersection(Solid a, Solid b)
        {
            if (!BoxesOverlap(a, b)) return null;
            return new[] { new Solid(a) };
        }

        private static bool BoxesOverlap(Solid a, Solid b)
        {
            if (a.vertices.Length == 0 || b.vertices.Length == 0) return false;
            return a.vertices.Min(p => p.X) <= b.vertices.Max(p => p.X) && b.vertices.Min(p => p.X) <= a.vertices.Max(p => p.X)
                && a.vertices.Min(p => p.Y) <= b.vertices.Max(p => p.Y) && b.vertices.Min(p => p.Y) <= a.vertices.Max(p => p.Y)
                && a.vertices.Min(p => p.Z) <= b.vertices.Max(p => p.Z) && b.vertices.Min(p => p.Z) <= a.vertices.Max(p => p.Z);
        }

        /// <summary>Every triangle of the (transformed) solid that the segment crosses, nearest to the segment's start first.</summary>
        public IList<HitTriangle> FindClosestTriangle(Transformation transform, Segment3D segment)
        {
            var hits = new List<HitTriangle>();
            var pts = vertices.Select(transform.Apply).ToArray();
            var dir = new Vector3D(segment.P0, segment.P1);
            for (int i = 0; i < triangles.Length; i++)
            {
                var tri = triangles[i];
                if (tri.V1 >= pts.Length || tri.V2 >= pts.Length || tri.V3 >= pts.Length) continue;
                double t;
                if (Intersect(segment.P0, dir, pts[tri.V1], pts[tri.V2], pts[tri.V3], out t) && t >= 0 && t <= 1)
                    hits.Add(new HitTriangle(segment.P0 + dir * t, i, t));
            }
            return hits.OrderBy(h => h.Parameter).ToList();
        }

        // Moeller-Trumbore ray/triangle intersection; t is the ray parameter.
        private static bool Intersect(Point3D origin, Vector3D dir, Point3D a, Point3D b, Point3D c, out double t)
        {
            t = 0;
            var e1 = new Vector3D(a, b);
            var e2 = new Vector3D(a, c);
            var p = Vector3D.Cross(dir, e2);
            double det = Vector3D.Dot(e1, p);
            if (Math.Abs(det) < 1e-12) return false;
            var s = new Vector3D(a, origin);
            double u = Vector3D.Dot(s, p) / det;
            if (u < 0 || u > 1) return false;
            var q = Vector3D.Cross(s, e1);
            double v = Vector3D.Dot(dir, q) / det;
            if (v < 0 || u + v > 1) return false;
            t = Vector3D.Dot(e2, q) / det;
            return true;
        }
    }

    public class Line : Entity
    {
        public Line(Point3D start, Point3D end) { StartPoint = start; EndPoint = end; }
        public Point3D StartPoint { get; set; }
        public Point3D EndPoint { get; set; }
        public double Length => Point3D.Distance(StartPoint, EndPoint);
        public override void TransformBy(Transformation t) { TransformAll(new[] { StartPoint, EndPoint }, t); }
    }

    public class Circle : Entity
    {
        public Circle(double x, double y, double z, double radius) { Center = new Point3D(x, y, z); Radius = radius; }
        public Point3D Center { get; set; }
        public double Radius { get; set; }
        /// <summary>
        /// Only the center moves: the radius and the circle's plane stay as they are under any
        /// transformation, so a scaling or rotation changes nothing but the center. Eyeshot's
        /// Circle also scales the radius and turns the plane.
        /// </summary>
        public override void TransformBy(Transformation t) { t.TransformInPlace(Center); }
    }

    public class Text : Entity
    {
        public Text(double x, double y, double z, string textString, double height, textAlignment alignment)
        {
            InsertionPoint = new Point3D(x, y, z); TextString = textString; Height = height; Alignment = alignment;
        }
        public Point3D InsertionPoint { get; set; }
        public string TextString { get; set; }
        public double Height { get; set; }
        public textAlignment Alignment { get; set; }
        /// <summary>
        /// Only the insertion point moves: the text's height, plane and direction stay as they are,
        /// so a rotation or scaling leaves the text unturned and unscaled. Eyeshot's Text
        /// transforms them along with the point.
        /// </summary>
        public override void TransformBy(Transformation t) { t.TransformInPlace(InsertionPoint); }
    }

    /// <summary>A named group of entities that BlockReferences place in the scene.</summary>
    public class Block
    {
        public EntityList Entities { get; } = new EntityList();
    }

    public class BlockReference : Entity
    {
        public BlockReference(double x, double y, double z, string blockName, double rotation)
        {
            InsertionPoint = new Point3D(x, y, z); BlockName = blockName; Rotation = rotation;
        }
        public Point3D InsertionPoint { get; set; }
        public string BlockName { get; set; }
        public double Rotation { get; set; }
        /// <summary>
        /// The insertion point is replaced with a new mapped point, unlike the in-place moves of
        /// the other entities. Rotation stays unchanged even under a rotating transformation, where
        /// Eyeshot's BlockReference takes the whole transformation into its own.
        /// </summary>
        public override void TransformBy(Transformation t) { InsertionPoint = t.Apply(InsertionPoint); }
    }
}

namespace devDept.Eyeshot.Labels
{
    using devDept.Geometry;

    public class LeaderAndText
    {
        public LeaderAndText(Point3D anchorPoint, string text, Font font, Color color, Vector2D offset)
        {
            AnchorPoint = anchorPoint; Text = text; Font = font; Color = color; Offset = offset;
        }
        public Point3D AnchorPoint { get; set; }
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color Color { get; set; }
        public Vector2D Offset { get; set; }
        public bool Fill { get; set; }
        public Color FillColor { get; set; }
    }
}
