using System;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Watches the user's mouse and keyboard input in this program: raises Idle once after MaxMinutesIdle without
    /// input; new input starts the count again. WarningMinutes keeps the configured warning time.
    /// </summary>
    public class ActivityMonitor : IMessageFilter, IDisposable
    {
        private const int WM_KEYDOWN = 0x0100, WM_SYSKEYDOWN = 0x0104, WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201,
            WM_RBUTTONDOWN = 0x0204, WM_MBUTTONDOWN = 0x0207, WM_MOUSEWHEEL = 0x020A;

        private readonly Timer m_timer;
        private DateTime m_lastActivity = DateTime.Now;
        private bool m_idle;
        private bool m_disposed;

        public ActivityMonitor()
        {
            Application.AddMessageFilter(this);
            m_timer = new Timer { Interval = 1000 };
            m_timer.Tick += Timer_Tick;
            m_timer.Start();
        }

        public double WarningMinutes { get; set; }

        public double MaxMinutesIdle { get; set; }

        public event EventHandler Idle;

        private void Reset()
        {
            m_lastActivity = DateTime.Now;
            m_idle = false;
        }

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                case WM_SYSKEYDOWN:
                case WM_MOUSEMOVE:
                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                case WM_MBUTTONDOWN:
                case WM_MOUSEWHEEL:
                    Reset();
                    break;
            }
            return false;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            double idleMinutes = (DateTime.Now - m_lastActivity).TotalMinutes;
            if (!m_idle && MaxMinutesIdle > 0 && idleMinutes >= MaxMinutesIdle)
            {
                m_idle = true;
                Idle?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            if (m_disposed) return;
            m_disposed = true;
            m_timer.Stop();
            m_timer.Dispose();
            Application.RemoveMessageFilter(this);
        }
    }
}
