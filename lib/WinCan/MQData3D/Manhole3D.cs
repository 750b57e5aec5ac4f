using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace TORLATIX.WinCan.MQData3D
{
    /// <summary>A part of a manhole (cover, shaft, cone, chamber ...) as given by the node part record; sizes -999 when unknown.</summary>
    public class WCNodePart
    {
        public WCNodePart(string type) { Type = type; }

        public WCNodePart(Guid pk, string type, object shape, object material, double size1, double size2, double height, object insertType)
        {
            PK = pk; Type = type; Shape = shape; Material = material; Size1 = size1; Size2 = size2; Height = height; InsertType = insertType;
        }

        public Guid PK { get; set; }
        public string Type { get; set; }
        public object Shape { get; set; }
        public object Material { get; set; }
        public object InsertType { get; set; }
        public double Size1 { get; set; }
        public double Size2 { get; set; }
        public double Height { get; set; }
    }

    /// <summary>One stacked part of the drawn manhole: its wall, its inside, and the height range it covers.</summary>
    public class ManholePart
    {
        public const double Wall = 0.25;

        public Solid m_solidVisible;   // the wall
        public Solid m_solidInner;     // the space inside
        public Solid m_solidClip;      // the inside less a thin skin, to clip markers on the wall
        public Point3D m_CenterHole = new Point3D(0, 0, 0);
        public double m_heightBottom, m_heightTop;
        public Guid part_ref;
        public string m_type;

        public bool HeightFits(double height) => height >= m_heightBottom && height <= m_heightTop;

        /// <summary>
        /// Stacks the parts from the bottom: a part with a known height (or Size1 as diameter) keeps it, the others share
        /// what is left of the manhole height. Without parts the manhole is one part.
        /// </summary>
        public static void ConstructParts(Dictionary<string, WCNodePart> parts, List<ManholePart> result, double width, double height)
        {
            result.Clear();
            var list = parts.Values.ToList();
            if (list.Count == 0) list.Add(new WCNodePart("Chamber") { Size1 = -999, Size2 = -999, Height = -999 });
            double known = list.Where(p => p.Height > 0).Sum(p => p.Height);
            int unknown = list.Count(p => p.Height <= 0);
            double share = unknown == 0 ? 0 : Math.Max(0, height - known) / unknown;
            double z = 0;
            foreach (var p in list)
            {
                double h = p.Height > 0 ? p.Height : share;
                if (h <= 0) continue;
                double radius = (p.Size1 > 0 ? (p.Size1 > 10 ? p.Size1 / 1000.0 : p.Size1) : width) / 2.0;
                var part = new ManholePart { m_heightBottom = z, m_heightTop = z + h, part_ref = p.PK, m_type = p.Type };
                var bottom = new Point3D(0, 0, z);
                var top = new Point3D(0, 0, z + h);
                part.m_solidInner = Solid.CreateCylinder(radius, bottom, top, 48);
                part.m_solidClip = Solid.CreateCylinder(Math.Max(0.01, radius - 0.02), bottom, top, 48);
                part.m_solidVisible = Solid.Difference(Solid.CreateCylinder(radius + Wall, bottom, top, 48), part.m_solidInner)[0];
                result.Add(part);
                z += h;
            }
        }
    }

    /// <summary>An observation of a manhole as drawn in 3D: clock position, depth, and its continuous-defect code.</summary>
    public class NodeObservation
    {
        public Guid m_obsRef;
        public int m_obsKey;
        public int m_clockPos1;
        public float m_distance;
        public string m_cdCode;

        /// <summary>
        /// The observation when its continuous-defect code reads as a start (S, A) or finish (F, B) followed by
        /// its number, e.g. "S01"/"F01"; null otherwise.
        /// </summary>
        public static NodeObservation GetNodeObservation(Guid pk, int sortOrder, int clockPos1, float depth, string cdCode)
        {
            if (string.IsNullOrWhiteSpace(cdCode) || cdCode.Trim().Length < 2) return null;
            char k = char.ToUpperInvariant(cdCode.Trim()[0]);
            if (k != 'S' && k != 'A' && k != 'F' && k != 'B') return null;
            return new NodeObservation { m_obsRef = pk, m_obsKey = sortOrder, m_clockPos1 = clockPos1, m_distance = depth, m_cdCode = cdCode.Trim().ToUpperInvariant() };
        }

        public bool IsStart => m_cdCode[0] == 'S' || m_cdCode[0] == 'A';
        public string Number => m_cdCode.Substring(1);
    }

    public class ContinuousDefectsUserData { }

    public static class ContinuousDefects
    {
        public delegate void DrawDefect(NodeObservation start, NodeObservation end, ContinuousDefectsUserData userdata);

        /// <summary>Pairs each start with the next finish of the same number (in sort order) and draws it; a start without finish is drawn alone.</summary>
        public static void Draw(List<NodeObservation> observations, DrawDefect draw, ContinuousDefectsUserData userdata)
        {
            var ordered = observations.OrderBy(o => o.m_obsKey).ToList();
            var used = new HashSet<NodeObservation>();
            foreach (var start in ordered.Where(o => o.IsStart))
            {
                var end = ordered.FirstOrDefault(o => !o.IsStart && !used.Contains(o) && o.Number == start.Number && o.m_obsKey >= start.m_obsKey);
                if (end != null) used.Add(end);
                draw(start, end, userdata);
            }
        }
    }
}
