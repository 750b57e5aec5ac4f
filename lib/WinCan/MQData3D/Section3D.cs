using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TORLATIX.WinCan.MQData;

namespace TORLATIX.WinCan.MQData3D
{
    /// <summary>Element and layer names of the 3D model.</summary>
    public static class Meta
    {
        public const string WCSECTION = "WCSECTION";
        public const string WCSECOBSERVATION = "WCSECOBSERVATION";
        public const string WCSECMEASUREMENT = "WCSECMEASUREMENT";
    }

    public class WCPoint3D : WCEntity
    {
        public Point3D point3d = new Point3D();
    }

    /// <summary>A pipe from fromPoint to toPoint; width and height are its inner size in metres.</summary>
    public class WCSection3D : WCEntity
    {
        public string type;
        public double width, height, length;
        public WCPoint3D fromPoint, toPoint;
        /// <summary>The drawn pipe, filled by Geometry: first the pipe wall.</summary>
        public Entity[] EyeEntities;

        public const double WallFactor = 0.1;

        public double Radius => Math.Max(width, height) / 2.0;

        public void Geometry(Dictionary<Guid, WCEntity> parents, Dictionary<Guid, WCEntity> ancestors)
        {
            var from = fromPoint?.point3d ?? new Point3D();
            var to = toPoint?.point3d ?? new Point3D(0, -length, 0);
            if (Radius <= 0 || Point3D.Distance(from, to) <= 0) { EyeEntities = null; return; }
            var outer = Solid.CreateCylinder(Radius * (1 + WallFactor), from, to, 32);
            var inner = Solid.CreateCylinder(Radius, from, to, 32);
            var wall = Solid.Difference(outer, inner)[0];
            wall.LayerName = m_xmltag;
            EyeEntities = new Entity[] { wall };
        }
    }

    public class WCSectionInspection3D : WCEntity
    {
        public WCSection3D section;
    }

    /// <summary>An observation on the pipe wall at a distance (negative: seen against the pipe direction) and clock position.</summary>
    public class WCSectionObservation3D : WCEntity
    {
        public WCSectionInspection3D inspection;
        public float distance;
        public int clockPos1;
        public double jointAngle;
        public double q1Value;
        public string u1Unit;

        /// <summary>A marker on the wall; toBeRemoved when it lies outside the drawn pipe.</summary>
        public Entity[] GeometryAlways(out bool toBeRemoved)
        {
            var sec = inspection?.section;
            double r = sec == null ? 0.15 : sec.Radius;
            double d = Math.Abs(distance);
            toBeRemoved = sec != null && (d > sec.length || distance < 0 && sec.length <= 0);
            double angle = (clockPos1 < 0 ? 0 : clockPos1) * Math.PI / 6.0;   // 12 o'clock on top
            const double size = 0.05;
            var marker = Solid.CreateBox(size, size, size);
            marker.Translate(-size / 2, -size / 2, -size / 2);
            marker.Translate(r * Math.Sin(angle), -d, r * Math.Cos(angle));
            marker.LayerName = m_xmltag;
            return new Entity[] { marker };
        }
    }
}
