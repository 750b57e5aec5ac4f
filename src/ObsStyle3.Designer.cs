namespace TORLATIX.App.WinCan.VX
{
    partial class ObsStyle3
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
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.panelOpCodeTree = new System.Windows.Forms.Panel();
            this.panelOpCodeShortcut = new System.Windows.Forms.Panel();
            this.treeFilterOpCodes = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panelOpCodeEntry = new System.Windows.Forms.Panel();
            this.txtOpCode = new System.Windows.Forms.TextBox();
            this.panelParameter = new System.Windows.Forms.Panel();
            this.panelChar2 = new System.Windows.Forms.Panel();
            this.panelSeparatorChar2 = new System.Windows.Forms.Panel();
            this.tabChar2 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panelChar1 = new System.Windows.Forms.Panel();
            this.panelSeparatorChar1 = new System.Windows.Forms.Panel();
            this.tabChar1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panelBaseCode = new System.Windows.Forms.Panel();
            this.panelSeparatorBaseCode = new System.Windows.Forms.Panel();
            this.tabBaseCode = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panelCodeClass = new System.Windows.Forms.Panel();
            this.tabCodeClass = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage4 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panelSeparatorCC = new System.Windows.Forms.Panel();
            this.panelText = new System.Windows.Forms.Panel();
            this.lblOpCodeText = new System.Windows.Forms.Label();
            this.lblOpCode = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.panelOpCodeShortcut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFilterOpCodes)).BeginInit();
            this.panelOpCodeEntry.SuspendLayout();
            this.panelChar2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabChar2)).BeginInit();
            this.tabChar2.SuspendLayout();
            this.panelChar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabChar1)).BeginInit();
            this.tabChar1.SuspendLayout();
            this.panelBaseCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabBaseCode)).BeginInit();
            this.tabBaseCode.SuspendLayout();
            this.panelCodeClass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCodeClass)).BeginInit();
            this.tabCodeClass.SuspendLayout();
            this.ultraTabSharedControlsPage4.SuspendLayout();
            this.panelText.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(118, 647);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(118, 647);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(118, 647);
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.panelOpCodeTree);
            this.splitMain.Panel1.Controls.Add(this.panelOpCodeShortcut);
            this.splitMain.Panel1.Controls.Add(this.panelOpCodeEntry);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.panelParameter);
            this.splitMain.Panel2.Controls.Add(this.panelChar2);
            this.splitMain.Panel2.Controls.Add(this.panelChar1);
            this.splitMain.Panel2.Controls.Add(this.panelBaseCode);
            this.splitMain.Panel2.Controls.Add(this.panelCodeClass);
            this.splitMain.Panel2.Controls.Add(this.panelText);
            this.splitMain.Size = new System.Drawing.Size(1073, 699);
            this.splitMain.SplitterDistance = 436;
            this.splitMain.TabIndex = 0;
            this.splitMain.TabStop = false;
            // 
            // panelOpCodeTree
            // 
            this.panelOpCodeTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOpCodeTree.Location = new System.Drawing.Point(0, 696);
            this.panelOpCodeTree.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelOpCodeTree.Name = "panelOpCodeTree";
            this.panelOpCodeTree.Size = new System.Drawing.Size(436, 3);
            this.panelOpCodeTree.TabIndex = 2;
            this.panelOpCodeTree.Visible = false;
            // 
            // panelOpCodeShortcut
            // 
            this.panelOpCodeShortcut.Controls.Add(this.treeFilterOpCodes);
            this.panelOpCodeShortcut.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOpCodeShortcut.Location = new System.Drawing.Point(0, 52);
            this.panelOpCodeShortcut.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelOpCodeShortcut.Name = "panelOpCodeShortcut";
            this.panelOpCodeShortcut.Padding = new System.Windows.Forms.Padding(4, 0, 20, 0);
            this.panelOpCodeShortcut.Size = new System.Drawing.Size(436, 644);
            this.panelOpCodeShortcut.TabIndex = 1;
            // 
            // treeFilterOpCodes
            // 
            this.treeFilterOpCodes.ColumnSettings.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.treeFilterOpCodes.ColumnSettings.ColumnAutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.AllNodes;
            this.treeFilterOpCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeFilterOpCodes.FullRowSelect = true;
            this.treeFilterOpCodes.Location = new System.Drawing.Point(4, 0);
            this.treeFilterOpCodes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.treeFilterOpCodes.Name = "treeFilterOpCodes";
            this.treeFilterOpCodes.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            appearance1.FontData.BoldAsString = "True";
            _override1.ActiveNodeAppearance = appearance1;
            this.treeFilterOpCodes.Override = _override1;
            this.treeFilterOpCodes.ShowRootLines = false;
            this.treeFilterOpCodes.Size = new System.Drawing.Size(412, 644);
            this.treeFilterOpCodes.TabIndex = 0;
            this.treeFilterOpCodes.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.Grid;
            // 
            // panelOpCodeEntry
            // 
            this.panelOpCodeEntry.Controls.Add(this.txtOpCode);
            this.panelOpCodeEntry.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOpCodeEntry.Location = new System.Drawing.Point(0, 0);
            this.panelOpCodeEntry.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelOpCodeEntry.Name = "panelOpCodeEntry";
            this.panelOpCodeEntry.Size = new System.Drawing.Size(436, 52);
            this.panelOpCodeEntry.TabIndex = 0;
            // 
            // txtOpCode
            // 
            this.txtOpCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOpCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOpCode.Location = new System.Drawing.Point(4, 7);
            this.txtOpCode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtOpCode.Name = "txtOpCode";
            this.txtOpCode.Size = new System.Drawing.Size(292, 34);
            this.txtOpCode.TabIndex = 1;
            // 
            // panelParameter
            // 
            this.panelParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelParameter.Location = new System.Drawing.Point(508, 48);
            this.panelParameter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelParameter.Name = "panelParameter";
            this.panelParameter.Size = new System.Drawing.Size(125, 651);
            this.panelParameter.TabIndex = 4;
            // 
            // panelChar2
            // 
            this.panelChar2.Controls.Add(this.panelSeparatorChar2);
            this.panelChar2.Controls.Add(this.tabChar2);
            this.panelChar2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelChar2.Location = new System.Drawing.Point(380, 48);
            this.panelChar2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelChar2.Name = "panelChar2";
            this.panelChar2.Padding = new System.Windows.Forms.Padding(0, 4, 10, 0);
            this.panelChar2.Size = new System.Drawing.Size(128, 651);
            this.panelChar2.TabIndex = 3;
            // 
            // panelSeparatorChar2
            // 
            this.panelSeparatorChar2.BackColor = System.Drawing.SystemColors.Control;
            this.panelSeparatorChar2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSeparatorChar2.Location = new System.Drawing.Point(117, 4);
            this.panelSeparatorChar2.Margin = new System.Windows.Forms.Padding(4);
            this.panelSeparatorChar2.Name = "panelSeparatorChar2";
            this.panelSeparatorChar2.Size = new System.Drawing.Size(1, 647);
            this.panelSeparatorChar2.TabIndex = 3;
            this.panelSeparatorChar2.Visible = false;
            // 
            // tabChar2
            // 
            this.tabChar2.Controls.Add(this.ultraTabSharedControlsPage3);
            this.tabChar2.Controls.Add(this.ultraTabPageControl3);
            this.tabChar2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabChar2.Location = new System.Drawing.Point(0, 4);
            this.tabChar2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabChar2.Name = "tabChar2";
            this.tabChar2.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.tabChar2.Size = new System.Drawing.Size(118, 647);
            this.tabChar2.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.tabChar2.TabIndex = 2;
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Tab 0";
            this.tabChar2.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3});
            this.tabChar2.TabStop = false;
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(118, 647);
            // 
            // panelChar1
            // 
            this.panelChar1.Controls.Add(this.panelSeparatorChar1);
            this.panelChar1.Controls.Add(this.tabChar1);
            this.panelChar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelChar1.Location = new System.Drawing.Point(252, 48);
            this.panelChar1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelChar1.Name = "panelChar1";
            this.panelChar1.Padding = new System.Windows.Forms.Padding(0, 4, 10, 0);
            this.panelChar1.Size = new System.Drawing.Size(128, 651);
            this.panelChar1.TabIndex = 2;
            // 
            // panelSeparatorChar1
            // 
            this.panelSeparatorChar1.BackColor = System.Drawing.SystemColors.Control;
            this.panelSeparatorChar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSeparatorChar1.Location = new System.Drawing.Point(117, 4);
            this.panelSeparatorChar1.Margin = new System.Windows.Forms.Padding(4);
            this.panelSeparatorChar1.Name = "panelSeparatorChar1";
            this.panelSeparatorChar1.Size = new System.Drawing.Size(1, 647);
            this.panelSeparatorChar1.TabIndex = 2;
            this.panelSeparatorChar1.Visible = false;
            // 
            // tabChar1
            // 
            this.tabChar1.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tabChar1.Controls.Add(this.ultraTabPageControl2);
            this.tabChar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabChar1.Location = new System.Drawing.Point(0, 4);
            this.tabChar1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabChar1.Name = "tabChar1";
            this.tabChar1.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tabChar1.Size = new System.Drawing.Size(118, 647);
            this.tabChar1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.tabChar1.TabIndex = 1;
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Tab 0";
            this.tabChar1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2});
            this.tabChar1.TabStop = false;
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(118, 647);
            // 
            // panelBaseCode
            // 
            this.panelBaseCode.Controls.Add(this.panelSeparatorBaseCode);
            this.panelBaseCode.Controls.Add(this.tabBaseCode);
            this.panelBaseCode.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelBaseCode.Location = new System.Drawing.Point(124, 48);
            this.panelBaseCode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelBaseCode.Name = "panelBaseCode";
            this.panelBaseCode.Padding = new System.Windows.Forms.Padding(0, 4, 10, 0);
            this.panelBaseCode.Size = new System.Drawing.Size(128, 651);
            this.panelBaseCode.TabIndex = 1;
            // 
            // panelSeparatorBaseCode
            // 
            this.panelSeparatorBaseCode.BackColor = System.Drawing.SystemColors.Control;
            this.panelSeparatorBaseCode.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSeparatorBaseCode.Location = new System.Drawing.Point(117, 4);
            this.panelSeparatorBaseCode.Margin = new System.Windows.Forms.Padding(4);
            this.panelSeparatorBaseCode.Name = "panelSeparatorBaseCode";
            this.panelSeparatorBaseCode.Size = new System.Drawing.Size(1, 647);
            this.panelSeparatorBaseCode.TabIndex = 1;
            this.panelSeparatorBaseCode.Visible = false;
            // 
            // tabBaseCode
            // 
            this.tabBaseCode.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabBaseCode.Controls.Add(this.ultraTabPageControl1);
            this.tabBaseCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBaseCode.Location = new System.Drawing.Point(0, 4);
            this.tabBaseCode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabBaseCode.Name = "tabBaseCode";
            this.tabBaseCode.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabBaseCode.Size = new System.Drawing.Size(118, 647);
            this.tabBaseCode.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.tabBaseCode.TabIndex = 0;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Tab 0";
            this.tabBaseCode.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            this.tabBaseCode.TabStop = false;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(118, 647);
            // 
            // panelCodeClass
            // 
            this.panelCodeClass.Controls.Add(this.tabCodeClass);
            this.panelCodeClass.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCodeClass.Location = new System.Drawing.Point(0, 48);
            this.panelCodeClass.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelCodeClass.Name = "panelCodeClass";
            this.panelCodeClass.Padding = new System.Windows.Forms.Padding(0, 4, 10, 0);
            this.panelCodeClass.Size = new System.Drawing.Size(124, 651);
            this.panelCodeClass.TabIndex = 0;
            // 
            // tabCodeClass
            // 
            this.tabCodeClass.Controls.Add(this.ultraTabSharedControlsPage4);
            this.tabCodeClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCodeClass.Location = new System.Drawing.Point(0, 4);
            this.tabCodeClass.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabCodeClass.Name = "tabCodeClass";
            this.tabCodeClass.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.panelSeparatorCC});
            this.tabCodeClass.SharedControlsPage = this.ultraTabSharedControlsPage4;
            this.tabCodeClass.Size = new System.Drawing.Size(114, 647);
            this.tabCodeClass.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.tabCodeClass.TabIndex = 1;
            this.tabCodeClass.TabStop = false;
            // 
            // ultraTabSharedControlsPage4
            // 
            this.ultraTabSharedControlsPage4.Controls.Add(this.panelSeparatorCC);
            this.ultraTabSharedControlsPage4.Location = new System.Drawing.Point(0, 0);
            this.ultraTabSharedControlsPage4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ultraTabSharedControlsPage4.Name = "ultraTabSharedControlsPage4";
            this.ultraTabSharedControlsPage4.Size = new System.Drawing.Size(114, 647);
            // 
            // panelSeparatorCC
            // 
            this.panelSeparatorCC.BackColor = System.Drawing.SystemColors.Control;
            this.panelSeparatorCC.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSeparatorCC.Location = new System.Drawing.Point(113, 0);
            this.panelSeparatorCC.Margin = new System.Windows.Forms.Padding(4);
            this.panelSeparatorCC.Name = "panelSeparatorCC";
            this.panelSeparatorCC.Size = new System.Drawing.Size(1, 647);
            this.panelSeparatorCC.TabIndex = 0;
            this.panelSeparatorCC.Visible = false;
            // 
            // panelText
            // 
            this.panelText.Controls.Add(this.lblOpCodeText);
            this.panelText.Controls.Add(this.lblOpCode);
            this.panelText.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelText.Location = new System.Drawing.Point(0, 0);
            this.panelText.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelText.Name = "panelText";
            this.panelText.Size = new System.Drawing.Size(633, 48);
            this.panelText.TabIndex = 5;
            // 
            // lblOpCodeText
            // 
            this.lblOpCodeText.Location = new System.Drawing.Point(128, 7);
            this.lblOpCodeText.Name = "lblOpCodeText";
            this.lblOpCodeText.Size = new System.Drawing.Size(492, 36);
            this.lblOpCodeText.TabIndex = 1;
            this.lblOpCodeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOpCode
            // 
            this.lblOpCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpCode.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblOpCode.Location = new System.Drawing.Point(4, 12);
            this.lblOpCode.Name = "lblOpCode";
            this.lblOpCode.Size = new System.Drawing.Size(120, 28);
            this.lblOpCode.TabIndex = 0;
            // 
            // ObsStyle3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitMain);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ObsStyle3";
            this.Size = new System.Drawing.Size(1073, 699);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.panelOpCodeShortcut.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeFilterOpCodes)).EndInit();
            this.panelOpCodeEntry.ResumeLayout(false);
            this.panelOpCodeEntry.PerformLayout();
            this.panelChar2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabChar2)).EndInit();
            this.tabChar2.ResumeLayout(false);
            this.panelChar1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabChar1)).EndInit();
            this.tabChar1.ResumeLayout(false);
            this.panelBaseCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabBaseCode)).EndInit();
            this.tabBaseCode.ResumeLayout(false);
            this.panelCodeClass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCodeClass)).EndInit();
            this.tabCodeClass.ResumeLayout(false);
            this.ultraTabSharedControlsPage4.ResumeLayout(false);
            this.panelText.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.Panel panelOpCodeTree;
        private System.Windows.Forms.Panel panelOpCodeShortcut;
        private System.Windows.Forms.Panel panelOpCodeEntry;
        private System.Windows.Forms.Panel panelParameter;
        private System.Windows.Forms.Panel panelChar2;
        private System.Windows.Forms.Panel panelChar1;
        private System.Windows.Forms.Panel panelBaseCode;
        private System.Windows.Forms.Panel panelCodeClass;
        private System.Windows.Forms.Panel panelText;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabChar2;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabChar1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabBaseCode;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabCodeClass;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTree.UltraTree treeFilterOpCodes;
        private System.Windows.Forms.TextBox txtOpCode;
        private System.Windows.Forms.Label lblOpCodeText;
        private System.Windows.Forms.Label lblOpCode;
        private System.Windows.Forms.Panel panelSeparatorCC;
        private System.Windows.Forms.Panel panelSeparatorChar2;
        private System.Windows.Forms.Panel panelSeparatorChar1;
        private System.Windows.Forms.Panel panelSeparatorBaseCode;
    }
}
