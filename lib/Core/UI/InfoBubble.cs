/*
 * Shows a borderless, always-on-top notice sized to its text and placed 16 pixels in from the
 * lower-right corner of the primary screen's working area. The constructor lays it out and creates
 * a 3-second timer, OnShown starts it, and a tick or a click on the label or form closes the
 * window, after which OnFormClosed stops and disposes the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>A short notice: a small window at the lower right of the screen that closes itself after a few seconds or on a click.</summary>
    public class InfoBubble : Form
    {
        private readonly Timer m_timer;

        public InfoBubble(string text)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            Padding = new Padding(12);

            Label label = new Label
            {
                Text = text ?? "",
                AutoSize = true,
                MaximumSize = new Size(360, 0),
                Location = new Point(12, 12),
            };
            Controls.Add(label);
            label.Click += (s, e) => Close();
            Click += (s, e) => Close();

            // The label wraps at 360 pixels; the 24 added to each dimension is its 12-pixel offset
            // on both sides, so a 200x30 label gives a 224x54 client area.
            Size preferred = label.GetPreferredSize(new Size(360, 0));
            ClientSize = new Size(preferred.Width + 24, preferred.Height + 24);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - 16, area.Bottom - Height - 16);

            m_timer = new Timer { Interval = 3000 };
            m_timer.Tick += (s, e) => Close();
        }

        protected override bool ShowWithoutActivation { get { return true; } }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The timer starts only once the window is on screen, so the 3 seconds count from
            // display rather than construction.
            m_timer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_timer.Stop();
            m_timer.Dispose();
            base.OnFormClosed(e);
        }
    }
}
