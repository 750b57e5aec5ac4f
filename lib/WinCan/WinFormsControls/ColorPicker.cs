/*
 * A flat button whose background shows the chosen colour. Clicking it opens a colour dialog; on OK
 * the result is assigned through Color, which updates BackColor and raises ColorChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.WinCan.WinFormsControls
{
    /// <summary>A button that shows a colour and lets the user choose another.</summary>
    public class ColorPicker : Button
    {
        private Color m_color = Color.White;

        public event EventHandler ColorChanged;

        public ColorPicker()
        {
            FlatStyle = FlatStyle.Flat;
            BackColor = m_color;
        }

        public Color Color
        {
            get { return m_color; }
            set
            {
                // An unchanged value raises no event, so assigning the same colour, from the
                // dialog or from code, does not notify listeners.
                if (m_color == value) return;
                m_color = value;
                BackColor = value;
                var h = ColorChanged;
                if (h != null) h(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The dialog starts at the current colour and is disposed after it closes.
            using (var dlg = new ColorDialog { Color = m_color, FullOpen = true })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK) Color = dlg.Color;
        }
    }
}
