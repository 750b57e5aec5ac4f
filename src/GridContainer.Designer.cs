using System;

namespace TORLATIX.App.WinCan.VX
{
    partial class GridContainer
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuList_New = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Wizard = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuList_DeleteContext_Separator = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuList_DeleteContext = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuEdit_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuEdit_Cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdLiveVideoPA = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.splitPanelEdit = new System.Windows.Forms.SplitContainer();
            this.grdEdit = new TORLATIX.WinCan.GridEdit();
            this.splitPanelEditBottom = new System.Windows.Forms.SplitContainer();
            this.pnlEditFunctions = new System.Windows.Forms.Panel();
            this.cmdEditCancel = new Infragistics.Win.Misc.UltraButton();
            this.cmdEditSave = new Infragistics.Win.Misc.UltraButton();
            this.panelNoRecords = new System.Windows.Forms.Panel();
            this.lblNoRecords = new System.Windows.Forms.Label();
            this.pnlList = new System.Windows.Forms.Panel();
            this.splitPanelList = new System.Windows.Forms.SplitContainer();
            this.grdList = new TORLATIX.WinCan.GridList();
            this.splitPanelListBottom = new System.Windows.Forms.SplitContainer();
            this.picValidation = new System.Windows.Forms.PictureBox();
            this.pnlValidation = new System.Windows.Forms.Panel();
            this.lblValidation = new System.Windows.Forms.Label();
            this.pnlListFunctions = new System.Windows.Forms.Panel();
            this.cmdListDelete = new Infragistics.Win.Misc.UltraButton();
            this.cmdListPaste = new Infragistics.Win.Misc.UltraButton();
            this.cmdListCopy = new Infragistics.Win.Misc.UltraButton();
            this.cmdListCut = new Infragistics.Win.Misc.UltraButton();
            this.cmdListEdit = new Infragistics.Win.Misc.UltraButton();
            this.cmdListWizard = new Infragistics.Win.Misc.UltraButton();
            this.cmdListNew = new Infragistics.Win.Misc.UltraButton();
            this.cboInspection = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.contextMenuList.SuspendLayout();
            this.contextMenuEdit.SuspendLayout();
            this.pnlEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelEdit)).BeginInit();
            this.splitPanelEdit.Panel1.SuspendLayout();
            this.splitPanelEdit.Panel2.SuspendLayout();
            this.splitPanelEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelEditBottom)).BeginInit();
            this.splitPanelEditBottom.Panel2.SuspendLayout();
            this.splitPanelEditBottom.SuspendLayout();
            this.pnlEditFunctions.SuspendLayout();
            this.panelNoRecords.SuspendLayout();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelList)).BeginInit();
            this.splitPanelList.Panel1.SuspendLayout();
            this.splitPanelList.Panel2.SuspendLayout();
            this.splitPanelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelListBottom)).BeginInit();
            this.splitPanelListBottom.Panel1.SuspendLayout();
            this.splitPanelListBottom.Panel2.SuspendLayout();
            this.splitPanelListBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picValidation)).BeginInit();
            this.pnlValidation.SuspendLayout();
            this.pnlListFunctions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboInspection)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuList
            // 
            this.contextMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuList_New,
            this.contextMenuList_Wizard,
            this.contextMenuList_Edit,
            this.contextMenuList_Cut,
            this.contextMenuList_Copy,
            this.contextMenuList_Paste,
            this.contextMenuList_Delete,
            this.contextMenuList_DeleteContext_Separator,
            this.contextMenuList_DeleteContext});
            this.contextMenuList.Name = "contextMenuList";
            this.contextMenuList.Size = new System.Drawing.Size(166, 202);
            // 
            // contextMenuList_New
            // 
            this.contextMenuList_New.Name = "contextMenuList_New";
            this.contextMenuList_New.Size = new System.Drawing.Size(165, 24);
            this.contextMenuList_New.Text = "Neu";
            // 
            // contextMenuList_Wizard
            // 
            this.contextMenuList_Wizard.Name = "contextMenuList_Wizard";
            this.contextMenuList_Wizard.Size = new System.Drawing.Size(165, 24);
            this.contextMenuList_Wizard.Text = "Wizard";
            this.contextMenuList_Wizard.Visible = false;
            // 
            // contextMenuList_Edit
            // 
            this.contextMenuList_Edit.Name = "contextMenuList_Edit";
            this.contextMenuList_Edit.Size = new System.Drawing.Size(165, 24);
            this.contextMenuList_Edit.Text = "Bearbeiten";
            // 
            // contextMenuList_Cut
            // 
            this.contextMenuList_Cut.Name = "contextMenuList_Cut";
            this.contextMenuList_Cut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.contextMenuList_Cut.Size = new System.Drawing.Size(165, 24);
            this.contextMenuList_Cut.Text = "Ausschneiden";
            // 
            // contextMenuList_Copy
            // 
            this.contextMenuList_Copy.Name = "contextMenuList_Copy";
            this.contextMenuList_Copy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.contextMenuList_Copy.Size = new System.Drawing.Size(165, 24);
            this.contextMenuList_Copy.Text = "Kopieren";
            // 
            // contextMenuList_Paste
            // 
            this.contextMenuList_Paste.Name = "contextMenuList_Paste";
            this.contextMenuList_Paste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.contextMenuList_Paste.Size = new System.Drawing.Size(165, 24);
            this.contextMenuList_Paste.Text = "Einfügen";
            // 
            // contextMenuList_Delete
            // 
            this.contextMenuList_Delete.Name = "contextMenuList_Delete";
            this.contextMenuList_Delete.Size = new System.Drawing.Size(165, 24);
            this.contextMenuList_Delete.Text = "Löschen";
            // 
            // contextMenuList_DeleteContext_Separator
            // 
            this.contextMenuList_DeleteContext_Separator.Name = "contextMenuList_DeleteContext_Separator";
            this.contextMenuList_DeleteContext_Separator.Size = new System.Drawing.Size(162, 6);
            // 
            // contextMenuList_DeleteContext
            // 
            this.contextMenuList_DeleteContext.Name = "contextMenuList_DeleteContext";
            this.contextMenuList_DeleteContext.Size = new System.Drawing.Size(165, 24);
            this.contextMenuList_DeleteContext.Text = "Löschkontext ändern";
            this.contextMenuList_DeleteContext.Visible = false;
            this.contextMenuList_DeleteContext.Click += new System.EventHandler(this.contextMenuList_DeleteContext_Click);
            // 
            // contextMenuEdit
            // 
            this.contextMenuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuEdit_Save,
            this.contextMenuEdit_Cancel});
            this.contextMenuEdit.Name = "contextMenuList";
            this.contextMenuEdit.Size = new System.Drawing.Size(123, 52);
            // 
            // contextMenuEdit_Save
            // 
            this.contextMenuEdit_Save.Name = "contextMenuEdit_Save";
            this.contextMenuEdit_Save.Size = new System.Drawing.Size(122, 24);
            this.contextMenuEdit_Save.Text = "Speichern";
            // 
            // contextMenuEdit_Cancel
            // 
            this.contextMenuEdit_Cancel.Name = "contextMenuEdit_Cancel";
            this.contextMenuEdit_Cancel.Size = new System.Drawing.Size(122, 24);
            this.contextMenuEdit_Cancel.Text = "Abbrechen";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Red;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 308);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(699, 28);
            this.panel1.TabIndex = 26;
            // 
            // cmdLiveVideoPA
            // 
            this.cmdLiveVideoPA.AcceptsFocus = false;
            this.cmdLiveVideoPA.Location = new System.Drawing.Point(60, 2);
            this.cmdLiveVideoPA.Name = "cmdLiveVideoPA";
            this.cmdLiveVideoPA.Size = new System.Drawing.Size(24, 24);
            this.cmdLiveVideoPA.TabIndex = 12;
            // 
            // ultraButton2
            // 
            this.ultraButton2.AcceptsFocus = false;
            this.ultraButton2.Location = new System.Drawing.Point(108, 2);
            this.ultraButton2.Name = "ultraButton2";
            this.ultraButton2.Size = new System.Drawing.Size(24, 24);
            this.ultraButton2.TabIndex = 14;
            // 
            // pnlEdit
            // 
            this.pnlEdit.Controls.Add(this.splitPanelEdit);
            this.pnlEdit.Location = new System.Drawing.Point(8, 248);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Size = new System.Drawing.Size(512, 260);
            this.pnlEdit.TabIndex = 29;
            // 
            // splitPanelEdit
            // 
            this.splitPanelEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanelEdit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitPanelEdit.IsSplitterFixed = true;
            this.splitPanelEdit.Location = new System.Drawing.Point(0, 0);
            this.splitPanelEdit.Name = "splitPanelEdit";
            this.splitPanelEdit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitPanelEdit.Panel1
            // 
            this.splitPanelEdit.Panel1.Controls.Add(this.grdEdit);
            // 
            // splitPanelEdit.Panel2
            // 
            this.splitPanelEdit.Panel2.Controls.Add(this.splitPanelEditBottom);
            this.splitPanelEdit.Size = new System.Drawing.Size(512, 260);
            this.splitPanelEdit.SplitterDistance = 231;
            this.splitPanelEdit.TabIndex = 0;
            // 
            // grdEdit
            // 
            this.grdEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdEdit.Location = new System.Drawing.Point(0, 0);
            this.grdEdit.Margin = new System.Windows.Forms.Padding(4);
            this.grdEdit.Name = "grdEdit";
            this.grdEdit.NextGridEdit = null;
            this.grdEdit.PreviousGridEdit = null;
            this.grdEdit.ProgView = "";
            this.grdEdit.Size = new System.Drawing.Size(512, 231);
            this.grdEdit.TabIndex = 29;
            this.grdEdit.ThemeColor = System.Drawing.Color.Empty;
            this.grdEdit.ThemeFont = null;
            this.grdEdit.ThemeHeadFont = null;
            // 
            // splitPanelEditBottom
            // 
            this.splitPanelEditBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanelEditBottom.Location = new System.Drawing.Point(0, 0);
            this.splitPanelEditBottom.Name = "splitPanelEditBottom";
            // 
            // splitPanelEditBottom.Panel2
            // 
            this.splitPanelEditBottom.Panel2.Controls.Add(this.pnlEditFunctions);
            this.splitPanelEditBottom.Size = new System.Drawing.Size(512, 25);
            this.splitPanelEditBottom.SplitterDistance = 241;
            this.splitPanelEditBottom.TabIndex = 0;
            // 
            // pnlEditFunctions
            // 
            this.pnlEditFunctions.Controls.Add(this.cmdEditCancel);
            this.pnlEditFunctions.Controls.Add(this.cmdEditSave);
            this.pnlEditFunctions.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlEditFunctions.Location = new System.Drawing.Point(167, 0);
            this.pnlEditFunctions.Name = "pnlEditFunctions";
            this.pnlEditFunctions.Size = new System.Drawing.Size(100, 25);
            this.pnlEditFunctions.TabIndex = 0;
            // 
            // cmdEditCancel
            // 
            this.cmdEditCancel.AcceptsFocus = false;
            this.cmdEditCancel.Location = new System.Drawing.Point(72, 0);
            this.cmdEditCancel.Name = "cmdEditCancel";
            this.cmdEditCancel.Size = new System.Drawing.Size(24, 24);
            this.cmdEditCancel.TabIndex = 19;
            // 
            // cmdEditSave
            // 
            this.cmdEditSave.AcceptsFocus = false;
            this.cmdEditSave.Location = new System.Drawing.Point(48, 0);
            this.cmdEditSave.Name = "cmdEditSave";
            this.cmdEditSave.Size = new System.Drawing.Size(24, 24);
            this.cmdEditSave.TabIndex = 18;
            // 
            // panelNoRecords
            // 
            this.panelNoRecords.AutoSize = true;
            this.panelNoRecords.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelNoRecords.BackColor = System.Drawing.Color.White;
            this.panelNoRecords.Controls.Add(this.lblNoRecords);
            this.panelNoRecords.Location = new System.Drawing.Point(8, 36);
            this.panelNoRecords.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelNoRecords.Name = "panelNoRecords";
            this.panelNoRecords.Size = new System.Drawing.Size(663, 24);
            this.panelNoRecords.TabIndex = 28;
            this.panelNoRecords.Visible = false;
            // 
            // lblNoRecords
            // 
            this.lblNoRecords.AutoSize = true;
            this.lblNoRecords.BackColor = System.Drawing.Color.Transparent;
            this.lblNoRecords.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoRecords.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblNoRecords.Location = new System.Drawing.Point(0, 4);
            this.lblNoRecords.Name = "lblNoRecords";
            this.lblNoRecords.Size = new System.Drawing.Size(660, 20);
            this.lblNoRecords.TabIndex = 0;
            this.lblNoRecords.Text = "Es wurden keine Datensätze zu dem Objekt gefunden.";
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.splitPanelList);
            this.pnlList.Location = new System.Drawing.Point(8, 8);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(512, 236);
            this.pnlList.TabIndex = 30;
            // 
            // splitPanelList
            // 
            this.splitPanelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanelList.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitPanelList.IsSplitterFixed = true;
            this.splitPanelList.Location = new System.Drawing.Point(0, 0);
            this.splitPanelList.Name = "splitPanelList";
            this.splitPanelList.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitPanelList.Panel1
            // 
            this.splitPanelList.Panel1.Controls.Add(this.panelNoRecords);
            this.splitPanelList.Panel1.Controls.Add(this.grdList);
            // 
            // splitPanelList.Panel2
            // 
            this.splitPanelList.Panel2.Controls.Add(this.splitPanelListBottom);
            this.splitPanelList.Size = new System.Drawing.Size(512, 236);
            this.splitPanelList.SplitterDistance = 206;
            this.splitPanelList.TabIndex = 1;
            // 
            // grdList
            // 
            this.grdList.CurrentObject = null;
            this.grdList.CurrentObjectKey = new System.Guid("7101cfcb-df50-485c-9a03-7060cf59c2b7");
            this.grdList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdList.DontFireRecordChange = false;
            this.grdList.Location = new System.Drawing.Point(0, 0);
            this.grdList.Margin = new System.Windows.Forms.Padding(4);
            this.grdList.Name = "grdList";
            this.grdList.ProgView = "";
            this.grdList.Size = new System.Drawing.Size(512, 206);
            this.grdList.TabIndex = 29;
            this.grdList.ThemeColor = System.Drawing.Color.Empty;
            this.grdList.ThemeFont = null;
            this.grdList.ThemeHeadFont = null;
            this.grdList.UseNewGridDatasource = false;
            // 
            // splitPanelListBottom
            // 
            this.splitPanelListBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanelListBottom.Location = new System.Drawing.Point(0, 0);
            this.splitPanelListBottom.Name = "splitPanelListBottom";
            // 
            // splitPanelListBottom.Panel1
            // 
            this.splitPanelListBottom.Panel1.Controls.Add(this.cboInspection);
            this.splitPanelListBottom.Panel1.Controls.Add(this.picValidation);
            this.splitPanelListBottom.Panel1.Controls.Add(this.pnlValidation);
            // 
            // splitPanelListBottom.Panel2
            // 
            this.splitPanelListBottom.Panel2.Controls.Add(this.pnlListFunctions);
            this.splitPanelListBottom.Size = new System.Drawing.Size(512, 26);
            this.splitPanelListBottom.SplitterDistance = 287;
            this.splitPanelListBottom.TabIndex = 0;
            // 
            // picValidation
            // 
            this.picValidation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picValidation.Location = new System.Drawing.Point(4, 2);
            this.picValidation.Name = "picValidation";
            this.picValidation.Size = new System.Drawing.Size(16, 16);
            this.picValidation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picValidation.TabIndex = 4;
            this.picValidation.TabStop = false;
            // 
            // pnlValidation
            // 
            this.pnlValidation.Controls.Add(this.lblValidation);
            this.pnlValidation.Location = new System.Drawing.Point(20, 0);
            this.pnlValidation.Name = "pnlValidation";
            this.pnlValidation.Size = new System.Drawing.Size(244, 20);
            this.pnlValidation.TabIndex = 3;
            this.pnlValidation.Visible = false;
            // 
            // lblValidation
            // 
            this.lblValidation.BackColor = System.Drawing.Color.Transparent;
            this.lblValidation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblValidation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblValidation.Location = new System.Drawing.Point(0, 4);
            this.lblValidation.Name = "lblValidation";
            this.lblValidation.Size = new System.Drawing.Size(244, 16);
            this.lblValidation.TabIndex = 0;
            this.lblValidation.Text = "Warnungen/Fehler";
            // 
            // pnlListFunctions
            // 
            this.pnlListFunctions.Controls.Add(this.cmdListDelete);
            this.pnlListFunctions.Controls.Add(this.cmdListPaste);
            this.pnlListFunctions.Controls.Add(this.cmdListCopy);
            this.pnlListFunctions.Controls.Add(this.cmdListCut);
            this.pnlListFunctions.Controls.Add(this.cmdListEdit);
            this.pnlListFunctions.Controls.Add(this.cmdListWizard);
            this.pnlListFunctions.Controls.Add(this.cmdListNew);
            this.pnlListFunctions.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlListFunctions.Location = new System.Drawing.Point(29, 0);
            this.pnlListFunctions.Name = "pnlListFunctions";
            this.pnlListFunctions.Size = new System.Drawing.Size(192, 26);
            this.pnlListFunctions.TabIndex = 0;
            // 
            // cmdListDelete
            // 
            this.cmdListDelete.AcceptsFocus = false;
            this.cmdListDelete.Location = new System.Drawing.Point(164, 0);
            this.cmdListDelete.Name = "cmdListDelete";
            this.cmdListDelete.Size = new System.Drawing.Size(24, 24);
            this.cmdListDelete.TabIndex = 23;
            // 
            // cmdListPaste
            // 
            this.cmdListPaste.AcceptsFocus = false;
            this.cmdListPaste.Location = new System.Drawing.Point(140, 0);
            this.cmdListPaste.Name = "cmdListPaste";
            this.cmdListPaste.Size = new System.Drawing.Size(24, 24);
            this.cmdListPaste.TabIndex = 22;
            // 
            // cmdListCopy
            // 
            this.cmdListCopy.AcceptsFocus = false;
            this.cmdListCopy.Location = new System.Drawing.Point(116, 0);
            this.cmdListCopy.Name = "cmdListCopy";
            this.cmdListCopy.Size = new System.Drawing.Size(24, 24);
            this.cmdListCopy.TabIndex = 21;
            // 
            // cmdListCut
            // 
            this.cmdListCut.AcceptsFocus = false;
            this.cmdListCut.Location = new System.Drawing.Point(92, 0);
            this.cmdListCut.Name = "cmdListCut";
            this.cmdListCut.Size = new System.Drawing.Size(24, 24);
            this.cmdListCut.TabIndex = 20;
            // 
            // cmdListEdit
            // 
            this.cmdListEdit.AcceptsFocus = false;
            this.cmdListEdit.Location = new System.Drawing.Point(68, 0);
            this.cmdListEdit.Name = "cmdListEdit";
            this.cmdListEdit.Size = new System.Drawing.Size(24, 24);
            this.cmdListEdit.TabIndex = 19;
            // 
            // cmdListWizard
            // 
            this.cmdListWizard.AcceptsFocus = false;
            this.cmdListWizard.Location = new System.Drawing.Point(20, 0);
            this.cmdListWizard.Name = "cmdListWizard";
            this.cmdListWizard.Size = new System.Drawing.Size(24, 24);
            this.cmdListWizard.TabIndex = 18;
            this.cmdListWizard.Visible = false;
            // 
            // cmdListNew
            // 
            this.cmdListNew.AcceptsFocus = false;
            this.cmdListNew.Location = new System.Drawing.Point(44, 0);
            this.cmdListNew.Name = "cmdListNew";
            this.cmdListNew.Size = new System.Drawing.Size(24, 24);
            this.cmdListNew.TabIndex = 18;
            // 
            // cboInspection
            // 
            this.cboInspection.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.cboInspection.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cboInspection.Location = new System.Drawing.Point(4, 0);
            this.cboInspection.Name = "cboInspection";
            this.cboInspection.ReadOnly = true;
            this.cboInspection.Size = new System.Drawing.Size(276, 22);
            this.cboInspection.TabIndex = 6;
            this.cboInspection.Visible = false;
            // 
            // GridContainer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlEdit);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "GridContainer";
            this.Size = new System.Drawing.Size(533, 519);
            this.contextMenuList.ResumeLayout(false);
            this.contextMenuEdit.ResumeLayout(false);
            this.pnlEdit.ResumeLayout(false);
            this.splitPanelEdit.Panel1.ResumeLayout(false);
            this.splitPanelEdit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelEdit)).EndInit();
            this.splitPanelEdit.ResumeLayout(false);
            this.splitPanelEditBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelEditBottom)).EndInit();
            this.splitPanelEditBottom.ResumeLayout(false);
            this.pnlEditFunctions.ResumeLayout(false);
            this.panelNoRecords.ResumeLayout(false);
            this.panelNoRecords.PerformLayout();
            this.pnlList.ResumeLayout(false);
            this.splitPanelList.Panel1.ResumeLayout(false);
            this.splitPanelList.Panel1.PerformLayout();
            this.splitPanelList.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelList)).EndInit();
            this.splitPanelList.ResumeLayout(false);
            this.splitPanelListBottom.Panel1.ResumeLayout(false);
            this.splitPanelListBottom.Panel1.PerformLayout();
            this.splitPanelListBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanelListBottom)).EndInit();
            this.splitPanelListBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picValidation)).EndInit();
            this.pnlValidation.ResumeLayout(false);
            this.pnlListFunctions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboInspection)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
