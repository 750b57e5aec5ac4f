/*
 * Keeps one shared progress window behind static calls: the Window property creates it on first
 * use and again after disposal, and every call works on that instance. Show fills and displays the
 * window, SetBoldText appends styled text, and StartTimer arms a close timer whose Tick hides it.
 * Hide stops that timer and never creates a window. Everything runs on the UI thread, so DoEvents
 * is how the window repaints while a caller keeps that thread busy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        public static partial class Application
        {
            /// <summary>The program's progress window: a message, a bold note, one button and, in timer mode, a timer that closes it.</summary>
            public static class Progress
            {
                private static ProgressWindow s_window;

                public static string ButtonText
                {
                    get { return Window.Button.Text; }
                    set { Window.Button.Text = value; }
                }

                public static bool EnableButton
                {
                    get { return Window.Button.Enabled; }
                    set { Window.Button.Enabled = value; }
                }

                /// <summary>Shows the window with a message; speed is the timer tick (ms) of a Timer notifier.</summary>
                public static void Show(ActivityNotifierType type, string message, int speed, bool enableButton)
                {
                    ProgressWindow w = Window;
                    w.Type = type;
                    w.Message.Text = message ?? string.Empty;
                    w.Button.Enabled = enableButton;
                    // Only a Timer notifier gets a running marquee, and other types get a
                    // continuous bar; the speed is clamped to at least 1, so 0 or -5 becomes 1.
                    w.Bar.Style = type == ActivityNotifierType.Timer ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
                    w.Bar.MarqueeAnimationSpeed = Math.Max(1, speed);
                    // Show is called only while the window is hidden, so repeated calls just
                    // update its content; Refresh paints at once because no paint message is
                    // handled until the thread is free.
                    if (!w.Visible) w.Show();
                    w.Refresh();
                }

                public static void Hide()
                {
                    // Returns without creating a window when none is alive, and stops the timer so
                    // that a pending tick can't fire later.
                    if (s_window == null || s_window.IsDisposed) return;
                    s_window.CloseTimer.Stop();
                    s_window.Hide();
                }

                /// <summary>Adds a line of bold text in the given colour below the message.</summary>
                public static void SetBoldText(string text, Color color)
                {
                    RichTextBox box = Window.Message;
                    // Putting the caret at the end with an empty selection makes the bold font and
                    // colour apply only to the appended text; the last two lines restore the
                    // normal style for later text.
                    box.SelectionStart = box.TextLength;
                    box.SelectionLength = 0;
                    box.SelectionFont = new Font(box.Font, FontStyle.Bold);
                    box.SelectionColor = color;
                    box.AppendText(text ?? string.Empty);
                    box.SelectionFont = box.Font;
                    box.SelectionColor = box.ForeColor;
                }

                /// <summary>Lets the window paint while the caller keeps the UI thread busy.</summary>
                public static void DoEvents()
                {
                    if (s_window != null && !s_window.IsDisposed) s_window.Refresh();
                    // Pumps the whole message queue, so button clicks and timer ticks can be
                    // handled inside this call.
                    System.Windows.Forms.Application.DoEvents();
                }

                /// <summary>Closes the window after the given time unless the button is pressed first.</summary>
                public static void StartTimer(int milliseconds)
                {
                    ProgressWindow w = Window;
                    // Stopping first restarts the countdown, and the interval is clamped to 1 ms
                    // because a Windows Forms timer rejects values below 1.
                    w.CloseTimer.Stop();
                    w.CloseTimer.Interval = Math.Max(1, milliseconds);
                    w.CloseTimer.Start();
                }

                private static ProgressWindow Window
                {
                    get
                    {
                        // Closing the window with its close box disposes it, so the next access
                        // builds a new one.
                        if (s_window == null || s_window.IsDisposed) s_window = new ProgressWindow();
                        return s_window;
                    }
                }

                private sealed class ProgressWindow : Form
                {
                    public readonly RichTextBox Message = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None };
                    public readonly ProgressBar Bar = new ProgressBar { Dock = DockStyle.Bottom, Height = 14 };
                    public readonly Button Button = new Button { Dock = DockStyle.Bottom, Text = "OK" };
                    public readonly Timer CloseTimer = new Timer();
                    public ActivityNotifierType Type;

                    public ProgressWindow()
                    {
                        Text = Application.Title;
                        FormBorderStyle = FormBorderStyle.FixedDialog;
                        StartPosition = FormStartPosition.CenterScreen;
                        ShowInTaskbar = false;
                        MinimizeBox = MaximizeBox = false;
                        ClientSize = new Size(420, 200);
                        Controls.Add(Message);
                        Controls.Add(Bar);
                        // Button is added last and so is docked first at the very bottom; the bar
                        // sits above it and Message fills the rest.
                        Controls.Add(Button);
                        // Inside this class Hide() binds to the form's own Form.Hide, not to
                        // Progress.Hide.
                        Button.Click += (s, e) => Hide();
                        CloseTimer.Tick += (s, e) => { CloseTimer.Stop(); Hide(); };
                    }
                }
            }
        }
    }
}
