namespace TORLATIX.App.WinCan.VX
{
    partial class ObsStyle1
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTree.Override ultraOverride1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelMainButtons = new System.Windows.Forms.Panel();
            this.panelCodeEntry = new System.Windows.Forms.Panel();
            this.treOpCodes = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtOpCode = new System.Windows.Forms.TextBox();
            this.panelSubButtons = new System.Windows.Forms.Panel();
            this.tabCodeClassButtons = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panelParameters = new System.Windows.Forms.Panel();
            this.panelOpText = new System.Windows.Forms.Panel();
            this.lblOpText = new System.Windows.Forms.Label();
            this.panelParameter = new System.Windows.Forms.Panel();
            this.lstChar1 = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lstChar2 = new System.Windows.Forms.ListBox();
            this.panelCodeEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treOpCodes)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelSubButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCodeClassButtons)).BeginInit();
            this.tabCodeClassButtons.SuspendLayout();
            this.panelParameters.SuspendLayout();
            this.panelOpText.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 24);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(320, 378);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(320, 378);
            // 
            // panelMainButtons
            // 
            this.panelMainButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMainButtons.Location = new System.Drawing.Point(284, 0);
            this.panelMainButtons.Name = "panelMainButtons";
            this.panelMainButtons.Size = new System.Drawing.Size(983, 60);
            this.panelMainButtons.TabIndex = 0;
            // 
            // panelCodeEntry
            // 
            this.panelCodeEntry.Controls.Add(this.treOpCodes);
            this.panelCodeEntry.Controls.Add(this.panel1);
            this.panelCodeEntry.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCodeEntry.Location = new System.Drawing.Point(0, 0);
            this.panelCodeEntry.Name = "panelCodeEntry";
            this.panelCodeEntry.Size = new System.Drawing.Size(284, 465);
            this.panelCodeEntry.TabIndex = 1;
            // 
            // treOpCodes
            // 
            this.treOpCodes.ColumnSettings.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            this.treOpCodes.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            this.treOpCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treOpCodes.FullRowSelect = true;
            this.treOpCodes.Location = new System.Drawing.Point(0, 44);
            this.treOpCodes.Name = "treOpCodes";
            appearance7.FontData.BoldAsString = "True";
            ultraOverride1.ActiveNodeAppearance = appearance7;
            this.treOpCodes.Override = ultraOverride1;
            this.treOpCodes.Size = new System.Drawing.Size(284, 421);
            this.treOpCodes.TabIndex = 1;
            this.treOpCodes.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.OutlookExpress;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtOpCode);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(284, 44);
            this.panel1.TabIndex = 0;
            // 
            // txtOpCode
            // 
            this.txtOpCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOpCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOpCode.Location = new System.Drawing.Point(8, 8);
            this.txtOpCode.Name = "txtOpCode";
            this.txtOpCode.Size = new System.Drawing.Size(268, 28);
            this.txtOpCode.TabIndex = 0;
            // 
            // panelSubButtons
            // 
            this.panelSubButtons.Controls.Add(this.tabCodeClassButtons);
            this.panelSubButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSubButtons.Location = new System.Drawing.Point(284, 60);
            this.panelSubButtons.Name = "panelSubButtons";
            this.panelSubButtons.Size = new System.Drawing.Size(324, 405);
            this.panelSubButtons.TabIndex = 2;
            // 
            // tabCodeClassButtons
            // 
            this.tabCodeClassButtons.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabCodeClassButtons.Controls.Add(this.ultraTabPageControl1);
            this.tabCodeClassButtons.Controls.Add(this.ultraTabPageControl2);
            this.tabCodeClassButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCodeClassButtons.Location = new System.Drawing.Point(0, 0);
            this.tabCodeClassButtons.Name = "tabCodeClassButtons";
            this.tabCodeClassButtons.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabCodeClassButtons.Size = new System.Drawing.Size(324, 405);
            this.tabCodeClassButtons.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.tabCodeClassButtons.TabIndex = 0;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "N";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "P";
            this.tabCodeClassButtons.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(320, 378);
            // 
            // panelParameters
            // 
            this.panelParameters.Controls.Add(this.panelParameter);
            this.panelParameters.Controls.Add(this.panelOpText);
            this.panelParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelParameters.Location = new System.Drawing.Point(608, 60);
            this.panelParameters.Name = "panelParameters";
            this.panelParameters.Size = new System.Drawing.Size(659, 405);
            this.panelParameters.TabIndex = 3;
            // 
            // panelOpText
            // 
            this.panelOpText.Controls.Add(this.label2);
            this.panelOpText.Controls.Add(this.lstChar2);
            this.panelOpText.Controls.Add(this.label1);
            this.panelOpText.Controls.Add(this.lstChar1);
            this.panelOpText.Controls.Add(this.lblOpText);
            this.panelOpText.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOpText.Location = new System.Drawing.Point(0, 0);
            this.panelOpText.Name = "panelOpText";
            this.panelOpText.Size = new System.Drawing.Size(659, 156);
            this.panelOpText.TabIndex = 0;
            // 
            // lblOpText
            // 
            this.lblOpText.AutoSize = true;
            this.lblOpText.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblOpText.Location = new System.Drawing.Point(8, 4);
            this.lblOpText.Name = "lblOpText";
            this.lblOpText.Size = new System.Drawing.Size(0, 17);
            this.lblOpText.TabIndex = 0;
            // 
            // panelParameter
            // 
            this.panelParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelParameter.Location = new System.Drawing.Point(0, 156);
            this.panelParameter.Name = "panelParameter";
            this.panelParameter.Size = new System.Drawing.Size(659, 249);
            this.panelParameter.TabIndex = 1;
            // 
            // lstChar1
            // 
            this.lstChar1.FormattingEnabled = true;
            this.lstChar1.ItemHeight = 16;
            this.lstChar1.Location = new System.Drawing.Point(4, 52);
            this.lstChar1.Name = "lstChar1";
            this.lstChar1.Size = new System.Drawing.Size(320, 100);
            this.lstChar1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Character-/Length1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(332, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "Character-/Length2";
            // 
            // lstChar2
            // 
            this.lstChar2.FormattingEnabled = true;
            this.lstChar2.ItemHeight = 16;
            this.lstChar2.Location = new System.Drawing.Point(332, 52);
            this.lstChar2.Name = "lstChar2";
            this.lstChar2.Size = new System.Drawing.Size(320, 100);
            this.lstChar2.TabIndex = 3;
            // 
            // ObsStyle1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelParameters);
            this.Controls.Add(this.panelSubButtons);
            this.Controls.Add(this.panelMainButtons);
            this.Controls.Add(this.panelCodeEntry);
            this.Name = "ObsStyle1";
            this.Size = new System.Drawing.Size(1267, 465);
            this.panelCodeEntry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treOpCodes)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelSubButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCodeClassButtons)).EndInit();
            this.tabCodeClassButtons.ResumeLayout(false);
            this.panelParameters.ResumeLayout(false);
            this.panelOpText.ResumeLayout(false);
            this.panelOpText.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMainButtons;
        private System.Windows.Forms.Panel panelCodeEntry;
        private System.Windows.Forms.TextBox txtOpCode;
        private System.Windows.Forms.Panel panelSubButtons;
        private System.Windows.Forms.Panel panelParameters;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabCodeClassButtons;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinTree.UltraTree treOpCodes;
        private System.Windows.Forms.Panel panelOpText;
        private System.Windows.Forms.Label lblOpText;
        private System.Windows.Forms.Panel panelParameter;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstChar2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstChar1;
    }
}
