namespace TORLATIX.App.ValvaRia.VX
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinDock;


    /// <summary>
    /// The Show Hidden Windows dialog
    /// </summary>
    public class ShowHiddenWindowsDialog : Form
    {
        private Dictionary<string, DockableControlPane> m_SelectItems;

        private IContainer components;

        private TORLATIX.Core.UI.ButtonCancel buttonCancel1;

        private TORLATIX.Core.UI.ButtonOK buttonOK1;

        /// <summary>
        ///    the list box 
        /// </summary>
        private CheckedListBox lstWindows;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowHiddenWindowsDialog" /> class
        /// </summary>
        public ShowHiddenWindowsDialog()
        {
            // Must exist before AddSelectItem is called, and holds every key shown in lstWindows.
            this.m_SelectItems = new Dictionary<string, DockableControlPane>();

            this.components = null;

            // Initialize Component
            this.InitializeComponent();
            
            // activate OK button after list of window items has been initialized
            this.buttonOK1.Enabled = true; 
            
            // assign OK and Cancel buttons to allow ESC and Enter functionality
            this.AcceptButton = this.buttonOK1;
            this.CancelButton = this.buttonCancel1;

            // Overrides the "OK" and "Cancel" captions set in InitializeComponent.
            this.buttonOK1.Text = string.Empty;
            this.buttonCancel1.Text = string.Empty;
        }

        /// <summary>
        /// Adds the select item.
        /// </summary>
        /// <param name="pane">The pane.</param>
        public void AddSelectItem(DockableControlPane pane)
        {
            // The list text doubles as the lookup key. For example, a pane titled "Log" whose
            // control is named "logView" becomes "Log >> [logView]". Both pane and pane.Control
            // must be non-null. Dictionary.Add throws on a duplicate key, so two panes with the
            // same title and control name cannot both be added.
            string key = string.Format("{0} >> [{1}]", pane.Text, pane.Control.Name);
            this.m_SelectItems.Add(key, pane);
            this.lstWindows.Items.Add(key);
        }

        /// <summary>
        /// Handles the Click event of the buttonOK1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void buttonOK1_Click(object sender, EventArgs e)
        {
            // Each checked entry is one of the keys added together with its pane, so the lookup
            // below finds a match. Unticked panes are left as they are.
            foreach (string checkedItem in this.lstWindows.CheckedItems)
            {
                DockableControlPane pane = this.m_SelectItems[checkedItem];

                // Show the window
                pane.Show();
            }

            // Close the dialog
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the buttonCancel1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void buttonCancel1_Click(object sender, EventArgs e)
        {
            // Close the dialog
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components, so the check is needed.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Method InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShowHiddenWindowsDialog));
            this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
            this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            this.lstWindows = new CheckedListBox();
            SuspendLayout();

            // 
            // buttonCancel1
            // 
            this.buttonCancel1.DialogResult = DialogResult.Cancel;
            this.buttonCancel1.Image = ((Image)(resources.GetObject("buttonCancel1.Image")));
            this.buttonCancel1.Location = new Point(165, 182);
            this.buttonCancel1.Margin = new Padding(2, 2, 2, 2);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new Size(78, 36);
            this.buttonCancel1.TabIndex = 8;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            this.buttonCancel1.Click += new EventHandler(this.buttonCancel1_Click);

            // 
            // buttonOK1
            // 
            this.buttonOK1.DialogResult = DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = ((Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new Point(87, 182);
            this.buttonOK1.Margin = new Padding(2, 2, 2, 2);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new Size(75, 36);
            this.buttonOK1.TabIndex = 7;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            this.buttonOK1.Click += new EventHandler(this.buttonOK1_Click);

            // 
            // lstWindows
            // 
            this.lstWindows.FormattingEnabled = true;
            this.lstWindows.Location = new Point(13, 13);
            this.lstWindows.Name = "lstWindows";
            this.lstWindows.Size = new Size(300, 154);
            this.lstWindows.TabIndex = 6;
            base.AutoScaleDimensions = new SizeF(6F, 13F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(326, 233);
            base.Controls.Add(this.buttonCancel1);
            base.Controls.Add(this.buttonOK1);
            base.Controls.Add(this.lstWindows);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Margin = new Padding(2, 2, 2, 2);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ShowHiddenWindowsDialog";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ShowHiddenWindowsDialog";
            this.ResumeLayout(false);
        }
    }
}
