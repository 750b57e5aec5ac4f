using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.ERPData;
using C = TORLATIX.WinCan.Config;
using TORLATIX.WinCan.BusinessLogic;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS {
  /// <summary>
  /// Shows only a background image and has no content of its own.
  /// </summary>
  public class UnknownContentEditor : BaseContentEditor, IDocumentEditor {
    private System.ComponentModel.IContainer components = null;

    public UnknownContentEditor() {
      InitializeComponent();
      
      // The menu strip and binding navigator from the base class have nothing to act on here, so
      // both are hidden.
      menuStrip.Visible = false;
      bindingNavigator.Visible = false;

      // InitializeComponent sets zoom layout, so the image keeps its aspect ratio at any editor
      // size.
      this.BackgroundImage = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.WinCanDesktop_1024x768();
    }

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose( bool disposing ) {
      if ( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            this.SuspendLayout();
            // 
            // UnknownContentEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Name = "UnknownContentEditor";
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);

    }
    #endregion

  }
}
