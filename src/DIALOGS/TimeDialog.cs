/*
 * Shows a modal time-of-day picker with a masked HH:mm:ss editor and returns the choice to the
 * caller. GetTime seeds the dialog with a time, shows it over the main form and maps the button
 * used to a result. OK gives the picked time as "HH:mm:ss" text, Clear gives an empty string, and
 * Cancel gives null. The chosen time is kept in m_time: the constructor seeds it, the OK and Clear
 * click handlers overwrite it, and Time reads it.
 */
namespace TORLATIX.App.WinCan.VX.DIALOGS
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TORLATIX.Core;
    using TORLATIX.Core.UI;

    using Infragistics.Win.UltraWinEditors;



    public class TimeDialog : Form
    {
        /// <summary>
        /// Null means no time is set. The constructor seeds it, and the OK and Clear handlers
        /// overwrite it.
        /// </summary>
        private DateTime? m_time;

        private IContainer components;

        private ButtonCancel buttonCancel;

        private ButtonOK buttonOK;

        private UltraDateTimeEditor udteTime;

        private ButtonCancel buttonClear;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeDialog"/> class.
        /// </summary>
        /// <param name="def">The def.</param>
        public TimeDialog(DateTime? def)
        {
            this.components = null;
            // Must run before the seeding below, because Initialize creates udteTime. Setting its
            // DateTime first would hit a null field.
            this.Initialize();

            if (def.HasValue)
            {
                this.udteTime.DateTime = def.Value;
                this.m_time = def.Value;
            }
        }

        /// <summary>
        /// Gets Time
        /// </summary>
        public DateTime? Time
        {
            get
            {
                return this.m_time;
            }
        }

        /// <summary>
        /// Gets TimeOfDay.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>TimeOfDay.</returns>
        public static string GetTime(DateTime time)
        {
            // Stays null when the dialog is cancelled, so callers can tell cancel (null) from
            // Clear (empty) and OK (for example "14:05:09").
            string time1 = null;
            using (TimeDialog dialog = new TimeDialog(time))
            {
                DialogResult result = dialog.ShowDialog(Super.TheMainForm);
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    if (dialog.Time.HasValue)
                        time1 = ((DateTime)dialog.Time).ToString("HH:mm:ss");
                }
                // buttonClear closes the form with Abort, so this branch separates clearing from
                // cancelling.
                if (result == System.Windows.Forms.DialogResult.Abort)
                {
                    return string.Empty;
                }
            }

            return time1;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            this.InitializeComponent();

            // Replaces the designer captions with translated text. buttonClear keeps its literal
            // "Clear".
            this.Text = Translation.Txt("Shared", "DDLHourOfDay", "");
            this.buttonOK.Text = Translation.Txt("Shared", "OK", "OK");
            this.buttonCancel.Text = Translation.Txt("Shared", "Cancel", "Cancel");
            // Each time the editor gets focus, the caret moves to its start, so typing begins at
            // the hours part of the mask.
            this.udteTime.GotFocus += udteTimeOn_GotFocus;
            this.udteTime.Focus();
        }

        void udteTimeOn_GotFocus(object sender, EventArgs eventArgs)
        {
            this.udteTime.SelectionStart = 0;
        }

        /// <summary>
        /// Handles the Click event of the buttonOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The click handler runs before the form closes with OK, so Time already holds the
            // edited value when GetTime reads it.
            this.m_time = System.Convert.ToDateTime(this.udteTime.DateTime);
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Clears the stored time so Time reports no value. GetTime returns an empty string on
            // Abort either way.
            this.m_time = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><see langword="true"/> if managed resources should be disposed; otherwise, <see langword="false"/>.</param>
        protected override void Dispose(bool disposing)
        {
            // components is set to null in the constructor and InitializeComponent never assigns
            // it, so this check keeps Dispose from calling into null.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TimeDialog));
            this.buttonCancel = new TORLATIX.Core.UI.ButtonCancel();
            this.buttonOK = new TORLATIX.Core.UI.ButtonOK();
            this.udteTime = new UltraDateTimeEditor();
            this.buttonClear = new TORLATIX.Core.UI.ButtonCancel();
            ((ISupportInitialize)(this.udteTime)).BeginInit();
            this.SuspendLayout();

            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Image = ((Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.Location = new Point(128, 69);
            this.buttonCancel.Margin = new Padding(2, 2, 2, 2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(84, 39);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonCancel.UseVisualStyleBackColor = true;

            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Image = ((Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.Location = new Point(40, 69);
            this.buttonOK.Margin = new Padding(2, 2, 2, 2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(84, 39);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

            // 
            // udteTime
            // 
            this.udteTime.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.udteTime.Location = new Point(40, 43);
            this.udteTime.MaskInput = "HH:mm:ss";
            this.udteTime.Name = "udteTime";
            this.udteTime.Size = new Size(260, 21);
            this.udteTime.TabIndex = 0;

            // 
            // buttonClear
            // 
            this.buttonClear.DialogResult = DialogResult.Abort;
            this.buttonClear.Image = ((Image)(TORLATIX.App.WinCan.VX.Properties.Resources.Delete_32x32));
            this.buttonClear.Location = new Point(216, 69);
            this.buttonClear.Margin = new Padding(2, 2, 2, 2);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(84, 39);
            this.buttonClear.TabIndex = 3;
            this.buttonClear.Text = "Clear";
            this.buttonClear.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);

            // 
            // TimeDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(351, 147);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.udteTime);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimeDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "TimeDialog";
            ((ISupportInitialize)(this.udteTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
