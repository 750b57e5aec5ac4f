/*
 * Keeps a list of hit areas built while a drawing is made on a System.Drawing surface, so that a
 * later mouse position can be mapped back to what was drawn there. A drawing clears the list with
 * DrawStart and adds a region for each clickable shape. GetHighLightRegion then returns the
 * topmost region under a point, carrying its tag, tooltip and click action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TORLATIX.WinCan.DrawGraph
{
    using Graphics = System.Drawing.Graphics;

    /// <summary>A clickable area of a drawing, with the tooltip and action that belong to it.</summary>
    public class WCHighLightRegion
    {
        private readonly GraphicsPath m_path;

        public WCHighLightRegion(Rectangle bounds, object tag = null, string tooltip = null)
        {
            m_path = new GraphicsPath();
            m_path.AddRectangle(bounds);
            Bounds = bounds;
            Tag = tag;
            Tooltip = tooltip;
        }

        public WCHighLightRegion(GraphicsPath path, object tag = null, string tooltip = null)
        {
            m_path = path;
            // The path's float bounds are rounded to whole pixels, but hit tests still use the
            // exact path.
            Bounds = Rectangle.Round(path.GetBounds());
            Tag = tag;
            Tooltip = tooltip;
        }

        public Rectangle Bounds { get; private set; }
        public object Tag { get; set; }
        public string Tooltip { get; set; }
        public Action<WCHighLightRegion> OnClick { get; set; }

        public bool PointInside(int x, int y)
        {
            // Tests against the path's shape, not Bounds, so a point in a corner of a
            // non-rectangular path's bounds misses.
            return m_path.IsVisible(x, y);
        }
    }

    /// <summary>Drawing surface over a System.Drawing Graphics, keeping the clickable regions of the drawing.</summary>
    public class WCGraphicsWinForms
    {
        private readonly List<WCHighLightRegion> m_regions = new List<WCHighLightRegion>();

        public Rectangle m_clientRectangle;
        protected Func<object, Action<WCHighLightRegion>> m_GetOnSectionClickCallback;

        public WCGraphicsWinForms(Graphics g)
        {
            Graphics = g;
            if (g != null)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // Taken once here. With a null Graphics it stays empty, and ManholeDraw then skips
                // drawing.
                m_clientRectangle = Rectangle.Round(g.VisibleClipBounds);
            }
        }

        public Graphics Graphics { get; private set; }

        /// <summary>The action a click on a section region runs, or null.</summary>
        public Action<WCHighLightRegion> GetSectionClickAction(object sender)
        {
            // Subclasses set the callback; the sender is passed through so that the action can
            // depend on the caller.
            return m_GetOnSectionClickCallback == null ? null : m_GetOnSectionClickCallback(sender);
        }

        public virtual void DrawStart()
        {
            m_regions.Clear();
        }

        public virtual void AddHighLightRegion(WCHighLightRegion hl)
        {
            // Newest first, so a region drawn later (on top) wins the hit test over an older one
            // at the same point.
            m_regions.Insert(0, hl);
        }

        public virtual WCHighLightRegion GetHighLightRegion(int x, int y)
        {
            foreach (var hl in m_regions)
                if (hl.PointInside(x, y)) return hl;
            return null;
        }
    }
}
