/*
 * A small progress window. Setting Progesss clamps the value to 0..100 and derives Speed, in
 * percent per second, from the last rise and the time since the previous set. ResetSpeed starts a
 * new measurement from the current bar value. Hiding the window while it is shown modal ends its
 * ShowDialog.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.WinCan.Acceptance
{
    /// <summary>A small progress window: a message, a bar (Progesss 0..100) and the rate it moves at.</summary>
    public class ProgressBox : Form
    {
        public Form m_parent;
        private readonly Label m_message = new Label { Dock = DockStyle.Top, Height = 40 };
        private readonly ProgressBar m_bar = new ProgressBar { Dock = DockStyle.Top, Minimum = 0, Maximum = 100 };
        private readonly Button m_cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
        private readonly Stopwatch m_clock = Stopwatch.StartNew();
        private int m_lastValue;

        public ProgressBox()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            ShowInTaskbar = false;
            Controls.Add(m_cancel);
            Controls.Add(m_bar);
            Controls.Add(m_message);
        }

        public string Message { get { return m_message.Text; } set { m_message.Text = value; Text = value; } }

        public int Progesss
        {
            get { return m_bar.Value; }
            set
            {
                // Example: the last value was 20 and 50 is set 3 seconds later, so Speed = (50 -
                // 20) / 3 = 10. A value that falls or stays the same leaves Speed as it was, but
                // it still becomes the new base and restarts the clock.
                int v = Math.Max(0, Math.Min(100, value));
                double s = m_clock.Elapsed.TotalSeconds;
                if (s > 0 && v > m_lastValue) Speed = (v - m_lastValue) / s;
                m_lastValue = v;
                // Each set restarts the clock, so the next Speed covers only the time since this
                // step.
                m_clock.Restart();
                m_bar.Value = v;
            }
        }

        /// <summary>Percent per second.</summary>
        public double Speed { get; set; }

        public void ResetSpeed()
        {
            Speed = 0;
            m_lastValue = m_bar.Value;
            m_clock.Restart();
        }

        public bool ShowCancelButton { get { return m_cancel.Visible; } set { m_cancel.Visible = value; } }

        /// <summary>Hiding the box while it is shown modal ends its ShowDialog, as on .NET (Mono would keep waiting).</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible && Modal) DialogResult = DialogResult.Cancel;
        }
    }
}
