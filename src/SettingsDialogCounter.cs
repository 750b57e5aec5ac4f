/*
 * A counter-settings form with three source radio buttons, a name field and start, stop and step
 * text boxes, exposed as public fields for the caller to read; OK and Cancel close it by setting
 * DialogResult.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX
{
    public class SettingsDialogCounter : Form
    {
        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private Button buttonOK;
        private Button buttonCancel;
        private Label labelStart;
        private Label labelStop;
        private Label labelStep;
        /// <summary>
        /// No radio button starts checked, and the text boxes hold raw strings; nothing here parses
        /// or checks them.
        /// </summary>
        public RadioButton radioMetaCounter;
        public RadioButton radioUserCounter;
        public RadioButton radioSystemCounter;
        public TextBox textCounterName;
        public TextBox textStart;
        public TextBox textStop;
        public TextBox textStep;

        public SettingsDialogCounter()
            => this.InitializeComponent();

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stop defaults to the int maximum, so the counter range is effectively unbounded.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsDialogCounter));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioMetaCounter = new System.Windows.Forms.RadioButton();
            this.radioUserCounter = new System.Windows.Forms.RadioButton();
            this.radioSystemCounter = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.textCounterName = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textStart = new System.Windows.Forms.TextBox();
            this.labelStart = new System.Windows.Forms.Label();
            this.textStop = new System.Windows.Forms.TextBox();
            this.labelStop = new System.Windows.Forms.Label();
            this.textStep = new System.Windows.Forms.TextBox();
            this.labelStep = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.groupBox1.Controls.Add((Control)this.radioMetaCounter);
            this.groupBox1.Controls.Add((Control)this.radioUserCounter);
            this.groupBox1.Controls.Add((Control)this.radioSystemCounter);
            this.groupBox1.Location = new Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(184, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Quelle";
            this.radioMetaCounter.AutoSize = true;
            this.radioMetaCounter.Location = new Point(24, 96);
            this.radioMetaCounter.Name = "radioMetaCounter";
            this.radioMetaCounter.Size = new Size(89, 17);
            this.radioMetaCounter.TabIndex = 2;
            this.radioMetaCounter.TabStop = true;
            this.radioMetaCounter.Text = "Meta-Counter";
            this.radioMetaCounter.UseVisualStyleBackColor = true;
            this.radioUserCounter.AutoSize = true;
            this.radioUserCounter.Location = new Point(24, 64);
            this.radioUserCounter.Name = "radioUserCounter";
            this.radioUserCounter.Size = new Size(129, 17);
            this.radioUserCounter.TabIndex = 1;
            this.radioUserCounter.TabStop = true;
            this.radioUserCounter.Text = "Benutzerdefiniert (CB)";
            this.radioUserCounter.UseVisualStyleBackColor = true;
            this.radioSystemCounter.AutoSize = true;
            this.radioSystemCounter.Location = new Point(24, 32);
            this.radioSystemCounter.Name = "radioSystemCounter";
            this.radioSystemCounter.Size = new Size(99, 17);
            this.radioSystemCounter.TabIndex = 0;
            this.radioSystemCounter.TabStop = true;
            this.radioSystemCounter.Text = "Systemspeziefisch";
            this.radioSystemCounter.UseVisualStyleBackColor = true;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 160);
            this.label1.Name = "label1";
            this.label1.Size = new Size(76, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Name";
            this.textCounterName.Location = new Point(24, 184);
            this.textCounterName.Name = "textCounterName";
            this.textCounterName.Size = new Size(408, 20);
            this.textCounterName.TabIndex = 2;
            this.textCounterName.Text = "Computer";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(256, 16);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(168, 48);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(256, 72);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(168, 48);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "&Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.textStart.Location = new Point(24, 240);
            this.textStart.Name = "textStart";
            this.textStart.Size = new Size(120, 20);
            this.textStart.TabIndex = 4;
            this.textStart.Text = "0";
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new Point(24, 216);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new Size(32, 13);
            this.labelStart.TabIndex = 3;
            this.labelStart.Text = "Start";
            this.textStop.Location = new Point(168, 240);
            this.textStop.Name = "textStop";
            this.textStop.Size = new Size(120, 20);
            this.textStop.TabIndex = 6;
            this.textStop.Text = "2147483647";
            this.labelStop.AutoSize = true;
            this.labelStop.Location = new Point(168, 216);
            this.labelStop.Name = "labelStop";
            this.labelStop.Size = new Size(32, 13);
            this.labelStop.TabIndex = 5;
            this.labelStop.Text = "Stop";
            this.textStep.Location = new Point(312, 240);
            this.textStep.Name = "textStep";
            this.textStep.Size = new Size(120, 20);
            this.textStep.TabIndex = 8;
            this.textStep.Text = "0";
            this.labelStep.AutoSize = true;
            this.labelStep.Location = new Point(312, 216);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new Size(32, 13);
            this.labelStep.TabIndex = 7;
            this.labelStep.Text = "Step";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(454, 284);
            this.Controls.Add((Control)this.textStep);
            this.Controls.Add((Control)this.labelStep);
            this.Controls.Add((Control)this.textStop);
            this.Controls.Add((Control)this.labelStop);
            this.Controls.Add((Control)this.textStart);
            this.Controls.Add((Control)this.labelStart);
            this.Controls.Add((Control)this.buttonCancel);
            this.Controls.Add((Control)this.buttonOK);
            this.Controls.Add((Control)this.textCounterName);
            this.Controls.Add((Control)this.label1);
            this.Controls.Add((Control)this.groupBox1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "SettingsDialogCounter";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Counter";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
