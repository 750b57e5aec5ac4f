/*
 * Shows the program's progress and error notifications in a status bar. Handlers on the static
 * ProgressNotification events put each message into a label panel and drive a progress-bar panel.
 * Each message is also added, with a timestamp, to a history list that opens when the label panel
 * is clicked. A 30 ms timer fades the label background from a start colour towards grey, orange
 * for progress and red for errors. A one-shot reset timer and a 500 ms end-of-progress timer clear
 * the fade and the bar afterwards. All handlers and timers use the same panel, timer and list
 * fields, so starting a new fade always tears down the one before it.
 */
namespace TORLATIX.App.WinCan.VX
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using TORLATIX.Core;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinStatusBar;
    using System.Collections.Generic;
    using TORLATIX.WinCan.VX;

    /// <summary>
    /// The three constructors differ only in which of the form, label panel and progress panel are
    /// assigned before Initialize runs.
    /// </summary>
    public class ProgressNotificationReceiver
    {
        /// <summary>
        /// Stored and returned through the Form property only; nothing else in this class reads it.
        /// </summary>
        private Form m_Form;
        private UltraStatusPanel m_Label;
        private UltraStatusPanel m_Progress;
        private UltraStatusPanel m_RM;
        /// <summary>
        /// Created on each End notification and disposed by its own first tick, so at most one end
        /// delay is pending.
        /// </summary>
        private Timer m_TimerEndProgress;
        /// <summary>
        /// Non-null only while a fade is running; ResetAnimation and the fade's final tick dispose
        /// it and set it back to null.
        /// </summary>
        private Timer m_TimerAnimation1;
        private bool m_TimerAnimation1InProgress;
        /// <summary>
        /// Start colours of the two background gradient stops, each faded towards
        /// m_Animation1ColorTo.
        /// </summary>
        private Color m_Animation1ColorFrom;
        private Color m_Animation1ColorFrom2;
        private Color m_Animation1ColorTo;
        /// <summary>
        /// Fade position from 0 to a little over 1; TimerAnimation1_Tick advances it and scales
        /// each colour step by it.
        /// </summary>
        private float m_Animation1Percent;
        /// <summary>
        /// History shown on a label-panel click; entries are only ever appended.
        /// </summary>
        private List<string> m_Notifications;
        /// <summary>
        /// One-shot timer: started once here and again after every notification, stopped by its own
        /// tick.
        /// </summary>
        private Timer m_TimerResetAnimation;
        private Color m_OriginalTextColor;
        /// <summary>
        /// Created lazily for the progress panel's control and disposed by TimerEndProgress_Tick,
        /// so a new one is made for the next run.
        /// </summary>
        private ToolTip m_ProgressBarToolTip;

        /// <summary>
        /// Points to whichever instance last ran Initialize, so each new receiver replaces the
        /// earlier one here.
        /// </summary>
        public static ProgressNotificationReceiver Main { get; set; }

        /// <summary>
        /// Without panels, notifications are only appended to the history until LabelControl and
        /// ProgressControl are assigned.
        /// </summary>
        public ProgressNotificationReceiver()
        {
            this.m_Form = null;
            this.m_Label = null;
            this.m_Progress = null;
            this.m_RM = null;
            this.m_TimerEndProgress = null;
            this.m_TimerAnimation1 = null;
            this.m_TimerAnimation1InProgress = false;
            this.m_Animation1Percent = 0.0f;
            this.m_Notifications = new List<string>();
            this.m_TimerResetAnimation = null;
            this.m_ProgressBarToolTip = null;

            this.Initialize();
        }

        public ProgressNotificationReceiver(Form form)
        {
            this.m_Form = null;
            this.m_Label = null;
            this.m_Progress = null;
            this.m_RM = null;
            this.m_TimerEndProgress = null;
            this.m_TimerAnimation1 = null;
            this.m_TimerAnimation1InProgress = false;
            this.m_Animation1Percent = 0.0f;
            this.m_Notifications = new List<string>();
            this.m_TimerResetAnimation = null;
            this.m_ProgressBarToolTip = null;

            this.Form = form;
            this.Initialize();
        }

        public ProgressNotificationReceiver(Form form, UltraStatusPanel labelControl, UltraStatusPanel progressControl)
        {
            this.m_Form = null;
            this.m_Label = null;
            this.m_Progress = null;
            this.m_RM = null;
            this.m_TimerEndProgress = null;
            this.m_TimerAnimation1 = null;
            this.m_TimerAnimation1InProgress = false;
            this.m_Animation1Percent = 0.0f;
            this.m_Notifications = new List<string>();
            this.m_TimerResetAnimation = null;
            this.m_ProgressBarToolTip = null;

            this.Form = form;
            this.LabelControl = labelControl;
            this.ProgressControl = progressControl;
            this.Initialize();
        }

        /// <summary>
        /// The fields must already be set before this runs. The label click hook is only attached
        /// if m_Label is non-null at this point, so of the three constructors only the one taking
        /// panels gets it; assigning LabelControl later does not attach it.
        /// </summary>
        void Initialize()
        {
            Main = this;

            // Fires once a second after the first Start and then stops itself, clearing any fade
            // that is still running.
            this.m_TimerResetAnimation = new Timer();
            this.m_TimerResetAnimation.Interval = 1000;
            this.m_TimerResetAnimation.Tick += TimerResetAnimation_Tick;
            this.m_TimerResetAnimation.Start();


            // The events are static, so every constructed instance adds its own handlers, and each
            // instance reacts to every notification.
            ProgressNotification.NewProgressEvent += new ProgressNotification.ProgressEventHandler(this.ProgressNotification_NewProgressEvent);
            ProgressNotification.NewExceptionEvent += new ProgressNotification.ProgressEventHandler(this.ProgressNotification_NewExceptionEvent);
            ProgressNotification.NewFatalExceptionEvent += new ProgressNotification.ProgressEventHandler(this.ProgressNotification_NewFatalExceptionEvent);
            if (this.m_Label != null)
            {
                this.m_Label.UltraStatusBar.PanelClick += new PanelClickEventHandler(UltraStatusBar_PanelClick);
            }
        }

        /// <summary>
        /// Stop comes first so the timer acts as a one-shot; the notification handlers start it
        /// again.
        /// </summary>
        void TimerResetAnimation_Tick(object sender, EventArgs e)
        {
            this.m_TimerResetAnimation.Stop();
            this.ResetAnimation();
        }

        /// <summary>
        /// Panel keys are compared rather than panel objects, so any panel on the bar whose key
        /// matches the label's key opens the history.
        /// </summary>
        void UltraStatusBar_PanelClick(object sender, PanelClickEventArgs e)
        {
            if (e.Panel.Key.Equals(this.m_Label.Key))
            {
                Super.ShowNotificationList(this.m_Notifications);
            }
        }

        /// <summary>
        /// Safe to call when no fade is running; the null check skips timer disposal, and the flag
        /// and colours are still reset.
        /// </summary>
        public void ResetAnimation()
        {
            if (this.m_TimerAnimation1 != null)
            {
                this.m_TimerAnimation1.Stop();
                this.m_TimerAnimation1.Enabled = false;
                this.m_TimerAnimation1.Dispose();
                this.m_TimerAnimation1 = null;
            }

            this.m_TimerAnimation1InProgress = false;

            if (this.m_Label != null)
            {
                if (this.m_Label.Visible)
                {
                    try
                    {
                        // Color.Empty drops the fade colours set by the animation, so the panel
                        // goes back to the bar's default look. The catch ignores any failure while
                        // doing so.
                        this.m_Label.Appearance.BackColor = Color.Empty;
                        this.m_Label.Appearance.BackColor2 = Color.Empty;
                        this.m_Label.Appearance.ForeColor = Color.Empty;
                    }
                    catch
                    {
                    }
                }
            }
        }

        void ShowSymbol(ProgressNotificationInfo info)
        {
        }

        void SetLabelTextCrossThread(string msg)
        {
        }

        /// <summary>
        /// Handles normal progress messages. Everything inside the try is ignored if it throws, so
        /// a failing update leaves the panels as they were.
        /// </summary>
        void ProgressNotification_NewProgressEvent(object sender, ProgressNotificationInfo e)
        {
            try
            {
                // A notification with a symbol index of zero or more, or a symbol image, goes to
                // ShowSymbol and leaves the label, history and progress bar untouched. It also
                // skips restarting the reset timer.
                if (e.Symbol >= 0 || e.SymbolImage != null)
                {
                    this.ShowSymbol(e);
                    return;
                }

                // Any earlier fade is stopped before the new text arrives, so two fades never
                // share the label.
                ResetAnimation();


                // Entries look like "[dd.MM.yyyy HH:mm:ss] text" using local time. Empty text is
                // not recorded here, unlike in the two exception handlers.
                if (e.TextTranslated != "")
                {
                    this.m_Notifications.Add(String.Format("[{0}] {1}", System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), e.TextTranslated));
                }

                if (this.m_Label != null)
                {
                    if (e.TextTranslated != "")
                    {
                        // Off the UI thread the text goes through SetLabelTextCrossThread instead
                        // of setting the panel property directly.
                        if (this.m_Label.UltraStatusBar.InvokeRequired)
                        {
                            this.SetLabelTextCrossThread(e.TextTranslated);
                        }
                        else
                        {
                            this.m_Label.Text = e.TextTranslated;
                        }

                        if (!this.m_Label.Visible)
                        {
                            this.m_Label.Visible = true;
                        }

                        // StartAnimation1 calls ResetAnimation again; this is harmless because the
                        // fade was already cleared above.
                        this.StartAnimation1();
                    }
                }

                if (this.m_Progress != null)
                {
                    // Updates are only accepted for a Value from 0 up to Max; a negative value or
                    // one above Max leaves the bar unchanged. Min is not part of this check.
                    if ((e.Value >= 0.0f) && (e.Value <= e.Max))
                    {
                        if (e.Start)
                        {
                            this.m_Progress.Visible = true;
                        }

                        // The float bounds are cut to int, so a Max of 99.9 becomes 99. Bounds are
                        // written only when they differ from the current ones.
                        if (this.m_Progress.ProgressBarInfo.Minimum != (int)e.Min)
                        {
                            this.m_Progress.ProgressBarInfo.Minimum = (int)e.Min;
                        }

                        if (this.m_Progress.ProgressBarInfo.Maximum != (int)e.Max)
                        {
                            this.m_Progress.ProgressBarInfo.Maximum = (int)e.Max;
                        }

                        // Whether a tooltip is set depends on TextCoded, but the tooltip shows
                        // TextTranslated. The tooltip needs the panel's UIElement to reach its
                        // control.
                        if ((e.TextCoded != "") && (this.m_Progress.UIElement != null))
                        {
                            if (this.m_ProgressBarToolTip == null)
                            {
                                this.m_ProgressBarToolTip = new System.Windows.Forms.ToolTip();
                            }
                            this.m_ProgressBarToolTip.SetToolTip(this.m_Progress.UIElement.Control, e.TextTranslated);
                        }
                        // Value is written after Minimum and Maximum so it is checked against the
                        // new range; 42.7 is cut to 42.
                        this.m_Progress.ProgressBarInfo.Value = (int)e.Value;

                        if (!this.m_Progress.Visible)
                        {
                            this.m_Progress.Visible = true;
                        }

                        // The bar is not hidden at the end. After 500 ms the tick drops it back to
                        // Minimum and removes the tooltip, so the final value stays visible
                        // briefly. A second End before the tick stops the earlier timer and
                        // starts the delay again.
                        if (e.End)
                        {
                            if (this.m_TimerEndProgress != null)
                            {
                                this.m_TimerEndProgress.Stop();
                                this.m_TimerEndProgress.Dispose();
                            }
                            this.m_TimerEndProgress = new System.Windows.Forms.Timer();
                            this.m_TimerEndProgress.Interval = 500;
                            this.m_TimerEndProgress.Tick += new System.EventHandler(this.TimerEndProgress_Tick);
                            this.m_TimerEndProgress.Start();
                        }
                    }
                }

                // Restarts the one-shot reset timer if it had stopped. When it fires it calls
                // ResetAnimation, which can end a fade that is still running.
                this.m_TimerResetAnimation.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same flow as the progress handler, but with the red fade. There is no symbol check, no
        /// tooltip and no try block, and the message is recorded even when its text is empty.
        /// </summary>
        void ProgressNotification_NewFatalExceptionEvent(object sender, ProgressNotificationInfo e)
        {
            ResetAnimation();

            this.m_Notifications.Add(String.Format("[{0}] {1}", System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), e.TextTranslated));
            if (this.m_Label != null)
            {
                if (this.m_Label.UltraStatusBar.InvokeRequired)
                {
                    this.SetLabelTextCrossThread(e.TextTranslated);
                }
                else
                {
                    this.m_Label.Text = e.TextTranslated;
                }

                if (!this.m_Label.Visible)
                {
                    this.m_Label.Visible = true;
                }

                // Starts the red fade, which also turns the label text white until the fade is
                // reset.
                this.StartAnimationException();
            }

            // The progress bar follows the same range rules and End delay as in
            // ProgressNotification_NewProgressEvent.
            if (this.m_Progress != null)
            {
                if ((e.Value >= 0.0f) && (e.Value <= e.Max))
                {
                    if (e.Start)
                    {
                        this.m_Progress.Visible = true;
                    }

                    if (this.m_Progress.ProgressBarInfo.Minimum != (int)e.Min)
                    {
                        this.m_Progress.ProgressBarInfo.Minimum = (int)e.Min;
                    }

                    if (this.m_Progress.ProgressBarInfo.Maximum != (int)e.Max)
                    {
                        this.m_Progress.ProgressBarInfo.Maximum = (int)e.Max;
                    }
                    this.m_Progress.ProgressBarInfo.Value = (int)e.Value;

                    if (!this.m_Progress.Visible)
                    {
                        this.m_Progress.Visible = true;
                    }

                    if (e.End)
                    {
                        if (this.m_TimerEndProgress != null)
                        {
                            this.m_TimerEndProgress.Stop();
                            this.m_TimerEndProgress.Dispose();
                        }
                        this.m_TimerEndProgress = new System.Windows.Forms.Timer();
                        this.m_TimerEndProgress.Interval = 500;
                        this.m_TimerEndProgress.Tick += new System.EventHandler(this.TimerEndProgress_Tick);
                        this.m_TimerEndProgress.Start();
                    }
                }
            }
            this.m_TimerResetAnimation.Start();
        }

        /// <summary>
        /// Matches the fatal-exception handler line for line; both record the message, show it in
        /// red and update the bar.
        /// </summary>
        void ProgressNotification_NewExceptionEvent(object sender, ProgressNotificationInfo e)
        {
            // Clears any running fade so the red one starts from its first colour.
            ResetAnimation();
            this.m_Notifications.Add(String.Format("[{0}] {1}", System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), e.TextTranslated));
            if (this.m_Label != null)
            {
                if (this.m_Label.UltraStatusBar.InvokeRequired)
                {
                    this.SetLabelTextCrossThread(e.TextTranslated);
                }
                else
                {
                    this.m_Label.Text = e.TextTranslated;
                }

                if (!this.m_Label.Visible)
                {
                    this.m_Label.Visible = true;
                }

                this.StartAnimationException();
            }

            if (this.m_Progress != null)
            {
                if ((e.Value >= 0.0f) && (e.Value <= e.Max))
                {
                    if (e.Start)
                    {
                        this.m_Progress.Visible = true;
                    }

                    if (this.m_Progress.ProgressBarInfo.Minimum != (int)e.Min)
                    {
                        this.m_Progress.ProgressBarInfo.Minimum = (int)e.Min;
                    }

                    if (this.m_Progress.ProgressBarInfo.Maximum != (int)e.Max)
                    {
                        this.m_Progress.ProgressBarInfo.Maximum = (int)e.Max;
                    }
                    this.m_Progress.ProgressBarInfo.Value = (int)e.Value;

                    if (!this.m_Progress.Visible)
                    {
                        this.m_Progress.Visible = true;
                    }

                    if (e.End)
                    {
                        if (this.m_TimerEndProgress != null)
                        {
                            this.m_TimerEndProgress.Stop();
                            this.m_TimerEndProgress.Dispose();
                        }
                        this.m_TimerEndProgress = new System.Windows.Forms.Timer();
                        this.m_TimerEndProgress.Interval = 500;
                        this.m_TimerEndProgress.Tick += new System.EventHandler(this.TimerEndProgress_Tick);
                        this.m_TimerEndProgress.Start();
                    }
                }
            }
            // Restarts the one-shot reset timer if it had stopped; its tick then clears the red
            // fade.
            this.m_TimerResetAnimation.Start();
        }

        /// <summary>
        /// Runs 500 ms after the last End notification. The value goes back to Minimum and the
        /// tooltip is removed, but the bar stays visible.
        /// </summary>
        void TimerEndProgress_Tick(object sender, EventArgs e)
        {
            // The timer is disposed and the field set to null before the panel work, so the next
            // End creates a new timer.
            this.m_TimerEndProgress.Stop();
            this.m_TimerEndProgress.Enabled = false;
            this.m_TimerEndProgress.Dispose();
            this.m_TimerEndProgress = null;

            if (this.m_Progress != null)
            {
                if (this.m_ProgressBarToolTip != null)
                {
                    // RemoveAll removes the tooltip text from the progress control before the
                    // ToolTip is disposed, and the next progress text creates a new one.
                    this.m_ProgressBarToolTip.RemoveAll();
                    this.m_ProgressBarToolTip.Dispose();
                    this.m_ProgressBarToolTip = null;
                }
                // The bar value returns to Minimum, and Refresh redraws the status bar.
                this.m_Progress.ProgressBarInfo.Value = this.m_Progress.ProgressBarInfo.Minimum;
                this.m_Progress.UltraStatusBar.Refresh();
            }
        }

        /// <summary>
        /// Like StartAnimation1, except it sets the label text white and uses red start colours.
        /// Both fade towards the same grey, 204,204,204.
        /// </summary>
        private void StartAnimationException()
        {
            this.ResetAnimation();

            if (this.m_Label != null)
            {
                this.m_OriginalTextColor = this.m_Label.Appearance.ForeColor;
                this.m_Label.Appearance.ForeColor = Color.White;
            }
            // The fade always restarts from zero rather than continuing a previous one.
            this.m_Animation1Percent = 0.0f; // Percent progress
            this.m_Animation1ColorTo = Color.FromArgb(204, 204, 204);
            this.m_Animation1ColorFrom = Color.FromArgb(255, 20, 10);
            this.m_Animation1ColorFrom2 = Color.FromArgb(254, 15, 5);
            this.m_TimerAnimation1 = new Timer();
            this.m_TimerAnimation1.Interval = 30;
            // The timer stays disabled until the Tick handler and the in-progress flag are set, so
            // the first tick sees a complete state.
            this.m_TimerAnimation1.Enabled = false;
            this.m_TimerAnimation1.Tick += new EventHandler(this.TimerAnimation1_Tick);
            this.m_TimerAnimation1InProgress = true;
            this.m_TimerAnimation1.Enabled = true;
        }

        /// <summary>
        /// Orange start colours with the same grey target and 30 ms step. The label's text colour
        /// is left unchanged.
        /// </summary>
        private void StartAnimation1()
        {
            this.ResetAnimation();

            if (this.m_Label != null)
            {
                this.m_OriginalTextColor = this.m_Label.Appearance.ForeColor;
            }
            this.m_Animation1Percent = 0.0f; // Percent progress
            this.m_Animation1ColorTo = Color.FromArgb(204, 204, 204);
            this.m_Animation1ColorFrom = Color.FromArgb(255, 202, 140);
            this.m_Animation1ColorFrom2 = Color.FromArgb(254, 175, 67);
            this.m_TimerAnimation1 = new Timer();
            this.m_TimerAnimation1.Interval = 30;
            this.m_TimerAnimation1.Enabled = false;
            this.m_TimerAnimation1.Tick += new EventHandler(this.TimerAnimation1_Tick);
            this.m_TimerAnimation1InProgress = true;
            this.m_TimerAnimation1.Enabled = true;
        }

        /// <summary>
        /// Each tick moves both gradient stops one step further from their start colour towards
        /// m_Animation1ColorTo and redraws the bar. Any error is ignored.
        /// </summary>
        void TimerAnimation1_Tick(object sender, EventArgs e)
        {
            if (this.m_Label != null)
            {
                try
                {
                    // The step is 0.02 until the position passes 0.4 and 0.05 after that, so the
                    // fade starts slowly and ends quickly. That is about 20 small steps plus 12
                    // large ones.
                    if (this.m_Animation1Percent >= 0.4f)
                    {
                        this.m_Animation1Percent += 0.05f;
                    }
                    else
                    {
                        this.m_Animation1Percent += 0.02f;
                    }
                    // Per-channel distance from the start colour to the target. For orange red
                    // this is 255-204=51; for green it is 202-204=-2, so green rises slightly.
                    int newR = (this.m_Animation1ColorFrom.R - this.m_Animation1ColorTo.R), newG = (this.m_Animation1ColorFrom.G - this.m_Animation1ColorTo.G), newB = (this.m_Animation1ColorFrom.B - this.m_Animation1ColorTo.B);

                    // Moves a fraction of that distance from the start. At position 0.5, red is
                    // 255-(int)25.5=230; for the error fade, green is 20-(int)(-92)=112.
                    newR = (this.m_Animation1ColorFrom.R - (int)(newR * this.m_Animation1Percent));
                    newG = (this.m_Animation1ColorFrom.G - (int)(newG * this.m_Animation1Percent));
                    newB = (this.m_Animation1ColorFrom.B - (int)(newB * this.m_Animation1Percent));
                    // The final step can push the position past 1.0, which can move a channel
                    // slightly beyond the target. The clamps keep every channel within 0 to 255 so
                    // Color.FromArgb accepts it.
                    if (newR < 0) newR = 0;
                    if (newR > 255) newR = 255;
                    if (newG < 0) newG = 0;
                    if (newG > 255) newG = 255;
                    if (newB < 0) newB = 0;
                    if (newB > 255) newB = 255;

                    this.m_Label.Appearance.BackColor = Color.FromArgb(newR, newG, newB);

                    // The same interpolation for the second gradient stop, using its own start
                    // colour.
                    newR = (this.m_Animation1ColorFrom2.R - this.m_Animation1ColorTo.R);
                    newG = (this.m_Animation1ColorFrom2.G - this.m_Animation1ColorTo.G);
                    newB = (this.m_Animation1ColorFrom2.B - this.m_Animation1ColorTo.B);

                    newR = (this.m_Animation1ColorFrom2.R - (int)(newR * this.m_Animation1Percent));
                    newG = (this.m_Animation1ColorFrom2.G - (int)(newG * this.m_Animation1Percent));
                    newB = (this.m_Animation1ColorFrom2.B - (int)(newB * this.m_Animation1Percent));
                    if (newR < 0) newR = 0;
                    if (newR > 255) newR = 255;
                    if (newG < 0) newG = 0;
                    if (newG > 255) newG = 255;
                    if (newB < 0) newB = 0;
                    if (newB > 255) newB = 255;

                    this.m_Label.Appearance.BackColor2 = Color.FromArgb(newR, newG, newB);
                    this.m_Label.UltraStatusBar.Refresh();

                    // After the fade reaches its end, the colours are cleared instead of staying
                    // grey, and the timer is torn down.
                    if (this.m_Animation1Percent >= 1.0f)
                    {
                        this.m_Label.Appearance.BackColor = Color.Empty;
                        this.m_Label.Appearance.BackColor2 = Color.Empty;
                        this.m_Label.Appearance.ForeColor = Color.Empty;

                        // If ResetAnimation has already disposed the timer and cleared the field,
                        // only the colour clearing above is needed.
                        if (this.m_TimerAnimation1 == null)
                        {
                            return;
                        }

                        this.m_Label.UltraStatusBar.Refresh();
                        this.m_TimerAnimation1.Stop();
                        this.m_TimerAnimation1.Enabled = false;
                        this.m_TimerAnimation1InProgress = false;
                        this.m_TimerAnimation1.Dispose();
                        this.m_TimerAnimation1 = null;
                    }
                }
                catch
                {
                }
            }
        }

        public Form Form
        {
            get
            {
                return this.m_Form;
            }
            set
            {
                this.m_Form = value;
            }
        }

        /// <summary>
        /// Assigning a panel here does not attach the click handler for the history list; that only
        /// happens in Initialize.
        /// </summary>
        public UltraStatusPanel LabelControl
        {
            get
            {
                return this.m_Label;
            }
            set
            {
                this.m_Label = value;
            }
        }

        /// <summary>
        /// The panel whose ProgressBarInfo the handlers drive. While it is null, all progress
        /// values are ignored.
        /// </summary>
        public UltraStatusPanel ProgressControl
        {
            get
            {
                return this.m_Progress;
            }
            set
            {
                this.m_Progress = value;
            }
        }
    }
}
