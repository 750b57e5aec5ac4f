namespace TORLATIX.App.WinCan.VX
{
    using TORLATIX.Core;
    using TORLATIX.Core.UI;
    using TORLATIX.WinCan;
    using TORLATIX.WinCan.DrawGraph;
    using TORLATIX.WinCan.Standards;
    using TORLATIX.WinCan.UI.Standards;
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    partial class VXWizardPanels
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab13 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab14 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tabPageText = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.dataGridPreview = new System.Windows.Forms.DataGridView();
            this.tabPage3D = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelPreview3D = new System.Windows.Forms.Panel();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtLOGIN_LOGIN_Password = new System.Windows.Forms.TextBox();
            this.lblLOGIN_LOGIN_Password = new System.Windows.Forms.Label();
            this.lblLOGIN_LOGIN_Username = new System.Windows.Forms.Label();
            this.txtLOGIN_LOGIN_Username = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkLOGIN_LOGIN_AutoLogin = new System.Windows.Forms.CheckBox();
            this.chkLOGIN_LOGIN_SavePassword = new System.Windows.Forms.CheckBox();
            this.xlblLOGIN_LOGIN_Connection = new System.Windows.Forms.Label();
            this.xcboLOGIN_LOGIN_Connection = new System.Windows.Forms.ComboBox();
            this.xchkLOGIN_LOGIN_SaveAsDefaultConnection = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.xcmdLOGIN_LOGIN_DeleteConnection = new System.Windows.Forms.Button();
            this.xcmdLOGIN_LOGIN_EditConnection = new System.Windows.Forms.Button();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.xlblPROJECTNEW_STANDARD_Manhole = new System.Windows.Forms.GroupBox();
            this.xcboPROJECTNEW_STANDARD_CatalogManhole = new System.Windows.Forms.ComboBox();
            this.lblPROJECTNEW_STANDARD_CatalogManhole = new System.Windows.Forms.Label();
            this.xcboPROJECTNEW_STANDARD_TemplateManhole = new System.Windows.Forms.ComboBox();
            this.lblPROJECTNEW_STANDARD_TemplateManhole = new System.Windows.Forms.Label();
            this.cboPROJECTNEW_STANDARD_Standard = new System.Windows.Forms.ComboBox();
            this.xlblPROJECTNEW_STANDARD_Lateral = new System.Windows.Forms.GroupBox();
            this.xcboPROJECTNEW_STANDARD_CatalogLateral = new System.Windows.Forms.ComboBox();
            this.lblPROJECTNEW_STANDARD_CatalogLateral = new System.Windows.Forms.Label();
            this.xcboPROJECTNEW_STANDARD_TemplateLateral = new System.Windows.Forms.ComboBox();
            this.lblPROJECTNEW_STANDARD_TemplateLateral = new System.Windows.Forms.Label();
            this.xlblPROJECTNEW_STANDARD_Section = new System.Windows.Forms.GroupBox();
            this.xcboPROJECTNEW_STANDARD_CatalogSection = new System.Windows.Forms.ComboBox();
            this.lblPROJECTNEW_STANDARD_CatalogSection = new System.Windows.Forms.Label();
            this.xcboPROJECTNEW_STANDARD_TemplateSection = new System.Windows.Forms.ComboBox();
            this.lblPROJECTNEW_STANDARD_TemplateSection = new System.Windows.Forms.Label();
            this.lblPROJECTNEW_STANDARD_Participants = new System.Windows.Forms.GroupBox();
            this.cboPROJECTNEW_STANDARD_ParticipantManager = new System.Windows.Forms.ComboBox();
            this.lblPROJECTNEW_STANDARD_ParticipantManager = new System.Windows.Forms.Label();
            this.cboPROJECTNEW_STANDARD_ParticipantContractor = new System.Windows.Forms.ComboBox();
            this.lblPROJECTNEW_STANDARD_ParticipantContractor = new System.Windows.Forms.Label();
            this.cboPROJECTNEW_STANDARD_ParticipantClient = new System.Windows.Forms.ComboBox();
            this.lblPROJECTNEW_STANDARD_ParticipantClient = new System.Windows.Forms.Label();
            this.lblPROJECTNEW_STANDARD_Standard = new System.Windows.Forms.Label();
            this.cboPROJECTNEW_STANDARD_Language = new System.Windows.Forms.ComboBox();
            this.lblPROJECTNEW_STANDARD_Language = new System.Windows.Forms.Label();
            this.cboPROJECTNEW_STANDARD_Country = new System.Windows.Forms.ComboBox();
            this.lblPROJECTNEW_STANDARD_Country = new System.Windows.Forms.Label();
            this.txtPROJECTNEW_STANDARD_ProjectName = new System.Windows.Forms.TextBox();
            this.lblPROJECTNEW_STANDARD_ProjectName = new System.Windows.Forms.Label();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabPagePresetsOBJECTNEW = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.layoutPanelPresets = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxPresets = new Infragistics.Win.Misc.UltraGroupBox();
            this.panelPresets = new System.Windows.Forms.Panel();
            this.btnDeletePreset = new System.Windows.Forms.Button();
            this.boxPresets = new System.Windows.Forms.ListBox();
            this.groupBoxPreview = new Infragistics.Win.Misc.UltraGroupBox();
            this.tabControlPreview = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage6 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabPageManholePartsOBJECTNEW = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.layoutPanelManholeParts = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxManholeParts = new Infragistics.Win.Misc.UltraGroupBox();
            this.panelManholeParts = new System.Windows.Forms.Panel();
            this.checkedListManholeParts = new System.Windows.Forms.CheckedListBox();
            this.tabPageInOutletsOBJECTNEW = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.layoutPanelInOutlets = new System.Windows.Forms.TableLayoutPanel();
            this.numUpDownOutlets = new System.Windows.Forms.NumericUpDown();
            this.labelInlets = new System.Windows.Forms.Label();
            this.labelOutlets = new System.Windows.Forms.Label();
            this.numUpDownInlets = new System.Windows.Forms.NumericUpDown();
            this.panSummary = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage4 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabLOGIN = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabPROJECTNEW = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabPageOBJECTNEW = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabMANHOLENEW = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage5 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraValidator1 = new Infragistics.Win.Misc.UltraValidator(this.components);
            this.tabPageText.SuspendLayout();
            this.panelPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPreview)).BeginInit();
            this.tabPage3D.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.xlblPROJECTNEW_STANDARD_Manhole.SuspendLayout();
            this.xlblPROJECTNEW_STANDARD_Lateral.SuspendLayout();
            this.xlblPROJECTNEW_STANDARD_Section.SuspendLayout();
            this.lblPROJECTNEW_STANDARD_Participants.SuspendLayout();
            this.tabPagePresetsOBJECTNEW.SuspendLayout();
            this.layoutPanelPresets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPresets)).BeginInit();
            this.groupBoxPresets.SuspendLayout();
            this.panelPresets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPreview)).BeginInit();
            this.groupBoxPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlPreview)).BeginInit();
            this.tabControlPreview.SuspendLayout();
            this.tabPageManholePartsOBJECTNEW.SuspendLayout();
            this.layoutPanelManholeParts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxManholeParts)).BeginInit();
            this.groupBoxManholeParts.SuspendLayout();
            this.panelManholeParts.SuspendLayout();
            this.tabPageInOutletsOBJECTNEW.SuspendLayout();
            this.layoutPanelInOutlets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownOutlets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownInlets)).BeginInit();
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabLOGIN)).BeginInit();
            this.tabLOGIN.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPROJECTNEW)).BeginInit();
            this.tabPROJECTNEW.SuspendLayout();
            this.tabPageOBJECTNEW.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMANHOLENEW)).BeginInit();
            this.tabMANHOLENEW.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraValidator1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPageText
            // 
            this.tabPageText.Controls.Add(this.panelPreview);
            this.tabPageText.Location = new System.Drawing.Point(1, 1);
            this.tabPageText.Name = "tabPageText";
            this.tabPageText.Size = new System.Drawing.Size(288, 345);
            // 
            // panelPreview
            // 
            this.panelPreview.Controls.Add(this.dataGridPreview);
            this.panelPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreview.Location = new System.Drawing.Point(0, 0);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(288, 345);
            this.panelPreview.TabIndex = 1;
            // 
            // dataGridPreview
            // 
            this.dataGridPreview.AllowUserToAddRows = false;
            this.dataGridPreview.AllowUserToDeleteRows = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridPreview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridPreview.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridPreview.Location = new System.Drawing.Point(0, 0);
            this.dataGridPreview.MultiSelect = false;
            this.dataGridPreview.Name = "dataGridPreview";
            this.dataGridPreview.ReadOnly = true;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridPreview.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridPreview.RowHeadersVisible = false;
            this.dataGridPreview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridPreview.Size = new System.Drawing.Size(288, 345);
            this.dataGridPreview.TabIndex = 2;
            // 
            // tabPage3D
            // 
            this.tabPage3D.Controls.Add(this.panelPreview3D);
            this.tabPage3D.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPage3D.Name = "tabPage3D";
            this.tabPage3D.Size = new System.Drawing.Size(288, 345);
            // 
            // panelPreview3D
            // 
            this.panelPreview3D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreview3D.Location = new System.Drawing.Point(0, 0);
            this.panelPreview3D.Name = "panelPreview3D";
            this.panelPreview3D.Size = new System.Drawing.Size(288, 345);
            this.panelPreview3D.TabIndex = 0;
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.tableLayoutPanel2);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(1, 24);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ultraTabPageControl7.Size = new System.Drawing.Size(760, 415);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 10);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(760, 405);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(194, 30);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.tableLayoutPanel1);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(1, 24);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ultraTabPageControl3.Size = new System.Drawing.Size(760, 415);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.txtLOGIN_LOGIN_Password, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblLOGIN_LOGIN_Password, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblLOGIN_LOGIN_Username, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtLOGIN_LOGIN_Username, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.xlblLOGIN_LOGIN_Connection, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.xcboLOGIN_LOGIN_Connection, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.xchkLOGIN_LOGIN_SaveAsDefaultConnection, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 13;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(760, 405);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtLOGIN_LOGIN_Password
            // 
            this.txtLOGIN_LOGIN_Password.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtLOGIN_LOGIN_Password.Location = new System.Drawing.Point(203, 34);
            this.txtLOGIN_LOGIN_Password.Name = "txtLOGIN_LOGIN_Password";
            this.txtLOGIN_LOGIN_Password.Size = new System.Drawing.Size(300, 22);
            this.txtLOGIN_LOGIN_Password.TabIndex = 4;
            this.txtLOGIN_LOGIN_Password.UseSystemPasswordChar = true;
            // 
            // lblLOGIN_LOGIN_Password
            // 
            this.lblLOGIN_LOGIN_Password.AutoSize = true;
            this.lblLOGIN_LOGIN_Password.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLOGIN_LOGIN_Password.Location = new System.Drawing.Point(3, 30);
            this.lblLOGIN_LOGIN_Password.Name = "lblLOGIN_LOGIN_Password";
            this.lblLOGIN_LOGIN_Password.Size = new System.Drawing.Size(194, 30);
            this.lblLOGIN_LOGIN_Password.TabIndex = 2;
            this.lblLOGIN_LOGIN_Password.Text = "lblLOGIN_LOGIN_Password";
            this.lblLOGIN_LOGIN_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLOGIN_LOGIN_Username
            // 
            this.lblLOGIN_LOGIN_Username.AutoSize = true;
            this.lblLOGIN_LOGIN_Username.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLOGIN_LOGIN_Username.Location = new System.Drawing.Point(3, 0);
            this.lblLOGIN_LOGIN_Username.Name = "lblLOGIN_LOGIN_Username";
            this.lblLOGIN_LOGIN_Username.Size = new System.Drawing.Size(194, 30);
            this.lblLOGIN_LOGIN_Username.TabIndex = 0;
            this.lblLOGIN_LOGIN_Username.Text = "lblLOGIN_LOGIN_Username";
            this.lblLOGIN_LOGIN_Username.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLOGIN_LOGIN_Username
            // 
            this.txtLOGIN_LOGIN_Username.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtLOGIN_LOGIN_Username.Location = new System.Drawing.Point(203, 4);
            this.txtLOGIN_LOGIN_Username.Name = "txtLOGIN_LOGIN_Username";
            this.txtLOGIN_LOGIN_Username.Size = new System.Drawing.Size(300, 22);
            this.txtLOGIN_LOGIN_Username.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkLOGIN_LOGIN_AutoLogin);
            this.panel1.Controls.Add(this.chkLOGIN_LOGIN_SavePassword);
            this.panel1.Location = new System.Drawing.Point(203, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(425, 24);
            this.panel1.TabIndex = 7;
            // 
            // chkLOGIN_LOGIN_AutoLogin
            // 
            this.chkLOGIN_LOGIN_AutoLogin.AutoSize = true;
            this.chkLOGIN_LOGIN_AutoLogin.Location = new System.Drawing.Point(150, 0);
            this.chkLOGIN_LOGIN_AutoLogin.Name = "chkLOGIN_LOGIN_AutoLogin";
            this.chkLOGIN_LOGIN_AutoLogin.Size = new System.Drawing.Size(93, 21);
            this.chkLOGIN_LOGIN_AutoLogin.TabIndex = 7;
            this.chkLOGIN_LOGIN_AutoLogin.Text = "AutoLogin";
            this.chkLOGIN_LOGIN_AutoLogin.UseVisualStyleBackColor = true;
            // 
            // chkLOGIN_LOGIN_SavePassword
            // 
            this.chkLOGIN_LOGIN_SavePassword.AutoSize = true;
            this.chkLOGIN_LOGIN_SavePassword.Location = new System.Drawing.Point(0, 0);
            this.chkLOGIN_LOGIN_SavePassword.Name = "chkLOGIN_LOGIN_SavePassword";
            this.chkLOGIN_LOGIN_SavePassword.Size = new System.Drawing.Size(126, 21);
            this.chkLOGIN_LOGIN_SavePassword.TabIndex = 6;
            this.chkLOGIN_LOGIN_SavePassword.Text = "SavePassword";
            this.chkLOGIN_LOGIN_SavePassword.UseVisualStyleBackColor = true;
            // 
            // xlblLOGIN_LOGIN_Connection
            // 
            this.xlblLOGIN_LOGIN_Connection.AutoSize = true;
            this.xlblLOGIN_LOGIN_Connection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xlblLOGIN_LOGIN_Connection.Location = new System.Drawing.Point(3, 100);
            this.xlblLOGIN_LOGIN_Connection.Name = "xlblLOGIN_LOGIN_Connection";
            this.xlblLOGIN_LOGIN_Connection.Size = new System.Drawing.Size(194, 30);
            this.xlblLOGIN_LOGIN_Connection.TabIndex = 8;
            this.xlblLOGIN_LOGIN_Connection.Text = "xlblLOGIN_LOGIN_Connection";
            this.xlblLOGIN_LOGIN_Connection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xcboLOGIN_LOGIN_Connection
            // 
            this.xcboLOGIN_LOGIN_Connection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcboLOGIN_LOGIN_Connection.FormattingEnabled = true;
            this.xcboLOGIN_LOGIN_Connection.Location = new System.Drawing.Point(203, 103);
            this.xcboLOGIN_LOGIN_Connection.Name = "xcboLOGIN_LOGIN_Connection";
            this.xcboLOGIN_LOGIN_Connection.Size = new System.Drawing.Size(300, 24);
            this.xcboLOGIN_LOGIN_Connection.TabIndex = 13;
            // 
            // xchkLOGIN_LOGIN_SaveAsDefaultConnection
            // 
            this.xchkLOGIN_LOGIN_SaveAsDefaultConnection.AutoSize = true;
            this.xchkLOGIN_LOGIN_SaveAsDefaultConnection.Location = new System.Drawing.Point(203, 133);
            this.xchkLOGIN_LOGIN_SaveAsDefaultConnection.Name = "xchkLOGIN_LOGIN_SaveAsDefaultConnection";
            this.xchkLOGIN_LOGIN_SaveAsDefaultConnection.Size = new System.Drawing.Size(220, 21);
            this.xchkLOGIN_LOGIN_SaveAsDefaultConnection.TabIndex = 14;
            this.xchkLOGIN_LOGIN_SaveAsDefaultConnection.Text = "LOGIN_LOGIN_SaveAsDefaultConnection";
            this.xchkLOGIN_LOGIN_SaveAsDefaultConnection.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.xcmdLOGIN_LOGIN_DeleteConnection);
            this.panel3.Controls.Add(this.xcmdLOGIN_LOGIN_EditConnection);
            this.panel3.Location = new System.Drawing.Point(203, 163);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(233, 24);
            this.panel3.TabIndex = 17;
            // 
            // xcmdLOGIN_LOGIN_DeleteConnection
            // 
            this.xcmdLOGIN_LOGIN_DeleteConnection.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.xcmdLOGIN_LOGIN_DeleteConnection.Location = new System.Drawing.Point(24, 0);
            this.xcmdLOGIN_LOGIN_DeleteConnection.Name = "xcmdLOGIN_LOGIN_DeleteConnection";
            this.xcmdLOGIN_LOGIN_DeleteConnection.Size = new System.Drawing.Size(24, 24);
            this.xcmdLOGIN_LOGIN_DeleteConnection.TabIndex = 16;
            this.xcmdLOGIN_LOGIN_DeleteConnection.UseVisualStyleBackColor = true;
            this.xcmdLOGIN_LOGIN_DeleteConnection.Click += new System.EventHandler(this.xcmdLOGIN_LOGIN_DeleteConnection_Click);
            // 
            // xcmdLOGIN_LOGIN_EditConnection
            // 
            this.xcmdLOGIN_LOGIN_EditConnection.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.xcmdLOGIN_LOGIN_EditConnection.Location = new System.Drawing.Point(0, 0);
            this.xcmdLOGIN_LOGIN_EditConnection.Name = "xcmdLOGIN_LOGIN_EditConnection";
            this.xcmdLOGIN_LOGIN_EditConnection.Size = new System.Drawing.Size(24, 24);
            this.xcmdLOGIN_LOGIN_EditConnection.TabIndex = 15;
            this.xcmdLOGIN_LOGIN_EditConnection.UseVisualStyleBackColor = true;
            this.xcmdLOGIN_LOGIN_EditConnection.Click += new System.EventHandler(this.xcmdLOGIN_LOGIN_EditConnection_Click);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.panel2);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(1, 24);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ultraTabPageControl4.Size = new System.Drawing.Size(760, 415);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.xlblPROJECTNEW_STANDARD_Manhole);
            this.panel2.Controls.Add(this.cboPROJECTNEW_STANDARD_Standard);
            this.panel2.Controls.Add(this.xlblPROJECTNEW_STANDARD_Lateral);
            this.panel2.Controls.Add(this.xlblPROJECTNEW_STANDARD_Section);
            this.panel2.Controls.Add(this.lblPROJECTNEW_STANDARD_Participants);
            this.panel2.Controls.Add(this.lblPROJECTNEW_STANDARD_Standard);
            this.panel2.Controls.Add(this.cboPROJECTNEW_STANDARD_Language);
            this.panel2.Controls.Add(this.lblPROJECTNEW_STANDARD_Language);
            this.panel2.Controls.Add(this.cboPROJECTNEW_STANDARD_Country);
            this.panel2.Controls.Add(this.lblPROJECTNEW_STANDARD_Country);
            this.panel2.Controls.Add(this.txtPROJECTNEW_STANDARD_ProjectName);
            this.panel2.Controls.Add(this.lblPROJECTNEW_STANDARD_ProjectName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(760, 405);
            this.panel2.TabIndex = 0;
            // 
            // xlblPROJECTNEW_STANDARD_Manhole
            // 
            this.xlblPROJECTNEW_STANDARD_Manhole.Controls.Add(this.xcboPROJECTNEW_STANDARD_CatalogManhole);
            this.xlblPROJECTNEW_STANDARD_Manhole.Controls.Add(this.lblPROJECTNEW_STANDARD_CatalogManhole);
            this.xlblPROJECTNEW_STANDARD_Manhole.Controls.Add(this.xcboPROJECTNEW_STANDARD_TemplateManhole);
            this.xlblPROJECTNEW_STANDARD_Manhole.Controls.Add(this.lblPROJECTNEW_STANDARD_TemplateManhole);
            this.xlblPROJECTNEW_STANDARD_Manhole.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xlblPROJECTNEW_STANDARD_Manhole.Location = new System.Drawing.Point(4, 340);
            this.xlblPROJECTNEW_STANDARD_Manhole.Name = "xlblPROJECTNEW_STANDARD_Manhole";
            this.xlblPROJECTNEW_STANDARD_Manhole.Size = new System.Drawing.Size(748, 68);
            this.xlblPROJECTNEW_STANDARD_Manhole.TabIndex = 29;
            this.xlblPROJECTNEW_STANDARD_Manhole.TabStop = false;
            this.xlblPROJECTNEW_STANDARD_Manhole.Text = "xlblPROJECTNEW_STANDARD_Manhole";
            // 
            // xcboPROJECTNEW_STANDARD_CatalogManhole
            // 
            this.xcboPROJECTNEW_STANDARD_CatalogManhole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcboPROJECTNEW_STANDARD_CatalogManhole.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xcboPROJECTNEW_STANDARD_CatalogManhole.FormattingEnabled = true;
            this.xcboPROJECTNEW_STANDARD_CatalogManhole.Location = new System.Drawing.Point(196, 40);
            this.xcboPROJECTNEW_STANDARD_CatalogManhole.Name = "xcboPROJECTNEW_STANDARD_CatalogManhole";
            this.xcboPROJECTNEW_STANDARD_CatalogManhole.Size = new System.Drawing.Size(544, 25);
            this.xcboPROJECTNEW_STANDARD_CatalogManhole.TabIndex = 26;
            // 
            // lblPROJECTNEW_STANDARD_CatalogManhole
            // 
            this.lblPROJECTNEW_STANDARD_CatalogManhole.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_CatalogManhole.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPROJECTNEW_STANDARD_CatalogManhole.Location = new System.Drawing.Point(8, 44);
            this.lblPROJECTNEW_STANDARD_CatalogManhole.Name = "lblPROJECTNEW_STANDARD_CatalogManhole";
            this.lblPROJECTNEW_STANDARD_CatalogManhole.Size = new System.Drawing.Size(56, 17);
            this.lblPROJECTNEW_STANDARD_CatalogManhole.TabIndex = 25;
            this.lblPROJECTNEW_STANDARD_CatalogManhole.Text = "Catalog";
            // 
            // xcboPROJECTNEW_STANDARD_TemplateManhole
            // 
            this.xcboPROJECTNEW_STANDARD_TemplateManhole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcboPROJECTNEW_STANDARD_TemplateManhole.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xcboPROJECTNEW_STANDARD_TemplateManhole.FormattingEnabled = true;
            this.xcboPROJECTNEW_STANDARD_TemplateManhole.Location = new System.Drawing.Point(196, 16);
            this.xcboPROJECTNEW_STANDARD_TemplateManhole.Name = "xcboPROJECTNEW_STANDARD_TemplateManhole";
            this.xcboPROJECTNEW_STANDARD_TemplateManhole.Size = new System.Drawing.Size(544, 25);
            this.xcboPROJECTNEW_STANDARD_TemplateManhole.TabIndex = 24;
            // 
            // lblPROJECTNEW_STANDARD_TemplateManhole
            // 
            this.lblPROJECTNEW_STANDARD_TemplateManhole.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_TemplateManhole.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPROJECTNEW_STANDARD_TemplateManhole.Location = new System.Drawing.Point(8, 20);
            this.lblPROJECTNEW_STANDARD_TemplateManhole.Name = "lblPROJECTNEW_STANDARD_TemplateManhole";
            this.lblPROJECTNEW_STANDARD_TemplateManhole.Size = new System.Drawing.Size(67, 17);
            this.lblPROJECTNEW_STANDARD_TemplateManhole.TabIndex = 23;
            this.lblPROJECTNEW_STANDARD_TemplateManhole.Text = "Template";
            // 
            // cboPROJECTNEW_STANDARD_Standard
            // 
            this.cboPROJECTNEW_STANDARD_Standard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPROJECTNEW_STANDARD_Standard.FormattingEnabled = true;
            this.cboPROJECTNEW_STANDARD_Standard.Location = new System.Drawing.Point(200, 72);
            this.cboPROJECTNEW_STANDARD_Standard.Name = "cboPROJECTNEW_STANDARD_Standard";
            this.cboPROJECTNEW_STANDARD_Standard.Size = new System.Drawing.Size(544, 24);
            this.cboPROJECTNEW_STANDARD_Standard.TabIndex = 28;
            // 
            // xlblPROJECTNEW_STANDARD_Lateral
            // 
            this.xlblPROJECTNEW_STANDARD_Lateral.Controls.Add(this.xcboPROJECTNEW_STANDARD_CatalogLateral);
            this.xlblPROJECTNEW_STANDARD_Lateral.Controls.Add(this.lblPROJECTNEW_STANDARD_CatalogLateral);
            this.xlblPROJECTNEW_STANDARD_Lateral.Controls.Add(this.xcboPROJECTNEW_STANDARD_TemplateLateral);
            this.xlblPROJECTNEW_STANDARD_Lateral.Controls.Add(this.lblPROJECTNEW_STANDARD_TemplateLateral);
            this.xlblPROJECTNEW_STANDARD_Lateral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xlblPROJECTNEW_STANDARD_Lateral.Location = new System.Drawing.Point(4, 268);
            this.xlblPROJECTNEW_STANDARD_Lateral.Name = "xlblPROJECTNEW_STANDARD_Lateral";
            this.xlblPROJECTNEW_STANDARD_Lateral.Size = new System.Drawing.Size(748, 68);
            this.xlblPROJECTNEW_STANDARD_Lateral.TabIndex = 27;
            this.xlblPROJECTNEW_STANDARD_Lateral.TabStop = false;
            this.xlblPROJECTNEW_STANDARD_Lateral.Text = "xlblPROJECTNEW_STANDARD_Lateral";
            // 
            // xcboPROJECTNEW_STANDARD_CatalogLateral
            // 
            this.xcboPROJECTNEW_STANDARD_CatalogLateral.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcboPROJECTNEW_STANDARD_CatalogLateral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xcboPROJECTNEW_STANDARD_CatalogLateral.FormattingEnabled = true;
            this.xcboPROJECTNEW_STANDARD_CatalogLateral.Location = new System.Drawing.Point(196, 40);
            this.xcboPROJECTNEW_STANDARD_CatalogLateral.Name = "xcboPROJECTNEW_STANDARD_CatalogLateral";
            this.xcboPROJECTNEW_STANDARD_CatalogLateral.Size = new System.Drawing.Size(544, 25);
            this.xcboPROJECTNEW_STANDARD_CatalogLateral.TabIndex = 26;
            // 
            // lblPROJECTNEW_STANDARD_CatalogLateral
            // 
            this.lblPROJECTNEW_STANDARD_CatalogLateral.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_CatalogLateral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPROJECTNEW_STANDARD_CatalogLateral.Location = new System.Drawing.Point(8, 44);
            this.lblPROJECTNEW_STANDARD_CatalogLateral.Name = "lblPROJECTNEW_STANDARD_CatalogLateral";
            this.lblPROJECTNEW_STANDARD_CatalogLateral.Size = new System.Drawing.Size(56, 17);
            this.lblPROJECTNEW_STANDARD_CatalogLateral.TabIndex = 25;
            this.lblPROJECTNEW_STANDARD_CatalogLateral.Text = "Catalog";
            // 
            // xcboPROJECTNEW_STANDARD_TemplateLateral
            // 
            this.xcboPROJECTNEW_STANDARD_TemplateLateral.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcboPROJECTNEW_STANDARD_TemplateLateral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xcboPROJECTNEW_STANDARD_TemplateLateral.FormattingEnabled = true;
            this.xcboPROJECTNEW_STANDARD_TemplateLateral.Location = new System.Drawing.Point(196, 16);
            this.xcboPROJECTNEW_STANDARD_TemplateLateral.Name = "xcboPROJECTNEW_STANDARD_TemplateLateral";
            this.xcboPROJECTNEW_STANDARD_TemplateLateral.Size = new System.Drawing.Size(544, 25);
            this.xcboPROJECTNEW_STANDARD_TemplateLateral.TabIndex = 24;
            // 
            // lblPROJECTNEW_STANDARD_TemplateLateral
            // 
            this.lblPROJECTNEW_STANDARD_TemplateLateral.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_TemplateLateral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPROJECTNEW_STANDARD_TemplateLateral.Location = new System.Drawing.Point(8, 20);
            this.lblPROJECTNEW_STANDARD_TemplateLateral.Name = "lblPROJECTNEW_STANDARD_TemplateLateral";
            this.lblPROJECTNEW_STANDARD_TemplateLateral.Size = new System.Drawing.Size(67, 17);
            this.lblPROJECTNEW_STANDARD_TemplateLateral.TabIndex = 23;
            this.lblPROJECTNEW_STANDARD_TemplateLateral.Text = "Template";
            // 
            // xlblPROJECTNEW_STANDARD_Section
            // 
            this.xlblPROJECTNEW_STANDARD_Section.Controls.Add(this.xcboPROJECTNEW_STANDARD_CatalogSection);
            this.xlblPROJECTNEW_STANDARD_Section.Controls.Add(this.lblPROJECTNEW_STANDARD_CatalogSection);
            this.xlblPROJECTNEW_STANDARD_Section.Controls.Add(this.xcboPROJECTNEW_STANDARD_TemplateSection);
            this.xlblPROJECTNEW_STANDARD_Section.Controls.Add(this.lblPROJECTNEW_STANDARD_TemplateSection);
            this.xlblPROJECTNEW_STANDARD_Section.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xlblPROJECTNEW_STANDARD_Section.Location = new System.Drawing.Point(4, 196);
            this.xlblPROJECTNEW_STANDARD_Section.Name = "xlblPROJECTNEW_STANDARD_Section";
            this.xlblPROJECTNEW_STANDARD_Section.Size = new System.Drawing.Size(748, 68);
            this.xlblPROJECTNEW_STANDARD_Section.TabIndex = 26;
            this.xlblPROJECTNEW_STANDARD_Section.TabStop = false;
            this.xlblPROJECTNEW_STANDARD_Section.Text = "xlblPROJECTNEW_STANDARD_Section";
            // 
            // xcboPROJECTNEW_STANDARD_CatalogSection
            // 
            this.xcboPROJECTNEW_STANDARD_CatalogSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcboPROJECTNEW_STANDARD_CatalogSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xcboPROJECTNEW_STANDARD_CatalogSection.FormattingEnabled = true;
            this.xcboPROJECTNEW_STANDARD_CatalogSection.Location = new System.Drawing.Point(196, 40);
            this.xcboPROJECTNEW_STANDARD_CatalogSection.Name = "xcboPROJECTNEW_STANDARD_CatalogSection";
            this.xcboPROJECTNEW_STANDARD_CatalogSection.Size = new System.Drawing.Size(544, 25);
            this.xcboPROJECTNEW_STANDARD_CatalogSection.TabIndex = 26;
            // 
            // lblPROJECTNEW_STANDARD_CatalogSection
            // 
            this.lblPROJECTNEW_STANDARD_CatalogSection.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_CatalogSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPROJECTNEW_STANDARD_CatalogSection.Location = new System.Drawing.Point(8, 44);
            this.lblPROJECTNEW_STANDARD_CatalogSection.Name = "lblPROJECTNEW_STANDARD_CatalogSection";
            this.lblPROJECTNEW_STANDARD_CatalogSection.Size = new System.Drawing.Size(56, 17);
            this.lblPROJECTNEW_STANDARD_CatalogSection.TabIndex = 25;
            this.lblPROJECTNEW_STANDARD_CatalogSection.Text = "Catalog";
            // 
            // xcboPROJECTNEW_STANDARD_TemplateSection
            // 
            this.xcboPROJECTNEW_STANDARD_TemplateSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcboPROJECTNEW_STANDARD_TemplateSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xcboPROJECTNEW_STANDARD_TemplateSection.FormattingEnabled = true;
            this.xcboPROJECTNEW_STANDARD_TemplateSection.Location = new System.Drawing.Point(196, 16);
            this.xcboPROJECTNEW_STANDARD_TemplateSection.Name = "xcboPROJECTNEW_STANDARD_TemplateSection";
            this.xcboPROJECTNEW_STANDARD_TemplateSection.Size = new System.Drawing.Size(544, 25);
            this.xcboPROJECTNEW_STANDARD_TemplateSection.TabIndex = 24;
            // 
            // lblPROJECTNEW_STANDARD_TemplateSection
            // 
            this.lblPROJECTNEW_STANDARD_TemplateSection.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_TemplateSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPROJECTNEW_STANDARD_TemplateSection.Location = new System.Drawing.Point(8, 20);
            this.lblPROJECTNEW_STANDARD_TemplateSection.Name = "lblPROJECTNEW_STANDARD_TemplateSection";
            this.lblPROJECTNEW_STANDARD_TemplateSection.Size = new System.Drawing.Size(67, 17);
            this.lblPROJECTNEW_STANDARD_TemplateSection.TabIndex = 23;
            this.lblPROJECTNEW_STANDARD_TemplateSection.Text = "Template";
            // 
            // lblPROJECTNEW_STANDARD_Participants
            // 
            this.lblPROJECTNEW_STANDARD_Participants.Controls.Add(this.cboPROJECTNEW_STANDARD_ParticipantManager);
            this.lblPROJECTNEW_STANDARD_Participants.Controls.Add(this.lblPROJECTNEW_STANDARD_ParticipantManager);
            this.lblPROJECTNEW_STANDARD_Participants.Controls.Add(this.cboPROJECTNEW_STANDARD_ParticipantContractor);
            this.lblPROJECTNEW_STANDARD_Participants.Controls.Add(this.lblPROJECTNEW_STANDARD_ParticipantContractor);
            this.lblPROJECTNEW_STANDARD_Participants.Controls.Add(this.cboPROJECTNEW_STANDARD_ParticipantClient);
            this.lblPROJECTNEW_STANDARD_Participants.Controls.Add(this.lblPROJECTNEW_STANDARD_ParticipantClient);
            this.lblPROJECTNEW_STANDARD_Participants.Enabled = false;
            this.lblPROJECTNEW_STANDARD_Participants.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPROJECTNEW_STANDARD_Participants.Location = new System.Drawing.Point(4, 100);
            this.lblPROJECTNEW_STANDARD_Participants.Name = "lblPROJECTNEW_STANDARD_Participants";
            this.lblPROJECTNEW_STANDARD_Participants.Size = new System.Drawing.Size(748, 92);
            this.lblPROJECTNEW_STANDARD_Participants.TabIndex = 25;
            this.lblPROJECTNEW_STANDARD_Participants.TabStop = false;
            this.lblPROJECTNEW_STANDARD_Participants.Text = "lblPROJECTNEW_STANDARD_Participants";
            // 
            // cboPROJECTNEW_STANDARD_ParticipantManager
            // 
            this.cboPROJECTNEW_STANDARD_ParticipantManager.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPROJECTNEW_STANDARD_ParticipantManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPROJECTNEW_STANDARD_ParticipantManager.FormattingEnabled = true;
            this.cboPROJECTNEW_STANDARD_ParticipantManager.Location = new System.Drawing.Point(196, 64);
            this.cboPROJECTNEW_STANDARD_ParticipantManager.Name = "cboPROJECTNEW_STANDARD_ParticipantManager";
            this.cboPROJECTNEW_STANDARD_ParticipantManager.Size = new System.Drawing.Size(544, 25);
            this.cboPROJECTNEW_STANDARD_ParticipantManager.TabIndex = 26;
            // 
            // lblPROJECTNEW_STANDARD_ParticipantManager
            // 
            this.lblPROJECTNEW_STANDARD_ParticipantManager.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_ParticipantManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPROJECTNEW_STANDARD_ParticipantManager.Location = new System.Drawing.Point(8, 68);
            this.lblPROJECTNEW_STANDARD_ParticipantManager.Name = "lblPROJECTNEW_STANDARD_ParticipantManager";
            this.lblPROJECTNEW_STANDARD_ParticipantManager.Size = new System.Drawing.Size(64, 17);
            this.lblPROJECTNEW_STANDARD_ParticipantManager.TabIndex = 25;
            this.lblPROJECTNEW_STANDARD_ParticipantManager.Text = "Manager";
            // 
            // cboPROJECTNEW_STANDARD_ParticipantContractor
            // 
            this.cboPROJECTNEW_STANDARD_ParticipantContractor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPROJECTNEW_STANDARD_ParticipantContractor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPROJECTNEW_STANDARD_ParticipantContractor.FormattingEnabled = true;
            this.cboPROJECTNEW_STANDARD_ParticipantContractor.Location = new System.Drawing.Point(196, 40);
            this.cboPROJECTNEW_STANDARD_ParticipantContractor.Name = "cboPROJECTNEW_STANDARD_ParticipantContractor";
            this.cboPROJECTNEW_STANDARD_ParticipantContractor.Size = new System.Drawing.Size(544, 25);
            this.cboPROJECTNEW_STANDARD_ParticipantContractor.TabIndex = 24;
            // 
            // lblPROJECTNEW_STANDARD_ParticipantContractor
            // 
            this.lblPROJECTNEW_STANDARD_ParticipantContractor.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_ParticipantContractor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPROJECTNEW_STANDARD_ParticipantContractor.Location = new System.Drawing.Point(8, 44);
            this.lblPROJECTNEW_STANDARD_ParticipantContractor.Name = "lblPROJECTNEW_STANDARD_ParticipantContractor";
            this.lblPROJECTNEW_STANDARD_ParticipantContractor.Size = new System.Drawing.Size(74, 17);
            this.lblPROJECTNEW_STANDARD_ParticipantContractor.TabIndex = 23;
            this.lblPROJECTNEW_STANDARD_ParticipantContractor.Text = "Contractor";
            // 
            // cboPROJECTNEW_STANDARD_ParticipantClient
            // 
            this.cboPROJECTNEW_STANDARD_ParticipantClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPROJECTNEW_STANDARD_ParticipantClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPROJECTNEW_STANDARD_ParticipantClient.FormattingEnabled = true;
            this.cboPROJECTNEW_STANDARD_ParticipantClient.Location = new System.Drawing.Point(196, 16);
            this.cboPROJECTNEW_STANDARD_ParticipantClient.Name = "cboPROJECTNEW_STANDARD_ParticipantClient";
            this.cboPROJECTNEW_STANDARD_ParticipantClient.Size = new System.Drawing.Size(544, 25);
            this.cboPROJECTNEW_STANDARD_ParticipantClient.TabIndex = 22;
            // 
            // lblPROJECTNEW_STANDARD_ParticipantClient
            // 
            this.lblPROJECTNEW_STANDARD_ParticipantClient.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_ParticipantClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPROJECTNEW_STANDARD_ParticipantClient.Location = new System.Drawing.Point(8, 20);
            this.lblPROJECTNEW_STANDARD_ParticipantClient.Name = "lblPROJECTNEW_STANDARD_ParticipantClient";
            this.lblPROJECTNEW_STANDARD_ParticipantClient.Size = new System.Drawing.Size(43, 17);
            this.lblPROJECTNEW_STANDARD_ParticipantClient.TabIndex = 21;
            this.lblPROJECTNEW_STANDARD_ParticipantClient.Text = "Client";
            // 
            // lblPROJECTNEW_STANDARD_Standard
            // 
            this.lblPROJECTNEW_STANDARD_Standard.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_Standard.Location = new System.Drawing.Point(12, 76);
            this.lblPROJECTNEW_STANDARD_Standard.Name = "lblPROJECTNEW_STANDARD_Standard";
            this.lblPROJECTNEW_STANDARD_Standard.Size = new System.Drawing.Size(66, 17);
            this.lblPROJECTNEW_STANDARD_Standard.TabIndex = 23;
            this.lblPROJECTNEW_STANDARD_Standard.Text = "Standard";
            // 
            // cboPROJECTNEW_STANDARD_Language
            // 
            this.cboPROJECTNEW_STANDARD_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPROJECTNEW_STANDARD_Language.FormattingEnabled = true;
            this.cboPROJECTNEW_STANDARD_Language.Location = new System.Drawing.Point(200, 48);
            this.cboPROJECTNEW_STANDARD_Language.Name = "cboPROJECTNEW_STANDARD_Language";
            this.cboPROJECTNEW_STANDARD_Language.Size = new System.Drawing.Size(544, 24);
            this.cboPROJECTNEW_STANDARD_Language.TabIndex = 22;
            // 
            // lblPROJECTNEW_STANDARD_Language
            // 
            this.lblPROJECTNEW_STANDARD_Language.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_Language.Location = new System.Drawing.Point(12, 52);
            this.lblPROJECTNEW_STANDARD_Language.Name = "lblPROJECTNEW_STANDARD_Language";
            this.lblPROJECTNEW_STANDARD_Language.Size = new System.Drawing.Size(72, 17);
            this.lblPROJECTNEW_STANDARD_Language.TabIndex = 21;
            this.lblPROJECTNEW_STANDARD_Language.Text = "Language";
            // 
            // cboPROJECTNEW_STANDARD_Country
            // 
            this.cboPROJECTNEW_STANDARD_Country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPROJECTNEW_STANDARD_Country.FormattingEnabled = true;
            this.cboPROJECTNEW_STANDARD_Country.Location = new System.Drawing.Point(200, 24);
            this.cboPROJECTNEW_STANDARD_Country.Name = "cboPROJECTNEW_STANDARD_Country";
            this.cboPROJECTNEW_STANDARD_Country.Size = new System.Drawing.Size(544, 24);
            this.cboPROJECTNEW_STANDARD_Country.TabIndex = 20;
            // 
            // lblPROJECTNEW_STANDARD_Country
            // 
            this.lblPROJECTNEW_STANDARD_Country.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_Country.Location = new System.Drawing.Point(12, 28);
            this.lblPROJECTNEW_STANDARD_Country.Name = "lblPROJECTNEW_STANDARD_Country";
            this.lblPROJECTNEW_STANDARD_Country.Size = new System.Drawing.Size(57, 17);
            this.lblPROJECTNEW_STANDARD_Country.TabIndex = 19;
            this.lblPROJECTNEW_STANDARD_Country.Text = "Country";
            // 
            // txtPROJECTNEW_STANDARD_ProjectName
            // 
            this.txtPROJECTNEW_STANDARD_ProjectName.Location = new System.Drawing.Point(200, 0);
            this.txtPROJECTNEW_STANDARD_ProjectName.MaxLength = 100;
            this.txtPROJECTNEW_STANDARD_ProjectName.Name = "txtPROJECTNEW_STANDARD_ProjectName";
            this.txtPROJECTNEW_STANDARD_ProjectName.Size = new System.Drawing.Size(280, 22);
            this.txtPROJECTNEW_STANDARD_ProjectName.TabIndex = 18;
            // 
            // lblPROJECTNEW_STANDARD_ProjectName
            // 
            this.lblPROJECTNEW_STANDARD_ProjectName.AutoSize = true;
            this.lblPROJECTNEW_STANDARD_ProjectName.Location = new System.Drawing.Point(12, 4);
            this.lblPROJECTNEW_STANDARD_ProjectName.Name = "lblPROJECTNEW_STANDARD_ProjectName";
            this.lblPROJECTNEW_STANDARD_ProjectName.Size = new System.Drawing.Size(91, 17);
            this.lblPROJECTNEW_STANDARD_ProjectName.TabIndex = 17;
            this.lblPROJECTNEW_STANDARD_ProjectName.Text = "ProjectName";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ultraTabPageControl5.Size = new System.Drawing.Size(760, 415);
            // 
            // tabPagePresetsOBJECTNEW
            // 
            this.tabPagePresetsOBJECTNEW.Controls.Add(this.layoutPanelPresets);
            this.tabPagePresetsOBJECTNEW.Location = new System.Drawing.Point(1, 24);
            this.tabPagePresetsOBJECTNEW.Name = "tabPagePresetsOBJECTNEW";
            this.tabPagePresetsOBJECTNEW.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tabPagePresetsOBJECTNEW.Size = new System.Drawing.Size(760, 415);
            // 
            // layoutPanelPresets
            // 
            this.layoutPanelPresets.ColumnCount = 2;
            this.layoutPanelPresets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.layoutPanelPresets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.layoutPanelPresets.Controls.Add(this.groupBoxPresets, 0, 0);
            this.layoutPanelPresets.Controls.Add(this.groupBoxPreview, 1, 0);
            this.layoutPanelPresets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanelPresets.Location = new System.Drawing.Point(0, 10);
            this.layoutPanelPresets.Name = "layoutPanelPresets";
            this.layoutPanelPresets.RowCount = 1;
            this.layoutPanelPresets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanelPresets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.layoutPanelPresets.Size = new System.Drawing.Size(760, 405);
            this.layoutPanelPresets.TabIndex = 0;
            // 
            // groupBoxPresets
            // 
            this.groupBoxPresets.Controls.Add(this.panelPresets);
            this.groupBoxPresets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPresets.Location = new System.Drawing.Point(3, 3);
            this.groupBoxPresets.Name = "groupBoxPresets";
            this.groupBoxPresets.Size = new System.Drawing.Size(450, 399);
            this.groupBoxPresets.TabIndex = 0;
            this.groupBoxPresets.Text = "Preset";
            // 
            // panelPresets
            // 
            this.panelPresets.Controls.Add(this.btnDeletePreset);
            this.panelPresets.Controls.Add(this.boxPresets);
            this.panelPresets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPresets.Location = new System.Drawing.Point(3, 19);
            this.panelPresets.Name = "panelPresets";
            this.panelPresets.Size = new System.Drawing.Size(444, 377);
            this.panelPresets.TabIndex = 0;
            // 
            // btnDeletePreset
            // 
            this.btnDeletePreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeletePreset.Enabled = false;
            this.btnDeletePreset.Image = global::TORLATIX.App.WinCan.VX.Properties.Resources.delete2;
            this.btnDeletePreset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeletePreset.Location = new System.Drawing.Point(294, 344);
            this.btnDeletePreset.Name = "btnDeletePreset";
            this.btnDeletePreset.Size = new System.Drawing.Size(147, 28);
            this.btnDeletePreset.TabIndex = 15;
            this.btnDeletePreset.Text = "Left,Right,Bottom,Top";
            this.btnDeletePreset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeletePreset.UseVisualStyleBackColor = true;
            // 
            // boxPresets
            // 
            this.boxPresets.Dock = System.Windows.Forms.DockStyle.Top;
            this.boxPresets.FormattingEnabled = true;
            this.boxPresets.ItemHeight = 16;
            this.boxPresets.Items.AddRange(new object[] {
            "Reference",
            "B",
            "BC",
            "BCT"});
            this.boxPresets.Location = new System.Drawing.Point(0, 0);
            this.boxPresets.Name = "boxPresets";
            this.boxPresets.Size = new System.Drawing.Size(444, 340);
            this.boxPresets.TabIndex = 0;
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.Controls.Add(this.tabControlPreview);
            this.groupBoxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPreview.Location = new System.Drawing.Point(459, 3);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.groupBoxPreview.Size = new System.Drawing.Size(298, 399);
            this.groupBoxPreview.TabIndex = 1;
            this.groupBoxPreview.Text = "Preview";
            // 
            // tabControlPreview
            // 
            this.tabControlPreview.Controls.Add(this.ultraTabSharedControlsPage6);
            this.tabControlPreview.Controls.Add(this.tabPage3D);
            this.tabControlPreview.Controls.Add(this.tabPageText);
            this.tabControlPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControlPreview.Location = new System.Drawing.Point(3, 19);
            this.tabControlPreview.Name = "tabControlPreview";
            this.tabControlPreview.SharedControlsPage = this.ultraTabSharedControlsPage6;
            this.tabControlPreview.Size = new System.Drawing.Size(292, 372);
            this.tabControlPreview.TabIndex = 0;
            this.tabControlPreview.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            ultraTab1.Key = "TabText";
            ultraTab1.TabPage = this.tabPageText;
            ultraTab1.Text = "Text";
            ultraTab3.Key = "Tab3D";
            ultraTab3.TabPage = this.tabPage3D;
            ultraTab3.Text = "3D Preview";
            this.tabControlPreview.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab3});
            // 
            // ultraTabSharedControlsPage6
            // 
            this.ultraTabSharedControlsPage6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage6.Name = "ultraTabSharedControlsPage6";
            this.ultraTabSharedControlsPage6.Size = new System.Drawing.Size(288, 345);
            // 
            // tabPageManholePartsOBJECTNEW
            // 
            this.tabPageManholePartsOBJECTNEW.Controls.Add(this.layoutPanelManholeParts);
            this.tabPageManholePartsOBJECTNEW.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPageManholePartsOBJECTNEW.Name = "tabPageManholePartsOBJECTNEW";
            this.tabPageManholePartsOBJECTNEW.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tabPageManholePartsOBJECTNEW.Size = new System.Drawing.Size(760, 415);
            // 
            // layoutPanelManholeParts
            // 
            this.layoutPanelManholeParts.ColumnCount = 1;
            this.layoutPanelManholeParts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelManholeParts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.layoutPanelManholeParts.Controls.Add(this.groupBoxManholeParts, 0, 0);
            this.layoutPanelManholeParts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanelManholeParts.Location = new System.Drawing.Point(0, 10);
            this.layoutPanelManholeParts.Name = "layoutPanelManholeParts";
            this.layoutPanelManholeParts.RowCount = 1;
            this.layoutPanelManholeParts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelManholeParts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.layoutPanelManholeParts.Size = new System.Drawing.Size(760, 405);
            this.layoutPanelManholeParts.TabIndex = 0;
            // 
            // groupBoxManholeParts
            // 
            this.groupBoxManholeParts.Controls.Add(this.panelManholeParts);
            this.groupBoxManholeParts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxManholeParts.Location = new System.Drawing.Point(3, 3);
            this.groupBoxManholeParts.Name = "groupBoxManholeParts";
            this.groupBoxManholeParts.Size = new System.Drawing.Size(760, 405);
            this.groupBoxManholeParts.TabIndex = 1;
            this.groupBoxManholeParts.Text = "Manhole parts";
            // 
            // panelManholeParts
            // 
            this.panelManholeParts.Controls.Add(this.checkedListManholeParts);
            this.panelManholeParts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelManholeParts.Location = new System.Drawing.Point(3, 19);
            this.panelManholeParts.Name = "panelManholeParts";
            this.panelManholeParts.Size = new System.Drawing.Size(754, 383);
            this.panelManholeParts.TabIndex = 0;
            // 
            // checkedListManholeParts
            // 
            this.checkedListManholeParts.CheckOnClick = true;
            this.checkedListManholeParts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListManholeParts.FormattingEnabled = true;
            this.checkedListManholeParts.Items.AddRange(new object[] {
            "iClosingSlab",
            "iNeck",
            "iRing",
            "iBase",
            "iCone"});
            this.checkedListManholeParts.Location = new System.Drawing.Point(0, 0);
            this.checkedListManholeParts.Name = "checkedListManholeParts";
            this.checkedListManholeParts.Size = new System.Drawing.Size(754, 383);
            this.checkedListManholeParts.TabIndex = 0;
            // 
            // tabPageInOutletsOBJECTNEW
            // 
            this.tabPageInOutletsOBJECTNEW.Controls.Add(this.layoutPanelInOutlets);
            this.tabPageInOutletsOBJECTNEW.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPageInOutletsOBJECTNEW.Name = "tabPageInOutletsOBJECTNEW";
            this.tabPageInOutletsOBJECTNEW.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tabPageInOutletsOBJECTNEW.Size = new System.Drawing.Size(760, 415);
            // 
            // layoutPanelInOutlets
            // 
            this.layoutPanelInOutlets.ColumnCount = 2;
            this.layoutPanelInOutlets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.layoutPanelInOutlets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanelInOutlets.Controls.Add(this.numUpDownOutlets, 1, 1);
            this.layoutPanelInOutlets.Controls.Add(this.labelInlets, 0, 0);
            this.layoutPanelInOutlets.Controls.Add(this.labelOutlets, 0, 1);
            this.layoutPanelInOutlets.Controls.Add(this.numUpDownInlets, 1, 0);
            this.layoutPanelInOutlets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanelInOutlets.Location = new System.Drawing.Point(0, 10);
            this.layoutPanelInOutlets.Name = "layoutPanelInOutlets";
            this.layoutPanelInOutlets.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.layoutPanelInOutlets.RowCount = 3;
            this.layoutPanelInOutlets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.layoutPanelInOutlets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.layoutPanelInOutlets.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelInOutlets.Size = new System.Drawing.Size(760, 405);
            this.layoutPanelInOutlets.TabIndex = 1;
            // 
            // numUpDownOutlets
            // 
            this.numUpDownOutlets.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numUpDownOutlets.Location = new System.Drawing.Point(203, 54);
            this.numUpDownOutlets.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDownOutlets.Name = "numUpDownOutlets";
            this.numUpDownOutlets.Size = new System.Drawing.Size(300, 22);
            this.numUpDownOutlets.TabIndex = 4;
            this.numUpDownOutlets.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelInlets
            // 
            this.labelInlets.AutoSize = true;
            this.labelInlets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInlets.Location = new System.Drawing.Point(3, 20);
            this.labelInlets.Name = "labelInlets";
            this.labelInlets.Size = new System.Drawing.Size(194, 30);
            this.labelInlets.TabIndex = 1;
            this.labelInlets.Text = "labelInlets";
            this.labelInlets.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOutlets
            // 
            this.labelOutlets.AutoSize = true;
            this.labelOutlets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOutlets.Location = new System.Drawing.Point(3, 50);
            this.labelOutlets.Name = "labelOutlets";
            this.labelOutlets.Size = new System.Drawing.Size(194, 30);
            this.labelOutlets.TabIndex = 2;
            this.labelOutlets.Text = "labelOutlets";
            this.labelOutlets.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numUpDownInlets
            // 
            this.numUpDownInlets.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numUpDownInlets.Location = new System.Drawing.Point(203, 24);
            this.numUpDownInlets.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDownInlets.Name = "numUpDownInlets";
            this.numUpDownInlets.Size = new System.Drawing.Size(300, 22);
            this.numUpDownInlets.TabIndex = 3;
            this.numUpDownInlets.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // panSummary
            // 
            this.panSummary.Location = new System.Drawing.Point(-10000, -10000);
            this.panSummary.Name = "panSummary";
            this.panSummary.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panSummary.Size = new System.Drawing.Size(760, 415);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.ultraTabControl1);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(1, 24);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(764, 442);
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage4);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl7);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage4;
            this.ultraTabControl1.Size = new System.Drawing.Size(764, 442);
            this.ultraTabControl1.TabIndex = 1;
            ultraTab11.TabPage = this.ultraTabPageControl7;
            ultraTab11.Text = "Summary";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab11});
            // 
            // ultraTabSharedControlsPage4
            // 
            this.ultraTabSharedControlsPage4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage4.Name = "ultraTabSharedControlsPage4";
            this.ultraTabSharedControlsPage4.Size = new System.Drawing.Size(760, 415);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.tabLOGIN);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(764, 442);
            // 
            // tabLOGIN
            // 
            this.tabLOGIN.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tabLOGIN.Controls.Add(this.ultraTabPageControl3);
            this.tabLOGIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLOGIN.Location = new System.Drawing.Point(0, 0);
            this.tabLOGIN.Name = "tabLOGIN";
            this.tabLOGIN.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tabLOGIN.Size = new System.Drawing.Size(764, 442);
            this.tabLOGIN.TabIndex = 0;
            ultraTab2.Key = "LOGIN";
            ultraTab2.TabPage = this.ultraTabPageControl3;
            ultraTab2.Text = "LOGIN";
            this.tabLOGIN.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2});
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(760, 415);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.tabPROJECTNEW);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(764, 442);
            // 
            // tabPROJECTNEW
            // 
            this.tabPROJECTNEW.Controls.Add(this.ultraTabSharedControlsPage3);
            this.tabPROJECTNEW.Controls.Add(this.ultraTabPageControl4);
            this.tabPROJECTNEW.Controls.Add(this.ultraTabPageControl5);
            this.tabPROJECTNEW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPROJECTNEW.Location = new System.Drawing.Point(0, 0);
            this.tabPROJECTNEW.Name = "tabPROJECTNEW";
            this.tabPROJECTNEW.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.tabPROJECTNEW.Size = new System.Drawing.Size(764, 442);
            this.tabPROJECTNEW.TabIndex = 0;
            ultraTab6.Key = "STANDARD";
            ultraTab6.TabPage = this.ultraTabPageControl4;
            ultraTab6.Text = "STANDARD";
            ultraTab7.Key = "BLOCKADJACENTID";
            ultraTab7.TabPage = this.ultraTabPageControl5;
            ultraTab7.Text = "CATALOG";
            this.tabPROJECTNEW.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab6,
            ultraTab7});
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(760, 415);
            // 
            // tabPageOBJECTNEW
            // 
            this.tabPageOBJECTNEW.Controls.Add(this.tabMANHOLENEW);
            this.tabPageOBJECTNEW.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPageOBJECTNEW.Name = "tabPageOBJECTNEW";
            this.tabPageOBJECTNEW.Size = new System.Drawing.Size(764, 442);
            // 
            // tabMANHOLENEW
            // 
            this.tabMANHOLENEW.Controls.Add(this.ultraTabSharedControlsPage5);
            this.tabMANHOLENEW.Controls.Add(this.tabPagePresetsOBJECTNEW);
            this.tabMANHOLENEW.Controls.Add(this.tabPageManholePartsOBJECTNEW);
            this.tabMANHOLENEW.Controls.Add(this.tabPageInOutletsOBJECTNEW);
            this.tabMANHOLENEW.Controls.Add(this.panSummary);
            this.tabMANHOLENEW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMANHOLENEW.Location = new System.Drawing.Point(0, 0);
            this.tabMANHOLENEW.Name = "tabMANHOLENEW";
            this.tabMANHOLENEW.SharedControlsPage = this.ultraTabSharedControlsPage5;
            this.tabMANHOLENEW.Size = new System.Drawing.Size(764, 442);
            this.tabMANHOLENEW.TabIndex = 2;
            ultraTab4.Key = "PRESETS";
            ultraTab4.TabPage = this.tabPagePresetsOBJECTNEW;
            ultraTab4.Text = "PRESETS";
            ultraTab5.Key = "PARTS";
            ultraTab5.TabPage = this.tabPageManholePartsOBJECTNEW;
            ultraTab5.Text = "MANHOLEPARTS";
            ultraTab13.Key = "INOUTLETS";
            ultraTab13.TabPage = this.tabPageInOutletsOBJECTNEW;
            ultraTab13.Text = "OUTLETS";
            ultraTab14.Key = "BLOCKADJACENTID";
            ultraTab14.TabPage = this.panSummary;
            ultraTab14.Text = "CATALOG";
            this.tabMANHOLENEW.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4,
            ultraTab5,
            ultraTab13,
            ultraTab14});
            // 
            // ultraTabSharedControlsPage5
            // 
            this.ultraTabSharedControlsPage5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage5.Name = "ultraTabSharedControlsPage5";
            this.ultraTabSharedControlsPage5.Size = new System.Drawing.Size(760, 415);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabMain.Controls.Add(this.ultraTabPageControl1);
            this.tabMain.Controls.Add(this.ultraTabPageControl2);
            this.tabMain.Controls.Add(this.ultraTabPageControl6);
            this.tabMain.Controls.Add(this.tabPageOBJECTNEW);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabMain.Size = new System.Drawing.Size(768, 469);
            this.tabMain.TabIndex = 0;
            ultraTab12.TabPage = this.ultraTabPageControl6;
            ultraTab12.Text = "Summary";
            ultraTab8.Key = "LOGIN";
            ultraTab8.TabPage = this.ultraTabPageControl1;
            ultraTab8.Text = "LOGIN";
            ultraTab9.Key = "NEW PROJECT";
            ultraTab9.TabPage = this.ultraTabPageControl2;
            ultraTab9.Text = "NEW PROJECT";
            ultraTab10.Key = "OBJECT";
            ultraTab10.TabPage = this.tabPageOBJECTNEW;
            ultraTab10.Text = "OBJECT";
            this.tabMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab12,
            ultraTab8,
            ultraTab9,
            ultraTab10});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(764, 442);
            // 
            // VXWizardPanels
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(768, 469);
            this.ControlBox = false;
            this.Controls.Add(this.tabMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(774, 502);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(774, 502);
            this.Name = "VXWizardPanels";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "==========";
            this.tabPageText.ResumeLayout(false);
            this.panelPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPreview)).EndInit();
            this.tabPage3D.ResumeLayout(false);
            this.ultraTabPageControl7.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.xlblPROJECTNEW_STANDARD_Manhole.ResumeLayout(false);
            this.xlblPROJECTNEW_STANDARD_Manhole.PerformLayout();
            this.xlblPROJECTNEW_STANDARD_Lateral.ResumeLayout(false);
            this.xlblPROJECTNEW_STANDARD_Lateral.PerformLayout();
            this.xlblPROJECTNEW_STANDARD_Section.ResumeLayout(false);
            this.xlblPROJECTNEW_STANDARD_Section.PerformLayout();
            this.lblPROJECTNEW_STANDARD_Participants.ResumeLayout(false);
            this.lblPROJECTNEW_STANDARD_Participants.PerformLayout();
            this.tabPagePresetsOBJECTNEW.ResumeLayout(false);
            this.layoutPanelPresets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPresets)).EndInit();
            this.groupBoxPresets.ResumeLayout(false);
            this.panelPresets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPreview)).EndInit();
            this.groupBoxPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlPreview)).EndInit();
            this.tabControlPreview.ResumeLayout(false);
            this.tabPageManholePartsOBJECTNEW.ResumeLayout(false);
            this.layoutPanelManholeParts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxManholeParts)).EndInit();
            this.groupBoxManholeParts.ResumeLayout(false);
            this.panelManholeParts.ResumeLayout(false);
            this.tabPageInOutletsOBJECTNEW.ResumeLayout(false);
            this.layoutPanelInOutlets.ResumeLayout(false);
            this.layoutPanelInOutlets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownOutlets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownInlets)).EndInit();
            this.ultraTabPageControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabLOGIN)).EndInit();
            this.tabLOGIN.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPROJECTNEW)).EndInit();
            this.tabPROJECTNEW.ResumeLayout(false);
            this.tabPageOBJECTNEW.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMANHOLENEW)).EndInit();
            this.tabMANHOLENEW.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraValidator1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
