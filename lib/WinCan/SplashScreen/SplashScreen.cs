/*
 * Gives WinForms feedback during start-up and long work. SplashScreen owns at most one borderless
 * SplashForm at a time: ShowSplashScreen creates and shows it, PerformStep updates its status line
 * and bar, and CloseSplashScreen closes and disposes it. After a close, the next Show builds a
 * fresh form. LoadingBoxGateway keeps one shared LoadingBox in static fields with a call counter,
 * so nested Show/Close pairs from different callers share one box. Every change ends with Refresh
 * so the window repaints at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.WinCan.SplashScreen
{
    /// <summary>Range and step of the splash screen's progress bar.</summary>
    public class SplashScreenProgressBarSettings
    {
        public int MinValue { get; set; }
        /// <summary>
        /// With these defaults, 100 PerformStep calls fill the bar from 0.
        /// </summary>
        public int MaxValue { get; set; } = 100;
        public int Step { get; set; } = 1;
        public int InitialValue { get; set; }
    }

    /// <summary>The start window: program name, a status line and a progress bar that advances one step per message.</summary>
    public class SplashScreen
    {
        public enum SplashScreenType
        {
            WIN_FORM_TYPE
        }

        private readonly SplashScreenType m_type;
        private readonly Form m_parent;
        private readonly SplashScreenProgressBarSettings m_settings;
        private SplashForm m_form;

        public SplashScreen(SplashScreenType type, Form parentForm, SplashScreenProgressBarSettings settings)
        {
            m_type = type;
            m_parent = parentForm;
            // A null settings object falls back to the defaults above.
            m_settings = settings ?? new SplashScreenProgressBarSettings();
        }

        public void ShowSplashScreen()
        {
            // A live form already exists, so repeated calls do not stack windows.
            if (m_form != null && !m_form.IsDisposed) return;
            m_form = new SplashForm(m_settings);
            // A live parent makes the splash an owned window centred on it; otherwise the
            // CenterScreen set in the SplashForm constructor applies.
            if (m_parent != null && !m_parent.IsDisposed)
            {
                m_form.StartPosition = FormStartPosition.CenterParent;
                m_form.Show(m_parent);
            }
            else
            {
                m_form.Show();
            }
            // Refresh paints the window now, before the caller goes on with its work on the same
            // thread.
            m_form.Refresh();
        }

        /// <summary>Advances the bar one step (never past its maximum) and shows the message.</summary>
        public void PerformStep(string message)
        {
            // Calls before ShowSplashScreen or after the form is gone do nothing.
            if (m_form == null || m_form.IsDisposed) return;
            m_form.Status.Text = message ?? string.Empty;
            // Clamp example: with Maximum 100, Step 7 and Value 98, 98 + 7 = 105 exceeds 100, so
            // Value becomes 100. Later calls keep it at 100.
            if (m_form.Bar.Value + m_form.Bar.Step <= m_form.Bar.Maximum) m_form.Bar.PerformStep();
            else m_form.Bar.Value = m_form.Bar.Maximum;
            m_form.Refresh();
        }

        public void CloseSplashScreen()
        {
            // Repeated calls do nothing. Clearing m_form makes the next ShowSplashScreen build a
            // new form.
            if (m_form == null) return;
            if (!m_form.IsDisposed)
            {
                m_form.Close();
                m_form.Dispose();
            }
            m_form = null;
        }

        private sealed class SplashForm : Form
        {
            /// <summary>
            /// Public readonly fields, so the outer class writes the status text and bar values
            /// directly.
            /// </summary>
            public readonly Label Status = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
            public readonly ProgressBar Bar = new ProgressBar { Dock = DockStyle.Bottom, Height = 16 };

            public SplashForm(SplashScreenProgressBarSettings settings)
            {
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.CenterScreen;
                ShowInTaskbar = false;
                TopMost = true;
                BackColor = Color.White;
                ClientSize = new Size(460, 260);
                Label title = new Label
                {
                    Dock = DockStyle.Fill,
                    Text = Common.Application.Title + System.Environment.NewLine + Common.Application.Version,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font(FontFamily.GenericSansSerif, 16f, FontStyle.Bold)
                };
                // The title fills the area left over by the two bottom-docked controls. Bar is
                // added last and ends up on the bottom edge, with Status just above it.
                Controls.Add(title);
                Controls.Add(Status);
                Controls.Add(Bar);
                // The maximum is never below the minimum, and the start value is clamped into
                // range. For example, Min 10, Max 5 and Initial 50 give the range 10..10 and Value
                // 10.
                int min = settings.MinValue, max = Math.Max(settings.MinValue, settings.MaxValue);
                Bar.Minimum = min;
                Bar.Maximum = max;
                Bar.Step = settings.Step;
                Bar.Value = Math.Min(max, Math.Max(min, settings.InitialValue));
            }
        }
    }

    /// <summary>A small "loading" box shown over a window during long work; nested Show/Close pairs keep it up until the last Close.</summary>
    public static class LoadingBoxGateway
    {
        /// <summary>
        /// Shared by every caller in the process; s_count is the number of Show calls not yet
        /// matched by a Close.
        /// </summary>
        private static LoadingBox s_box;
        private static int s_count;

        public static void Show(Control owner, string message = null)
        {
            // Counted on every call, even when the box already exists, so each Show needs its own
            // Close.
            s_count++;
            if (s_box == null || s_box.IsDisposed)
            {
                s_box = new LoadingBox();
                // FindForm gives the form a control sits on. When it gives null, the owner itself
                // is used if it is a Form.
                Form ownerForm = owner?.FindForm() ?? owner as Form;
                if (ownerForm != null && !ownerForm.IsDisposed && ownerForm.Visible)
                {
                    s_box.StartPosition = FormStartPosition.Manual;
                    Rectangle r = ownerForm.Bounds;
                    // Centres the box on the owner. Example: owner bounds at (100, 50) sized
                    // 800×600 and a box of 240×110 give Location (100 + 280, 50 + 245) = (380,
                    // 295).
                    s_box.Location = new Point(r.Left + (r.Width - s_box.Width) / 2, r.Top + (r.Height - s_box.Height) / 2);
                    s_box.Show(ownerForm);
                }
                else
                {
                    s_box.Show();
                }
            }
            // A null message keeps the current text: "Loading..." at first, or the last message
            // set.
            if (message != null) s_box.Message.Text = message;
            s_box.Refresh();
        }

        /// <summary>Closes one level; force closes the box whatever the count.</summary>
        public static void Close(bool force = false)
        {
            // Example: Show, Show, Close leaves the count at 1 and the box up; the next Close
            // reaches 0 and closes it. The count never goes below 0.
            if (s_count > 0) s_count--;
            if (!force && s_count > 0) return;
            // Reached on force or on the last level. Resetting to 0 and clearing s_box make the
            // next Show start a fresh box.
            s_count = 0;
            if (s_box != null && !s_box.IsDisposed)
            {
                s_box.Close();
                s_box.Dispose();
            }
            s_box = null;
        }

        private sealed class LoadingBox : Form
        {
            public readonly Label Message = new Label { Dock = DockStyle.Fill, Text = "Loading...", TextAlign = ContentAlignment.MiddleCenter };

            public LoadingBox()
            {
                FormBorderStyle = FormBorderStyle.FixedSingle;
                ControlBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterScreen;
                ClientSize = new Size(220, 70);
                Controls.Add(Message);
                Controls.Add(new ProgressBar { Dock = DockStyle.Bottom, Height = 12, Style = ProgressBarStyle.Marquee });
            }
        }
    }
}
