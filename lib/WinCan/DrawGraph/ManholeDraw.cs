/*
 * Draws one manhole onto a WCGraphicsWinForms surface, as a top view with its in- and outlets at
 * their clock positions and as a front view of the shaft, side by side when both are wanted.
 * DrawManhole clears the surface's hit regions first. Every outlet stub, opening and observation
 * line it draws then adds a region, so clicks and tooltips match the last drawing. Observations
 * for the front view must be set before drawing. The two zero-point flags decide whether heights
 * count from the shaft bottom or its top.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan.DrawGraph
{
    using Graphics = System.Drawing.Graphics;

    /// <summary>Draws a manhole in top view (in/outlets at their clock positions) and front view (depth, openings, observations).</summary>
    public class ManholeDraw
    {
        private readonly WCGraphicsWinForms m_g;
        private readonly bool m_entryZeroPointBottom;
        private readonly bool m_obsZeroPointBottom;
        private List<NODOBS> m_observations = new List<NODOBS>();

        public ManholeDraw(WCGraphicsWinForms g, bool nodeEntryZeroPointBottom, bool nodeObsZeroPointBottom)
        {
            m_g = g;
            m_entryZeroPointBottom = nodeEntryZeroPointBottom;
            m_obsZeroPointBottom = nodeObsZeroPointBottom;
        }

        /// <summary>The zero point of heights is the manhole bottom unless the job setting says top ("T", "TOP", "1", true).</summary>
        public static bool ZeroPointBottom_Default(object zeroPoint)
        {
            if (zeroPoint == null || zeroPoint is DBNull) return true;
            if (zeroPoint is bool) return !(bool)zeroPoint;
            string s = Convert.ToString(zeroPoint).Trim().ToUpperInvariant();
            // Any other text, including empty text, means bottom; case and surrounding spaces are
            // ignored.
            return !(s == "T" || s == "TOP" || s == "1" || s == "O" || s == "OBEN" || s == "TRUE");
        }

        public void SetManholeFrontObservations(List<object> observations)
        {
            // Items that are not NODOBS are dropped; null gives an empty list rather than keeping
            // the previous one.
            m_observations = observations == null ? new List<NODOBS>() : observations.OfType<NODOBS>().ToList();
        }

        public void DrawManhole(Node node, bool drawTopView, bool drawFrontView)
        {
            if (node == null || m_g == null || m_g.Graphics == null) return;
            // Regions are cleared even when nothing gets drawn below, so old hit areas never
            // outlive a redraw.
            m_g.DrawStart();
            Graphics g = m_g.Graphics;
            Rectangle area = m_g.m_clientRectangle;
            if (area.Width <= 0 || area.Height <= 0) return;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // With only the top view, top keeps the whole area. With both views, an odd width
            // gives the extra pixel to the front: 301 splits into 150 and 151.
            Rectangle top = area, front = Rectangle.Empty;
            if (drawTopView && drawFrontView)
            {
                top = new Rectangle(area.X, area.Y, area.Width / 2, area.Height);
                front = new Rectangle(area.X + area.Width / 2, area.Y, area.Width - area.Width / 2, area.Height);
            }
            else if (drawFrontView)
            {
                top = Rectangle.Empty;
                front = area;
            }
            using (var font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                if (drawTopView && !top.IsEmpty) DrawTop(g, node, Rectangle.Inflate(top, -10, -10), font);
                if (drawFrontView && !front.IsEmpty) DrawFront(g, node, Rectangle.Inflate(front, -10, -10), font);
            }
        }

        private void DrawTop(Graphics g, Node node, Rectangle r, Font font)
        {
            // 40 pixels are kept for the stubs that reach 18 beyond the circle; below 10 pixels
            // nothing is drawn.
            int size = Math.Min(r.Width, r.Height) - 40;
            if (size < 10) return;
            var circle = new Rectangle(r.X + (r.Width - size) / 2, r.Y + (r.Height - size) / 2, size, size);
            var center = new PointF(circle.X + size / 2f, circle.Y + size / 2f);
            using (var brush = new LinearGradientBrush(circle, Color.White, Color.LightGray, 45f))
                g.FillEllipse(brush, circle);
            g.DrawEllipse(Pens.Black, circle);
            g.DrawString(node.Name ?? "", font, Brushes.Black, center.X - g.MeasureString(node.Name ?? "", font).Width / 2, center.Y - font.Height / 2f);

            foreach (var c in node.Connections)
            {
                if (c.ClockPosition < 0) continue;
                // Hours map to angles clockwise from twelve. 3 gives pi/2, so sin is 1, cos is 0
                // and the stub points right. 12 and 0 point up because the cosine term is
                // subtracted from screen y.
                double a = c.ClockPosition % 12 * Math.PI / 6.0;
                float r1 = size / 2f, r2 = size / 2f + 18;
                var p1 = new PointF(center.X + (float)(r1 * Math.Sin(a)), center.Y - (float)(r1 * Math.Cos(a)));
                var p2 = new PointF(center.X + (float)(r2 * Math.Sin(a)), center.Y - (float)(r2 * Math.Cos(a)));
                using (var pen = new Pen(c.FlowFromNode ? Color.SkyBlue : Color.Tomato, 6f))
                    g.DrawLine(pen, p1, p2);
                // The hit region is the stub's bounding box padded by 5 pixels, which keeps thin
                // diagonal stubs clickable.
                AddSectionRegion(c, Rectangle.Round(RectangleF.FromLTRB(Math.Min(p1.X, p2.X) - 5, Math.Min(p1.Y, p2.Y) - 5, Math.Max(p1.X, p2.X) + 5, Math.Max(p1.Y, p2.Y) + 5)));
            }
        }

        private void DrawFront(Graphics g, Node node, Rectangle r, Font font)
        {
            float depth = node.Height > 0 ? node.Height : 1f;
            // Keeps the width-to-depth ratio, capped at half the area and at least 20 pixels. For
            // a 200 by 300 area, width 1 and depth 2: 300 times 1 over 2 is 150, capped to 100.
            int width = Math.Max(20, Math.Min(r.Width / 2, (int)(r.Height * node.Width / depth)));
            var shaft = new Rectangle(r.X + (r.Width - width) / 2, r.Y + 15, width, r.Height - 30);
            if (shaft.Height <= 0) return;
            // Pixels per metre. A node without positive depth is drawn as 1 m deep, so the scale
            // stays finite.
            float scale = shaft.Height / depth;
            using (var brush = new LinearGradientBrush(shaft, Color.White, Color.LightGray, 0f))
                g.FillRectangle(brush, shaft);
            g.DrawRectangle(Pens.Black, shaft);
            g.DrawString(depth.ToString("0.00") + " m", font, Brushes.Black, shaft.Right + 4, shaft.Bottom - font.Height);

            foreach (var c in node.Connections)
            {
                float y = HeightToY(shaft, scale, (float)c.Position, m_entryZeroPointBottom);
                // Clock positions 1 to 5 put the opening on the right wall; 6 to 12 and unknown
                // positions put it on the left.
                bool right = c.ClockPosition >= 0 && c.ClockPosition % 12 < 6 && c.ClockPosition % 12 > 0;
                var opening = new Rectangle(right ? shaft.Right : shaft.Left - 20, (int)y - 6, 20, 12);
                using (var b = new SolidBrush(c.FlowFromNode ? Color.SkyBlue : Color.Tomato))
                    g.FillRectangle(b, opening);
                g.DrawRectangle(Pens.Black, opening);
                AddSectionRegion(c, opening);
            }

            foreach (var obs in m_observations)
            {
                float d = DrawValue.ToFloat(obs.OBS_Depth, -1f);
                // Observations without a readable depth get -1 and are skipped, as are those
                // deeper than the shaft.
                if (d < 0 || d > depth) continue;
                float y = HeightToY(shaft, scale, d, m_obsZeroPointBottom);
                using (var pen = new Pen(Color.DeepPink, 2f))
                    g.DrawLine(pen, shaft.Left, y, shaft.Right, y);
                string label = obs.OBS_OpCode ?? "";
                g.DrawString(label, font, Brushes.Black, shaft.Left - g.MeasureString(label, font).Width - 22, y - font.Height / 2f);
                // A 6-pixel band across the shaft, with no tag or click action. Its tooltip falls
                // back to the op code.
                var region = new WCHighLightRegion(new Rectangle(shaft.Left, (int)y - 3, shaft.Width, 6), null, obs.OBS_Observation ?? label);
                m_g.AddHighLightRegion(region);
            }
        }

        private static float HeightToY(Rectangle shaft, float scale, float height, bool zeroBottom)
        {
            // Example: a shaft from 15 to 285 with depth 2 gives a scale of 135, so height 0.5
            // from the bottom lands at 217.5. Values beyond the shaft are clamped to its edges.
            float y = zeroBottom ? shaft.Bottom - height * scale : shaft.Top + height * scale;
            return Math.Max(shaft.Top, Math.Min(shaft.Bottom, y));
        }

        private void AddSectionRegion(Connection c, Rectangle bounds)
        {
            // Without a section, the tooltip is the node entry's key and there is no tag.
            var region = new WCHighLightRegion(bounds, c.Section == null ? (object)null : c.Section.Key,
                c.Section != null ? c.Section.Name : (c.Entry != null ? c.Entry.NOE_Key : null));
            // Only openings with a section are clickable; the drawing passes itself as sender.
            if (c.Section != null) region.OnClick = m_g.GetSectionClickAction(this);
            m_g.AddHighLightRegion(region);
        }
    }
}
