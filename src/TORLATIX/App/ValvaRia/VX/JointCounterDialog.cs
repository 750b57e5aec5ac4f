/*
 * Shows a joint counter such as "J5" or "J5/6" and steps it by half-joints: increment turns "J5"
 * into "J5/6" and "J5/6" into "J6", while decrement turns "J5" into "J4/5" and "J5/6" into "J5".
 * The caller sets JointCounter first. Load copies it to the label, the buttons rewrite only the
 * label, and OK copies the label back. Text matching neither pattern stays unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    public class JointCounterDialog : Form
    {
        /// <summary>
        /// Matches the whole text such as "j12" and captures the letter, so its case is kept when
        /// the counter is rebuilt.
        /// </summary>
        Regex m_rx_singlecount;
        Regex m_rx_doublecount;

        private IContainer components = null;
        private Button btnIncrement;
        private Button btnDecrement;
        private Button btnCancel;
        private Button btnOK;
        private Label lblJointCounter;

        public string JointCounter { get; set; }

        public JointCounterDialog()
        {
            m_rx_singlecount = new Regex(@"^(?<jChar>[jJ])(?<num>\d+)$");
            m_rx_doublecount = new Regex(@"^(?<jChar>[jJ])(?<num>\d+)/(?<num2>\d+)$");

            InitializeComponent();
        }

        private void JointCounterDialog_Load(object sender, EventArgs e)
        {
            lblJointCounter.Text = JointCounter;
        }

        string makeDoubleCount(string jChar, int count)
        {
            return String.Format(@"{0}{1}/{2}", jChar, count, count + 1);
        }

        string makeSingleCount(string jChar, int count)
        {
            return String.Format(@"{0}{1}", jChar, count);
        }

        /// <summary>
        /// Returns true whenever the pattern matches, even when the adjusted number is negative and
        /// the label is kept, so callers skip the second pattern; decrement on "J0" gives -1 and
        /// leaves "J0".
        /// </summary>
        bool UpdateCounter(Regex rx, string numGroup, Func<string, int, string> makeCounter, int adjustCount = 0)
        {
            var m = rx.Match(lblJointCounter.Text);
            if (m.Success)
            {
                var jChar = m.Groups["jChar"].Value;
                var n = int.Parse(m.Groups[numGroup].Value) + adjustCount;

                if (n >= 0)
                    lblJointCounter.Text = makeCounter(jChar, n);

                return true;
            }
            else
                return false;
        }

        private void btnIncrement_Click(object sender, EventArgs e)
        {
            if (UpdateCounter(m_rx_singlecount, "num", makeDoubleCount))
                return;

            UpdateCounter(m_rx_doublecount, "num2", makeSingleCount);
        }

        private void btnDecrement_Click(object sender, EventArgs e)
        {
            int num = -1;

            if (UpdateCounter(m_rx_singlecount, "num", makeDoubleCount, num))
                return;

            // Keeps the first number with no adjustment, so "J5/6" steps back to "J5".
            UpdateCounter(m_rx_doublecount, "num", makeSingleCount);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cancel never runs this, so JointCounter keeps the value the caller set.
            this.JointCounter = lblJointCounter.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(JointCounterDialog));
            this.btnIncrement = new Button();
            this.btnDecrement = new Button();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lblJointCounter = new Label();
            this.SuspendLayout();
            // 
            // btnIncrement
            // 
            this.btnIncrement.Image = (Image)resources.GetObject("btnIncrement.Image");
            this.btnIncrement.Location = new Point(154, 12);
            this.btnIncrement.Name = "btnIncrement";
            this.btnIncrement.Size = new Size(39, 39);
            this.btnIncrement.TabIndex = 1;
            this.btnIncrement.UseVisualStyleBackColor = true;
            this.btnIncrement.Click += new EventHandler(this.btnIncrement_Click);
            // 
            // btnDecrement
            // 
            this.btnDecrement.Image = (Image)resources.GetObject("btnDecrement.Image");
            this.btnDecrement.Location = new Point(154, 57);
            this.btnDecrement.Name = "btnDecrement";
            this.btnDecrement.Size = new Size(39, 39);
            this.btnDecrement.TabIndex = 2;
            this.btnDecrement.UseVisualStyleBackColor = true;
            this.btnDecrement.Click += new EventHandler(this.btnDecrement_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Image = (Image)resources.GetObject("btnCancel.Image");
            this.btnCancel.Location = new Point(215, 57);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(39, 39);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Image = (Image)resources.GetObject("btnOK.Image");
            this.btnOK.Location = new Point(215, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(39, 39);
            this.btnOK.TabIndex = 3;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lblJointCounter
            // 
            this.lblJointCounter.BorderStyle = BorderStyle.Fixed3D;
            this.lblJointCounter.Font = new Font("Microsoft Sans Serif", 14.25F);
            this.lblJointCounter.Location = new Point(12, 38);
            this.lblJointCounter.Name = "lblJointCounter";
            this.lblJointCounter.Size = new Size(118, 29);
            this.lblJointCounter.TabIndex = 5;
            // 
            // JointCounterDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(270, 108);
            this.Controls.Add(this.lblJointCounter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDecrement);
            this.Controls.Add(this.btnIncrement);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JointCounterDialog";
            this.ShowInTaskbar = false;
            this.Text = "Joint Counter";
            this.Load += new EventHandler(this.JointCounterDialog_Load);
            this.ResumeLayout(false);
        }
    }
}
