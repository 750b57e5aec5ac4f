/*
 * Provides a base dialog whose catalog panel fills the area above a docked bottom bar holding an
 * OSD text button, OK and Cancel. OK starts disabled, and Cancel is the form's cancel button,
 * which Escape triggers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// ObsBaseForm: Verwaltete Dlg.-base dlg für Zeichencodes von der Seite DIN EN 13508
    /// </summary>
    public class ObsBaseForm : Form
    {
        private IContainer components;
        private Panel panelBottom;
        private Panel panelCatalog;
        private TORLATIX.Core.UI.ButtonCancel buttonCancel1;
        private TORLATIX.Core.UI.ButtonOK buttonOK1;
        private TORLATIX.Core.UI.ButtonTextToOSD cmdDisplayObsTextOnOSD;
#pragma warning disable 1591

        private void cmdDisplayObsTextOnOSD_Click(object sender, EventArgs e)
        {
            
        }
#pragma warning restore 1591
        /// <summary>
        /// Designer components are released only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ObsBaseForm));
            this.panelBottom = new Panel();
            this.cmdDisplayObsTextOnOSD = new TORLATIX.Core.UI.ButtonTextToOSD();
            this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
            this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            this.panelCatalog = new Panel();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            this.panelBottom.BackColor = SystemColors.Control;
            this.panelBottom.Controls.Add(this.cmdDisplayObsTextOnOSD);
            this.panelBottom.Controls.Add(this.buttonCancel1);
            this.panelBottom.Controls.Add(this.buttonOK1);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 428);
            this.panelBottom.Margin = new Padding(3, 2, 3, 2);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(1296, 54);
            this.panelBottom.TabIndex = 1;
            this.cmdDisplayObsTextOnOSD.Image = (Image)resources.GetObject("cmdDisplayObsTextOnOSD.Image");
            this.cmdDisplayObsTextOnOSD.Location = new Point(1012, 4);
            this.cmdDisplayObsTextOnOSD.Name = "cmdDisplayObsTextOnOSD";
            this.cmdDisplayObsTextOnOSD.Size = new Size(88, 44);
            this.cmdDisplayObsTextOnOSD.TabIndex = 2;
            this.cmdDisplayObsTextOnOSD.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdDisplayObsTextOnOSD.UseVisualStyleBackColor = true;
            this.cmdDisplayObsTextOnOSD.Click += new EventHandler(this.cmdDisplayObsTextOnOSD_Click);
            this.buttonCancel1.DialogResult = DialogResult.Cancel;
            this.buttonCancel1.Image = (Image)resources.GetObject("buttonCancel1.Image");
            this.buttonCancel1.Location = new Point(1200, 4);
            this.buttonCancel1.Margin = new Padding(3, 2, 3, 2);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new Size(88, 44);
            this.buttonCancel1.TabIndex = 1;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            this.buttonOK1.DialogResult = DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = (Image)resources.GetObject("buttonOK1.Image");
            this.buttonOK1.Location = new Point(1108, 4);
            this.buttonOK1.Margin = new Padding(3, 2, 3, 2);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new Size(88, 44);
            this.buttonOK1.TabIndex = 0;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            this.panelCatalog.Dock = DockStyle.Fill;
            this.panelCatalog.Location = new Point(0, 0);
            this.panelCatalog.Margin = new Padding(3, 2, 3, 2);
            this.panelCatalog.Name = "panelCatalog";
            this.panelCatalog.Size = new Size(1296, 428);
            this.panelCatalog.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel1;
            this.ClientSize = new Size(1296, 482);
            this.Controls.Add(this.panelCatalog);
            this.Controls.Add(this.panelBottom);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Margin = new Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObsBaseForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ObsBaseForm";
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Standardconstructor
        /// </summary>
        public ObsBaseForm()
        {
            // Cleared before InitializeComponent, which builds every child control and the layout.
            this.components = null;
            this.InitializeComponent();
        }
    }
}
