/*
 * Paints a single manhole node from a pipe network, with optional top and front views and its
 * observations, and turns pointer movement and clicks over highlighted regions into a hand cursor,
 * tooltips and click callbacks. Callers fill the network through InitializePipeNetwork or
 * AddSingleManhole, then pick a node with ShowManhole, which stores it and invalidates the
 * control. OnPaint then builds a new graphics wrapper and ManholeDraw for that node. The mouse
 * handlers read highlight regions from the wrapper built by the last paint, so they do nothing
 * until a node has been painted once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan;
using System.Drawing;

namespace TORLATIX.App.WinCan.VX.PIPEGRAPH
{
    public class ManholeControl : Control
    {
        private ToolTip toolTip;
        private WCGraphicsScreen wcgraphics;
        /// <summary>
        /// Last pointer position seen over a highlight region; -1 means none yet.
        /// </summary>
        protected int prevMouseMoveX = -1, prevMouseMoveY = -1;

        bool m_drawTopView = true;

        bool m_drawFrontView = true;

        bool m_nodeEntryZeroPointBottom = true;

        /// <summary>
        /// ShowManhole moves the current key into m_LastManholeKey only when a different key is
        /// shown.
        /// </summary>
        Guid? m_CurrentManholeKey = null;

        Guid? m_LastManholeKey = null;

        bool m_nodeObsZeroPointBottom = true;

        //contains ALL manholes of a jobpipenetwork no matter the position on the screen
        PipeNetwork m_PipeNetwork = null;

        //single manhole that has to be painted
        Node m_node = null;

        //observations only for one node
        List<Object> m_observations = null;

        public WCProject m_WCProject = null;

        public ManholeControl()
        {
           
            m_PipeNetwork = new PipeNetwork();


            // ResizeRedraw repaints the manhole whenever the control is resized, and double
            // buffering draws each frame off screen before showing it.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            toolTip = new ToolTip();
            // The tooltip is registered with empty text and hidden, so it shows nothing until a
            // highlight region supplies text.
            toolTip.SetToolTip(this, "");
            toolTip.Hide(this);
        }

        private bool IsDisposed_ManholeControl = false;

        protected override void Dispose(bool disposing)
        {
            // A guard flag makes repeated Dispose calls return early, so the tooltip is disposed
            // only once.
            if (IsDisposed_ManholeControl)
                return;

            IsDisposed_ManholeControl = true;

            if (disposing)
            {
                toolTip.RemoveAll();
                toolTip.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_node == null)
                return;

            // The wrapper is rebuilt on each paint because the Graphics object belongs to this
            // paint event; the mouse handlers then reuse its highlight regions.
            wcgraphics = new WCGraphicsScreen(e.Graphics, m_WCProject);
            wcgraphics.m_clientRectangle = ClientRectangle;
            TORLATIX.WinCan.DrawGraph.ManholeDraw md = new TORLATIX.WinCan.DrawGraph.ManholeDraw(wcgraphics,m_nodeEntryZeroPointBottom,m_nodeObsZeroPointBottom);
            md.SetManholeFrontObservations(m_observations);
            md.DrawManhole(m_node, m_drawTopView, m_drawFrontView);

                    
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (wcgraphics == null)
                return;

            WCHighLightRegion wChlRegion = wcgraphics.GetHighLightRegion(e.X, e.Y);

            if (wChlRegion != null)
            {
                // Returning here also skips base.OnMouseMove, so repeated events at the same point
                // over a region do not raise MouseMove or reset the tooltip.
                if (prevMouseMoveX == e.X && prevMouseMoveY == e.Y)
                    return;

                prevMouseMoveX = e.X;
                prevMouseMoveY = e.Y;
                this.Cursor = Cursors.Hand;
                if (wChlRegion.Tooltip != null)
                {
                    this.toolTip.SetToolTip(this, wChlRegion.Tooltip);
                }

            }
            else
            {
                this.Cursor = Cursors.Default;

                this.toolTip.Hide(this);
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (wcgraphics != null)
            {
                WCHighLightRegion wChlRegion = wcgraphics.GetHighLightRegion(e.X, e.Y);

                if ((wChlRegion != null) && (wChlRegion.OnClick != null))
                {
                    // The click callback receives the region that was hit.
                    wChlRegion.OnClick(wChlRegion);
                }
            }
            base.OnMouseClick(e);
        }

        public void AddSingleManhole(NODE node, bool nodeEntryZeroPointBottom,bool nodeObsZeroPointBottom)
        {
            // Clearing the node means nothing is painted until ShowManhole selects one; no repaint
            // is requested here.
            m_node = null;
            this.m_nodeEntryZeroPointBottom = nodeEntryZeroPointBottom;
            this.m_nodeObsZeroPointBottom = nodeObsZeroPointBottom;
            m_PipeNetwork.AddSingleManhole(node);

        }

        /// <summary>
        /// shows the manhole with given key and its nodeentries and nodeobservations.
        /// </summary>
        public void ShowManhole(Guid key, List<Object> observationList, bool drawTopView = true, bool drawFrontView = true, bool clickAble=true)
        {
            
            // An unknown key clears the node and repaints an empty control.
            if(m_PipeNetwork == null || !m_PipeNetwork.AllNodes.ContainsKey(key))
            {
                m_node = null;
                Invalidate();
                return;
            }


            // Only the first element is checked; if it is not a NODOBS, the whole list is dropped
            // and the manhole is drawn without observations.
            if (observationList.Count > 0 && !(observationList[0].GetType().Equals(typeof(NODOBS))))
            {
                observationList = null;
            }

            m_drawTopView = drawTopView;
            m_drawFrontView = drawFrontView;

            // Showing A, then B, gives last A and current B; showing B again leaves last as A.
            if(m_CurrentManholeKey != key)
            {
                m_LastManholeKey = m_CurrentManholeKey;
                m_CurrentManholeKey = key;
            }
            m_node = m_PipeNetwork.AllNodes[key];
            m_observations = observationList;
            
            Invalidate();
            
            return;
        }

        

        public void InitializePipeNetwork(bool loadData=false)
        {
            // The network is always replaced, which discards nodes added earlier; with loadData
            // false it stays empty.
            m_PipeNetwork = new PipeNetwork();

            if (!loadData)
            {
                return;
            }
            m_PipeNetwork.InitializePipeNetwork();

            return;
        }
    }
}
