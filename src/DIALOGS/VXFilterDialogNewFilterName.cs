/*
 * Shows a modal dialog that asks for the name of a new filter application. It accepts the name
 * only if the trimmed text is not blank and no non-predefined query in VXFilter.Instance.Queries
 * matches it under EqualsCaseLess. The same check runs on every text change, showing or hiding a
 * red error label, and again on OK. Cancel closes without checking. After DialogResult.OK, callers
 * read the entered text from FilterName.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.VX;
using TORLATIX.WinCan;
using TORLATIX.Core.VX.LOGIC.VXFilter;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace TORLATIX.App.WinCan.VX.DIALOGS
{
  public class VXFilterDialogNewFilterName : DialogBase
  {
    private IContainer components = null;
    private UltraTextEditor txName;
    private UltraLabel lblName;
    private UltraLabel lblError;

    public VXFilterDialogNewFilterName()
    {
      InitializeComponent();

      this.Text = Translation.Txt("Filterauswahl übernehmen");
      lblName.Text = Translation.Txt("Bitte geben Sie einen Namen für die Filteranwendungen an:");
      lblError.Text = Translation.Txt("Dieser Name ist bereits für eine bestehende Filteranwendung vergeben");
      // Stays hidden until the first validation, so an empty dialog opens without an error.
      lblError.Visible = false;
    }

    /// <summary>
    /// Returns the raw text; only the trimmed copy is validated.
    /// </summary>
    public string FilterName { get { return txName.Text; } }

    private void cmdOk_Click(object sender, EventArgs e)
    {
      // If the check fails, the dialog stays open and the error label stays visible.
      if (FilterNameIsUnique())
      {
        DialogResult = DialogResult.OK;
        Close();
      }
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel ;
      Close();
    }

    private void txName_ValueChanged(object sender, EventArgs e)
    {
      FilterNameIsUnique();
    }

    private bool FilterNameIsUnique()
    {
      var newFilterName = txName.Text.Trim();
      // A blank or whitespace-only name is rejected before any lookup.
      if (string.IsNullOrWhiteSpace(newFilterName))
      {
        lblError.Text = Translation.Txt("Dieser Name ist bereits für eine bestehende Filteranwendung vergeben");
        lblError.Visible = true;
      }
      else if (VXFilter.Instance.Queries.Where(x => !x.Predefined && x.Name.EqualsCaseLess(newFilterName)).Count() > 0)
      {
        lblError.Text = Translation.Txt("Dieser Name ist bereits für eine bestehende Filteranwendung vergeben.");
        lblError.Visible = true;
      }
      else
      {
        lblError.Visible = false;
        return true;
      }

      return false;
    }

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
      Infragistics.Win.Appearance errorAppearance = new Infragistics.Win.Appearance();
      this.txName = new UltraTextEditor();
      this.lblName = new UltraLabel();
      this.lblError = new UltraLabel();
      this.panelBottom.SuspendLayout();
      this.panelContent.SuspendLayout();
      ((ISupportInitialize)(this.txName)).BeginInit();
      this.SuspendLayout();
      // 
      // cmdCancel
      // 
      this.cmdCancel.Location = new Point(292, 4);
      this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
      // 
      // cmdDelete
      // 
      this.cmdDelete.Location = new Point(206, 3);
      this.cmdDelete.Visible = false;
      // 
      // cmdSave
      // 
      this.cmdSave.Visible = false;
      // 
      // cmdHelp
      // 
      this.cmdHelp.Location = new Point(88, 4);
      this.cmdHelp.Visible = false;
      // 
      // cmdOk
      // 
      this.cmdOk.Location = new Point(190, 4);
      this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
      // 
      // cmdOpenFile
      // 
      this.cmdOpenFile.Location = new Point(2, 4);
      this.cmdOpenFile.Visible = false;
      // 
      // panelBottom
      // 
      this.panelBottom.Location = new Point(0, 125);
      this.panelBottom.Size = new Size(396, 50);
      // 
      // panelTop
      // 
      this.panelTop.Size = new Size(396, 36);
      // 
      // panelContent
      // 
      this.panelContent.Controls.Add(this.lblError);
      this.panelContent.Controls.Add(this.lblName);
      this.panelContent.Controls.Add(this.txName);
      this.panelContent.Size = new Size(396, 89);
      // 
      // txName
      // 
      this.txName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.txName.Location = new Point(11, 32);
      this.txName.MaxLength = 100;
      this.txName.Name = "txName";
      this.txName.Size = new Size(373, 28);
      this.txName.TabIndex = 0;
      this.txName.ValueChanged += new EventHandler(this.txName_ValueChanged);
      // 
      // lblName
      // 
      this.lblName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lblName.Location = new Point(11, 3);
      this.lblName.Name = "lblName";
      this.lblName.Size = new Size(373, 23);
      this.lblName.TabIndex = 1;
      this.lblName.Text = "Bitte geben Sie einen Namen für die Filteranwendungen an:";
      // 
      // lblError
      // 
      errorAppearance.ForeColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.lblError.Appearance = errorAppearance;
      this.lblError.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lblError.Location = new Point(13, 66);
      this.lblError.Name = "lblError";
      this.lblError.Size = new Size(371, 17);
      this.lblError.TabIndex = 2;
      this.lblError.Text = "lblError";
      // 
      // VXFilterDialogNewFilterName
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(396, 175);
      this.MaximizeBox = false;
      this.MaximumSize = new Size(402, 204);
      this.MinimumSize = new Size(402, 204);
      this.Name = "VXFilterDialogNewFilterName";
      this.Text = "VXFilterDialogNewFilterName";
      this.panelBottom.ResumeLayout(false);
      this.panelContent.ResumeLayout(false);
      this.panelContent.PerformLayout();
      ((ISupportInitialize)(this.txName)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
