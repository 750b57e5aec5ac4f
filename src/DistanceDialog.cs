/*
 * Asks the user for a single decimal distance in a modal dialog. GetDistance shows the dialog over
 * the main form with an optional starting value and returns the entered number, or null if the
 * dialog is cancelled. The OK click converts the text into m_Distance, and the Distance property
 * exposes that value after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core.UI;

namespace TORLATIX.App.WinCan.VX {
  public class DistanceDialog : Form {
    /// <summary>
    /// Returns null unless the user confirms with OK. The dialog is disposed before returning.
    /// </summary>
    public static Nullable<decimal> GetDistance(Nullable<decimal> def = null) {
      Nullable<decimal> res = null;
      using (var dlg = new DistanceDialog(def)) {
        if (dlg.ShowDialog(Super.TheMainForm) == DialogResult.OK) {
          res = dlg.Distance;
        }
      }
      return res;
    }

    private decimal m_Distance;

    private System.ComponentModel.IContainer components = null;
    private TORLATIX.Core.UI.ButtonCancel buttonCancel1;
    private TORLATIX.Core.UI.ButtonOK buttonOK1;
    private TORLATIX.WinCan.WinFormsControls.TextBoxValidateNumeric txtDistance;

    public DistanceDialog() {
      m_Distance = 0;
      Initialize();

      txtDistance.Text = ((decimal)0).ToString("0.00");
    }

    /// <summary>
    /// Runs this() first, which writes "0.00", and then overrides that text when def is given. For
    /// example, def 12.5 becomes "12.50".
    /// </summary>
    public DistanceDialog(Nullable<decimal> def = null)
      : this() {
      if (def != null) {
        txtDistance.Text = ((decimal)def).ToString("0.00");
      }

    }

    private void Initialize() {
      InitializeComponent();

      Text = TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.DistanceDialog", "DistanceDialog", "Distanz");
      txtDistance.GotFocus += new EventHandler(txtDistance_GotFocus);

      buttonOK1.Text = "";
      buttonCancel1.Text = "";
      buttonOK1.Enabled = true;
      // Set here so Enter confirms the dialog and Escape cancels it.
      this.AcceptButton = buttonOK1;
      this.CancelButton = buttonCancel1;

    }

    private void txtDistance_KeyPress(object sender, KeyPressEventArgs e) {
      double num = 0;
      if(e.KeyChar == '-') {
        // Negative Zahlen sind erlaubt
      }
      else if (!Double.TryParse(txtDistance.Text + e.KeyChar, out num)) {
        e.Handled = true;
        e.KeyChar = (char)0;
      }
    }

    /// <summary>
    /// Selects the whole text on focus, so typing replaces the current value.
    /// </summary>
    private void txtDistance_GotFocus(object sender, EventArgs e) {
      txtDistance.SelectionStart = 0;
      txtDistance.SelectionLength = txtDistance.Text.Length;
    }

    private void buttonOK1_Click(object sender, EventArgs e) {
      try{
      // If the conversion throws, the exception is ignored and m_Distance keeps its previous
      // value, which is 0 for a new dialog.
      m_Distance = Convert.ToDecimal(txtDistance.Text);
      } catch (System.Exception) {
      }
    }

    public decimal Distance {
      get {
        return m_Distance;
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistanceDialog));
      this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
      this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
      this.txtDistance = new TORLATIX.WinCan.WinFormsControls.TextBoxValidateNumeric();
      this.SuspendLayout();
      // 
      // buttonCancel1
      // 
      this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
      this.buttonCancel1.Location = new System.Drawing.Point(123, 72);
      this.buttonCancel1.Margin = new System.Windows.Forms.Padding(2);
      this.buttonCancel1.Name = "buttonCancel1";
      this.buttonCancel1.Size = new System.Drawing.Size(78, 36);
      this.buttonCancel1.TabIndex = 2;
      this.buttonCancel1.Text = "Cancel";
      this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonCancel1.UseVisualStyleBackColor = true;
      // 
      // buttonOK1
      // 
      this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK1.Enabled = false;
      this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
      this.buttonOK1.Location = new System.Drawing.Point(45, 72);
      this.buttonOK1.Margin = new System.Windows.Forms.Padding(2);
      this.buttonOK1.Name = "buttonOK1";
      this.buttonOK1.Size = new System.Drawing.Size(75, 36);
      this.buttonOK1.TabIndex = 1;
      this.buttonOK1.Text = "OK";
      this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonOK1.UseVisualStyleBackColor = true;
      this.buttonOK1.Click += new System.EventHandler(this.buttonOK1_Click);
      // 
      // txtDistance
      // 
      this.txtDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtDistance.Location = new System.Drawing.Point(45, 32);
      this.txtDistance.Name = "txtDistance";
      this.txtDistance.Size = new System.Drawing.Size(132, 24);
      this.txtDistance.TabIndex = 0;
      this.txtDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // DistanceDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(243, 129);
      this.Controls.Add(this.txtDistance);
      this.Controls.Add(this.buttonCancel1);
      this.Controls.Add(this.buttonOK1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Margin = new System.Windows.Forms.Padding(2);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DistanceDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Distanz";
      this.TopMost = true;
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
