/*
 * Shows a clock dial on which the user picks one hour from 1 to 12 or, with HasMark_12_12 set, a
 * range from one hour to another, by mouse or by typed digits. Mouse and key input goes through
 * NumberClicked, which changes Clock1 and Clock2. UpdateState turns those into arc segments and
 * invalidates, and OnPaint then draws dial, arcs, axis, center mark and typed digits. Navigation
 * keys call the NextPreviousControl callback so the host can move focus, and TextChanged is raised
 * after mouse input and Return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    public class ClockRange : UserControl
    {
        /// <summary>
        /// Selected hour from 1 to 12; any value below 1 means nothing is selected.
        /// </summary>
        public int Clock1 = -1;
        public int Clock2 = -1;  // Wenn -1, dann nur Clock1

        /// <summary>
        /// Turns on range mode: a second hour can be picked, and the center mark selects the whole
        /// 12-to-12 span.
        /// </summary>
        public bool HasMark_12_12 = false;

        /// <summary>
        /// Called with Keys.Return to move on and with Keys.Back to move back; it starts as a no-op
        /// so NextControl and PreviousControl can call it without checking.
        /// </summary>
        public Action<object, KeyEventArgs> NextPreviousControl = null;

        bool m_hasFocus = false;

        Pen m_rangePen = new Pen(Color.FromArgb(255, 98, 22), 10.0f);
        /// <summary>
        /// Square centered on (82,82), since 13 + 138 / 2 = 82, which is the same point as
        /// m_center, so the arcs circle the dial center.
        /// </summary>
        Rectangle m_rangeRect = new Rectangle(13, 13, 138, 138);
        /// <summary>
        /// Degrees-to-radians factor, pi / 180.
        /// </summary>
        double m_deg2rad = 0.0174532925199433d;
        Bitmap m_clock_dial;
        Bitmap m_clock_axis;
        Bitmap m_clock_mark_12_12;
        Bitmap m_clock_mark_12_12_grey;
        Point m_topleft = new Point(0, 0);

        /// <summary>
        /// Pixel positions of the hour numbers indexed by hour; entry 0 is filler so index i holds
        /// hour i.
        /// </summary>
        List<Point> m_clockNum = new List<Point>();
        Point m_center;

        /// <summary>
        /// True only while nothing is selected, which picks the colored center mark over the grey
        /// one; updated only in range mode.
        /// </summary>
        bool m_draw_mark_12_12 = true;
        /// <summary>
        /// Arc segments as (start, end) in hour units, built by UpdateState and drawn by
        /// DrawRangeMarks.
        /// </summary>
        List<Tuple<double, double>> m_range_marks = new List<Tuple<double, double>>();

        /// <summary>
        /// Holds at most two digits typed since the last Return, R, Back or focus change.
        /// </summary>
        string m_keyboardNumber = "";
        Font m_keyNumberFont = new Font(FontFamily.GenericSansSerif, 12.0f);

        public ClockRange()
        {
            InitializeComponent();
            this.NextPreviousControl = new Action<object, KeyEventArgs>(DummyNextPreviousControl);
            this.DoubleBuffered = true;
            
            // Each bitmap is cast with as, so a missing or non-bitmap resource leaves its field
            // null.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager("TORLATIX.App.WinCan.VX.OBS_CONTROLS.ClockRange", this.GetType().Assembly);
            object resobj;
            resobj = resources.GetObject("clock_dial"); m_clock_dial = resobj as Bitmap;
            resobj = resources.GetObject("clock_axis"); m_clock_axis = resobj as Bitmap;
            resobj = resources.GetObject("clock_mark_12_12"); m_clock_mark_12_12 = resobj as Bitmap;
            resobj = resources.GetObject("clock_mark_12_12_grey"); m_clock_mark_12_12_grey = resobj as Bitmap;

            m_clockNum.Add(new Point(0, 0)); // dummy point
            m_center = new Point(82, 82);

            double radius = 57.5;
            // One point per 30 degrees clockwise from 12 o'clock; y is reduced by the cosine
            // because screen y grows downward. Hour 3 (90 degrees) gives (82 + 57, 82) = (139,
            // 82), and hour 12 (360 degrees) gives (82, 25).
            for(int deg = 30; deg <= 360; deg+=30)
            {
                m_clockNum.Add(new Point(m_center.X + (int)(radius * Math.Sin(deg * m_deg2rad)),
                                          m_center.Y - (int)(radius * Math.Cos(deg * m_deg2rad))));
            }
        }

        private void DummyNextPreviousControl(object o, KeyEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            if(m_hasFocus)
            {
                g.DrawRectangle(Pens.Violet, 0, 0, this.Width - 1, this.Height - 1);
            }

            // The arcs lie on the dial but under the axis bitmap; the center mark and typed digits
            // are drawn over both.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.DrawImage(m_clock_dial, m_topleft);
            DrawRangeMarks(g);
            g.DrawImage(m_clock_axis, m_topleft);

            if(HasMark_12_12)
            {
                g.DrawImage(m_draw_mark_12_12  ? m_clock_mark_12_12 : m_clock_mark_12_12_grey, m_topleft);
            }

            if(m_keyboardNumber != "")
                g.DrawString(m_keyboardNumber, m_keyNumberFont, Brushes.Black, new PointF(3,3));
        }

        protected override void OnLostFocus(EventArgs e)
        {
            FocusChange(false);
            base.OnLostFocus(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            FocusChange(true);
            base.OnGotFocus(e);
        }

        private void FocusChange(bool hasFocus)
        {
            this.m_hasFocus = hasFocus;
            // Any half-typed number is dropped when focus enters or leaves.
            this.m_keyboardNumber = "";
            UpdateState();
        }

        /// <summary>
        /// Digits only fill m_keyboardNumber; Return commits it. UpdateState runs for every key, so
        /// the display is refreshed even for keys not handled here.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            string key = "";

            switch(e.KeyCode)
            {
                case Keys.D0: key = "0"; break;
                case Keys.D1: key = "1"; break;
                case Keys.D2: key = "2"; break;
                case Keys.D3: key = "3"; break;
                case Keys.D4: key = "4"; break;
                case Keys.D5: key = "5"; break;
                case Keys.D6: key = "6"; break;
                case Keys.D7: key = "7"; break;
                case Keys.D8: key = "8"; break;
                case Keys.D9: key = "9"; break;

                // The buffer is cleared and TextChanged raised whether or not NumberKeyboard
                // accepted the number.
                case Keys.Return: e.Handled = true; NumberKeyboard(); m_keyboardNumber = ""; this.OnTextChanged(new EventArgs()); break;
                // R discards the typed digits without touching the selection.
                case Keys.R: e.Handled = true; m_keyboardNumber = ""; break;
                case Keys.Back:
                    e.Handled = true;
                    // With nothing typed, Back undoes the selection step by step: Clock2 first,
                    // then Clock1, and only when both are empty does focus move back.
                    if(m_keyboardNumber == "")
                    {
                        if(this.Clock2 > 0)
                        {
                            Clock2 = -1;
                        }
                        else if(this.Clock1 > 0)
                        {
                            Clock1 = -1;
                        }
                        else
                        {
                            PreviousControl();
                        }
                        this.OnTextChanged(new EventArgs());
                    }
                    else
                    {
                        // With digits typed, Back removes the last one.
                        if(m_keyboardNumber.Length == 2)
                        {
                            m_keyboardNumber = m_keyboardNumber.Substring(0, 1);
                        }
                        else
                        {
                            m_keyboardNumber = "";
                        }
                    }
                    break;

                case Keys.Up: e.Handled = true; PreviousControl(); break;
                case Keys.Down: e.Handled = true; NextControl(); break;
            }

            if (key != "")
            {
                // A third digit is ignored, though the key still counts as handled.
                if (m_keyboardNumber.Length < 2) m_keyboardNumber += key;
                e.Handled = true;
            }

            UpdateState();

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Only 1 to 12 is accepted; typing 1, 5, Return parses 15, which is ignored, leaving the
        /// selection and the focus unchanged.
        /// </summary>
        private void NumberKeyboard()
        {
            if(m_keyboardNumber.Length ==0)
            {
                // RETURN ohne Eingabe --> weiter
                NextControl();
                return;
            }

            int num;
            if(!int.TryParse(m_keyboardNumber, out num))
                return;
            if (num < 1 || num > 12)
                return;
            bool keyboard = true;

            NumberClicked(num, keyboard);

            // In single-hour mode one accepted number finishes input; in range mode focus moves on
            // only once Clock2 is set, so the first number of a range keeps focus for the second.
            if(!this.HasMark_12_12)
            {
                NextControl();
            }
            else
                if(Clock2 > 0)
                {
                    NextControl();
                }
        }

        private void NextControl()
        {
            KeyEventArgs arg = new KeyEventArgs(Keys.Return);
            this.NextPreviousControl(this, arg);
        }

        private void PreviousControl()
        {
            KeyEventArgs arg = new KeyEventArgs(Keys.Back);
            this.NextPreviousControl(this, arg);
        }

        protected void OnMouseDown_Action(MouseEventArgs e)
        {
            // The right button clears the whole selection.
            if(e.Button == MouseButtons.Right)
            {
                Clock1 = -1; Clock2 = -1;
                UpdateState();
                return;
            }

            Point p = new Point(e.X, e.Y);

            // Squared distances avoid a square root; 144 is 12 squared, so a press within 12
            // pixels of the center hits the center mark.
            int centerDist = SquareDist(ref m_center, ref p);

            if(HasMark_12_12 && centerDist < 144)
            {
                // The center works as a toggle: with nothing selected it picks 12 to 12, otherwise
                // it clears the selection.
                if(m_draw_mark_12_12)
                    Clock1 = Clock2 = 12;
                else
                    Clock1 = Clock2 = -1;
                UpdateState();
                return;
            }

            // Presses off the ring of hour numbers leave the selection as it is.
            if(centerDist > 73*73 ||                                              // radius ~ 73
                centerDist < 42*42)                                               // radius ~ 42
            {
                UpdateState();
                return;
            }

            int num = 0;
            int minDist = int.MaxValue;
            // The nearest hour wins, and a tie keeps the lower hour because the comparison is
            // strict; num always ends between 1 and 12 since the first distance is below
            // int.MaxValue.
            for(int i=1; i <= 12; ++i)
            {
                Point p2 = m_clockNum[i];
                int dist = SquareDist(ref p, ref p2);

                if(dist < minDist)
                {
                    minDist = dist;
                    num = i;
                }
            }

            NumberClicked(num);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            OnMouseDown_Action(e);

            // TextChanged is raised after every press, even one that changed nothing.
            this.OnTextChanged(new EventArgs());
            
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Moves the selection one step with a picked hour; keyboard is true only for typed input.
        /// </summary>
        private void NumberClicked(int number, bool keyboard = false)
        {
            // With nothing selected, any pick starts a single-hour selection.
            if(Clock1 < 1 && Clock2 < 1)
            {
                Clock1 = number;
                Clock2 = -1;
            }
            else
            {
                if (this.HasMark_12_12)
                {
                    if (Clock2 < 1)
                    {
                        // A different hour completes the range, so 10 then 2 gives Clock1 10 and
                        // Clock2 2. The same hour again clears, except that typing 12 twice gives
                        // 12 to 12, as the center mark does.
                        if (number != Clock1 || (keyboard && Clock1 == 12))
                        {
                            Clock2 = number;
                        }
                        else
                        {
                            Clock1 = Clock2 = -1;
                        }
                    }
                    else
                    {
                        // Once a range is complete, a new pick starts again from this hour.
                        Clock1 = number;
                        Clock2 = -1;
                    }
                }
                else
                {
                    // In single-hour mode another hour replaces the current one, and the same hour
                    // clears it.
                    if(number != Clock1)
                    {
                        Clock1 = number;
                    }
                    else
                    {
                        Clock1 = Clock2 = -1;
                    }
                }
            }

            UpdateState();
        }

        /// <summary>
        /// Squared Euclidean distance; neither point is modified.
        /// </summary>
        protected int SquareDist(ref Point p1, ref Point p2)
        {
            int dx = p1.X - p2.X;
            int dy = p1.Y - p2.Y;
            return dx * dx + dy * dy;
        }

        /// <summary>
        /// Rebuilds m_range_marks from Clock1 and Clock2 and repaints; every input path ends here,
        /// and callers that set the public fields directly can call it too.
        /// </summary>
        public void UpdateState()
        {
            if(HasMark_12_12)
            {
                if(Clock1 < 1 && Clock2 < 1)
                    this.m_draw_mark_12_12 = true;
                else
                    this.m_draw_mark_12_12 = false;

            }

            m_range_marks.Clear();
            if(Clock1 < 1 && Clock2 < 1)
            {
                // keine Uhrzeit
            }
            else
            {
                double startValue = Clock1;
                double endValue = Clock2;

                // 12 to 12 means the whole dial: start 0 and end 12 give one full circle.
                if(Clock1 == 12 && Clock2 == 12)
                {
                    startValue = 0;
                }

                // A single hour gets a one-hour arc around it, so 3 gives 2.5 to 3.5; for 12 the
                // end wraps to 0.5, giving 11.5 to 0.5.
                if(Clock2 < 1)
                {
                    startValue = Clock1 - .5;
                    endValue = Clock1 + .5;

                    if(Clock1 == 12)
                    {
                        endValue = .5;

                    }
                }

                // A range passing 12 has its end below its start and is split there: 10 to 2
                // becomes 10 to 12.01 and -0.01 to 2, so the two arcs overlap slightly at the top.
                if(endValue < startValue)
                {
                    AddRangeMark(startValue, 12.01);
                    AddRangeMark(-0.01, endValue);
                }
                else
                    AddRangeMark(startValue, endValue);
            }

            this.Invalidate();
        }

        private void AddRangeMark(double startValue, double endValue)
        {
            m_range_marks.Add(new Tuple<double, double>(startValue, endValue));
        }

        private void DrawRangeMarks(Graphics g)
        {
            foreach(var t in m_range_marks)
            {
                double startValue = t.Item1;
                double endValue = t.Item2;

                // 30 degrees per hour, and GDI+ measures angles clockwise from 3 o'clock, so
                // subtracting 90 puts hour 0 at the top; 2.5 to 3.5 gives -15 to 15, a 30-degree
                // sweep.
                float startAngle = (float)(startValue * 30 - 90);
                float endAngle = (float)(endValue * 30 - 90);
                float sweepAngle = endAngle - startAngle;

                g.DrawArc(m_rangePen, m_rangeRect, startAngle, sweepAngle);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls into no-ops, so pen, font and bitmaps are
            // released only once.
            if (IsDisposed_ClockRange) return;
            IsDisposed_ClockRange = true;

            if (disposing)
            {
                NextPreviousControl = null;
                if (m_rangePen != null) { m_rangePen.Dispose(); m_rangePen = null; }
                if (m_clock_dial != null) { m_clock_dial.Dispose(); m_clock_dial = null; }
                if (m_clock_axis != null) { m_clock_axis.Dispose(); m_clock_axis = null; }
                if (m_clock_mark_12_12 != null) { m_clock_mark_12_12.Dispose(); m_clock_mark_12_12 = null; }
                if (m_clock_mark_12_12_grey != null) { m_clock_mark_12_12_grey.Dispose(); m_clock_mark_12_12_grey = null; }
                if (m_keyNumberFont != null) { m_keyNumberFont.Dispose(); m_keyNumberFont = null; }
            }
            base.Dispose(disposing);
        }

        private bool IsDisposed_ClockRange = false;

        /// <summary>
        /// Fixed 165 by 165 size with auto scaling off; the hard-coded center (82,82) sits in the
        /// middle of this area.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ClockRange";
            this.Size = new System.Drawing.Size(165, 165);
            this.ResumeLayout(false);
        }
    }
}
