/*
 * A check box that remembers whether it has focus and, while it does, draws a violet one-pixel
 * outline over its normal painting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    internal class CheckBoxFocus : CheckBox
    {
        bool m_hasFocus = false;

        protected override void OnGotFocus(EventArgs e)
        {
            this.m_hasFocus = true;
            base.OnGotFocus(e);
            // Repaint right away so the outline appears or vanishes with the focus change.
            base.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            this.m_hasFocus = false;
            base.OnLostFocus(e);
            base.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (m_hasFocus)
            {
                g.DrawRectangle(Pens.Violet, 0, 0, this.Width - 1, this.Height - 1);
            }
        }
    }
}
