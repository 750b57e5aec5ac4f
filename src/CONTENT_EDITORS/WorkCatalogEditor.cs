using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.BusinessLogic;
using C = TORLATIX.WinCan.Config;
using System.Data.EntityClient;
using TORLATIX.WinCan;
using TORLATIX.WinCan.ERPData;
using TORLATIX.App.WinCan.VX.DataSources;
using TORLATIX.Data.Common;
using TORLATIX.WinCan.ERPDataExtension;
using System.Windows;
using Infragistics.Win.UltraWinCalcManager;
using TORLATIX.App.WinCan.VX.BUSINESS;
using TORLATIX.WinCan.Database.ERPSystem;
using TORLATIX.WinCan.Database;


namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS {
  /// <summary>
  /// This derives directly from UserControl, unlike UnknownContentEditor. It has no base menu strip
  /// or navigator to hide and does not implement IDocumentEditor.
  /// </summary>
  public class WorkCatalogEditor : System.Windows.Forms.UserControl {
    private System.ComponentModel.IContainer components = null;

    public WorkCatalogEditor() {
      InitializeComponent();
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing) {
      // components is never assigned in this class, so it stays null and this check keeps Dispose
      // from throwing.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            this.SuspendLayout();
            // 
            // WorkCatalogEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WorkCatalogEditor";
            this.Size = new System.Drawing.Size(536, 366);
            this.ResumeLayout(false);

    }
    #endregion
  }
}
