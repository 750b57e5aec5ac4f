namespace TORLATIX.App.WinCan.VX
{
    partial class MetaForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane windowDockingArea5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("543387c8-adb4-41f2-8830-55cae29d48cc"));
            Infragistics.Win.UltraWinDock.DockableControlPane documentWindow9 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("19179ff8-41ae-436b-8318-0186b2081407"), new System.Guid("d4e17f40-5134-431f-9e23-649f37e1d4ab"), -1, new System.Guid("543387c8-adb4-41f2-8830-55cae29d48cc"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane windowDockingArea1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("9ba61c09-9914-4f7b-9ade-9a9185f3ea13"));
            Infragistics.Win.UltraWinDock.DockableControlPane documentWindow5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ed3319f1-bc1e-498e-9e10-cdcc05a3bd91"), new System.Guid("d4e17f40-5134-431f-9e23-649f37e1d4ab"), -1, new System.Guid("9ba61c09-9914-4f7b-9ade-9a9185f3ea13"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane documentWindow18 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("670d300a-cbfd-41c3-99f7-cd3a67b9e6e9"), new System.Guid("fcf443f9-7325-4f0c-923d-2afd71342eb0"), -1, new System.Guid("9ba61c09-9914-4f7b-9ade-9a9185f3ea13"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane windowDockingArea4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("fcf443f9-7325-4f0c-923d-2afd71342eb0"));
            this.contextMenuGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxMenuGraphNewObs = new System.Windows.Forms.ToolStripMenuItem();
            this.showInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._MetaFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MetaFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MetaFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MetaFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MetaFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.GridPARTICIPANT = new TORLATIX.App.WinCan.VX.GridContainer();
            this.GridOPERATOR = new TORLATIX.App.WinCan.VX.GridContainer();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow9 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.GridEQUIPMENT = new TORLATIX.App.WinCan.VX.GridContainer();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.contextMenuGraph.SuspendLayout();
            this.dockableWindow5.SuspendLayout();
            this.windowDockingArea3.SuspendLayout();
            this.dockableWindow9.SuspendLayout();
            this.windowDockingArea2.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GridPARTICIPANT
            // 
            this.GridPARTICIPANT.Color = System.Drawing.Color.LightSteelBlue;
            this.GridPARTICIPANT.EditOnly = false;
            this.GridPARTICIPANT.EFObjectType = null;
            this.GridPARTICIPANT.ListOnly = false;
            this.GridPARTICIPANT.Location = new System.Drawing.Point(0, 19);
            this.GridPARTICIPANT.Margin = new System.Windows.Forms.Padding(2);
            this.GridPARTICIPANT.Name = "GridPARTICIPANT";
            this.GridPARTICIPANT.ProgViewEditName = "PARTICIPANT-DEF_WXX-EDT";
            this.GridPARTICIPANT.ProgViewListName = "PARTICIPANT-DEF_WXX-LST";
            this.GridPARTICIPANT.Size = new System.Drawing.Size(1042, 257);
            this.GridPARTICIPANT.TabIndex = 36;
            // 
            // GridOPERATOR
            // 
            this.GridOPERATOR.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
            this.GridOPERATOR.EditOnly = false;
            this.GridOPERATOR.EFObjectType = null;
            this.GridOPERATOR.ListOnly = false;
            this.GridOPERATOR.Location = new System.Drawing.Point(0, 19);
            this.GridOPERATOR.Margin = new System.Windows.Forms.Padding(2);
            this.GridOPERATOR.Name = "GridOPERATOR";
            this.GridOPERATOR.ProgViewEditName = "OPERATOR-DEF_WXX-EDT";
            this.GridOPERATOR.ProgViewListName = "OPERATOR-DEF_WXX-LST";
            this.GridOPERATOR.Size = new System.Drawing.Size(480, 307);
            this.GridOPERATOR.TabIndex = 36;
            // 
            // dockManager
            // 
            this.dockManager.CompressUnpinnedTabs = false;
            appearance16.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            this.dockManager.DefaultGroupSettings.TabAreaAppearance = appearance16;
            appearance15.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance15.BackColor2 = System.Drawing.SystemColors.Control;
            appearance15.FontData.SizeInPoints = 10F;
            appearance15.ForeColor = System.Drawing.Color.Black;
            this.dockManager.DefaultPaneSettings.ActiveCaptionAppearance = appearance15;
            this.dockManager.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            appearance20.BackColor = System.Drawing.SystemColors.Control;
            appearance20.BackColor2 = System.Drawing.SystemColors.Control;
            appearance20.FontData.SizeInPoints = 9F;
            appearance20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance20.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dockManager.DefaultPaneSettings.Appearance = appearance20;
            appearance19.FontData.SizeInPoints = 10F;
            appearance19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dockManager.DefaultPaneSettings.CaptionAppearance = appearance19;
            appearance21.BackColor = System.Drawing.Color.LightSteelBlue;
            this.dockManager.DefaultPaneSettings.PaneAppearance = appearance21;
            windowDockingArea5.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            windowDockingArea5.DockedBefore = new System.Guid("9ba61c09-9914-4f7b-9ade-9a9185f3ea13");
            // 
            // 
            // 
            documentWindow9.Control = this.GridPARTICIPANT;
            documentWindow9.Key = "KeyDockableControlPane";
            documentWindow9.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 240, 184);
            documentWindow9.Size = new System.Drawing.Size(125, 100);
            documentWindow9.Text = "LIST";
            windowDockingArea5.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockableControlPane[] {
            documentWindow9});
            windowDockingArea5.Size = new System.Drawing.Size(1042, 276);
            windowDockingArea1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            windowDockingArea1.DockedBefore = new System.Guid("fcf443f9-7325-4f0c-923d-2afd71342eb0");
            // 
            // 
            // 
            documentWindow5.Control = this.GridOPERATOR;
            documentWindow5.Key = "DockableControlPane1";
            documentWindow5.OriginalControlBounds = new System.Drawing.Rectangle(656, 0, 144, 128);
            documentWindow5.Size = new System.Drawing.Size(92, 115);
            documentWindow5.Text = "LIST OPERATOR";
            // 
            // 
            // 
            documentWindow18.Control = this.GridEQUIPMENT;
            documentWindow18.Key = "DockableControlPane2";
            documentWindow18.OriginalControlBounds = new System.Drawing.Rectangle(440, 0, 244, 236);
            documentWindow18.Size = new System.Drawing.Size(107, 100);
            documentWindow18.Text = "List";
            windowDockingArea1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockableControlPane[] {
            documentWindow5,
            documentWindow18});
            windowDockingArea1.SelectedTabIndex = 1;
            windowDockingArea1.Size = new System.Drawing.Size(1042, 326);
            windowDockingArea1.UnfilledSize = new System.Drawing.Size(1042, 181);
            windowDockingArea4.FloatingLocation = new System.Drawing.Point(2268, 587);
            windowDockingArea4.Size = new System.Drawing.Size(1042, 48);
            windowDockingArea4.UnfilledSize = new System.Drawing.Size(100, 100);
            this.dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            windowDockingArea5,
            windowDockingArea1,
            windowDockingArea4});
            this.dockManager.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.TabShapeAndPinButtons;
            this.dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.SolidRectangle;
            this.dockManager.HostControl = this;
            this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.ConstrainSiblings;
            this.dockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2008;
            // 
            // _MetaFormUnpinnedTabAreaLeft
            // 
            this._MetaFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._MetaFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MetaFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._MetaFormUnpinnedTabAreaLeft.Margin = new System.Windows.Forms.Padding(2);
            this._MetaFormUnpinnedTabAreaLeft.Name = "_MetaFormUnpinnedTabAreaLeft";
            this._MetaFormUnpinnedTabAreaLeft.Owner = this.dockManager;
            this._MetaFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 607);
            this._MetaFormUnpinnedTabAreaLeft.TabIndex = 26;
            // 
            // _MetaFormUnpinnedTabAreaRight
            // 
            this._MetaFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._MetaFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MetaFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1042, 0);
            this._MetaFormUnpinnedTabAreaRight.Margin = new System.Windows.Forms.Padding(2);
            this._MetaFormUnpinnedTabAreaRight.Name = "_MetaFormUnpinnedTabAreaRight";
            this._MetaFormUnpinnedTabAreaRight.Owner = this.dockManager;
            this._MetaFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 607);
            this._MetaFormUnpinnedTabAreaRight.TabIndex = 27;
            // 
            // _MetaFormUnpinnedTabAreaTop
            // 
            this._MetaFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._MetaFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MetaFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._MetaFormUnpinnedTabAreaTop.Margin = new System.Windows.Forms.Padding(2);
            this._MetaFormUnpinnedTabAreaTop.Name = "_MetaFormUnpinnedTabAreaTop";
            this._MetaFormUnpinnedTabAreaTop.Owner = this.dockManager;
            this._MetaFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1042, 0);
            this._MetaFormUnpinnedTabAreaTop.TabIndex = 28;
            // 
            // _MetaFormUnpinnedTabAreaBottom
            // 
            this._MetaFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._MetaFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MetaFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 607);
            this._MetaFormUnpinnedTabAreaBottom.Margin = new System.Windows.Forms.Padding(2);
            this._MetaFormUnpinnedTabAreaBottom.Name = "_MetaFormUnpinnedTabAreaBottom";
            this._MetaFormUnpinnedTabAreaBottom.Owner = this.dockManager;
            this._MetaFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1042, 0);
            this._MetaFormUnpinnedTabAreaBottom.TabIndex = 29;
            // 
            // _MetaFormAutoHideControl
            // 
            this._MetaFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MetaFormAutoHideControl.Location = new System.Drawing.Point(0, 21);
            this._MetaFormAutoHideControl.Margin = new System.Windows.Forms.Padding(2);
            this._MetaFormAutoHideControl.Name = "_MetaFormAutoHideControl";
            this._MetaFormAutoHideControl.Owner = this.dockManager;
            this._MetaFormAutoHideControl.Size = new System.Drawing.Size(1046, 11);
            this._MetaFormAutoHideControl.TabIndex = 30;
            // 
            // contextMenuGraph
            // 
            this.contextMenuGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxMenuGraphNewObs,
            this.showInformationToolStripMenuItem});
            this.contextMenuGraph.Name = "contextMenuGraph";
            this.contextMenuGraph.Size = new System.Drawing.Size(197, 52);
            // 
            // cntxMenuGraphNewObs
            // 
            this.cntxMenuGraphNewObs.Name = "cntxMenuGraphNewObs";
            this.cntxMenuGraphNewObs.Size = new System.Drawing.Size(196, 24);
            this.cntxMenuGraphNewObs.Text = "&add point of interest";
            // 
            // showInformationToolStripMenuItem
            // 
            this.showInformationToolStripMenuItem.Name = "showInformationToolStripMenuItem";
            this.showInformationToolStripMenuItem.Size = new System.Drawing.Size(196, 24);
            this.showInformationToolStripMenuItem.Text = "show information";
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.GridPARTICIPANT);
            this.dockableWindow5.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow5.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.dockManager;
            this.dockableWindow5.Size = new System.Drawing.Size(1042, 276);
            this.dockableWindow5.TabIndex = 38;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Controls.Add(this.dockableWindow5);
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea3.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.dockManager;
            this.windowDockingArea3.Size = new System.Drawing.Size(1042, 281);
            this.windowDockingArea3.TabIndex = 37;
            // 
            // dockableWindow9
            // 
            this.dockableWindow9.Controls.Add(this.GridOPERATOR);
            this.dockableWindow9.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow9.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow9.Name = "dockableWindow9";
            this.dockableWindow9.Owner = this.dockManager;
            this.dockableWindow9.Size = new System.Drawing.Size(480, 326);
            this.dockableWindow9.TabIndex = 39;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow9);
            this.windowDockingArea2.Controls.Add(this.dockableWindow1);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(0, 281);
            this.windowDockingArea2.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.dockManager;
            this.windowDockingArea2.Size = new System.Drawing.Size(1042, 326);
            this.windowDockingArea2.TabIndex = 0;
            // 
            // GridEQUIPMENT
            // 
            this.GridEQUIPMENT.Color = System.Drawing.Color.LightGray;
            this.GridEQUIPMENT.EditOnly = false;
            this.GridEQUIPMENT.EFObjectType = null;
            this.GridEQUIPMENT.ListOnly = false;
            this.GridEQUIPMENT.Location = new System.Drawing.Point(0, 19);
            this.GridEQUIPMENT.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GridEQUIPMENT.Name = "GridEQUIPMENT";
            this.GridEQUIPMENT.ProgViewEditName = "EQUIPMENT-DEF_WXX-EDT";
            this.GridEQUIPMENT.ProgViewListName = "EQUIPMENT-DEF_WXX-LST";
            this.GridEQUIPMENT.Size = new System.Drawing.Size(557, 307);
            this.GridEQUIPMENT.TabIndex = 38;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.GridEQUIPMENT);
            this.dockableWindow1.Location = new System.Drawing.Point(485, 0);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            this.dockableWindow1.Size = new System.Drawing.Size(557, 326);
            this.dockableWindow1.TabIndex = 40;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea4.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.dockManager;
            this.windowDockingArea4.Size = new System.Drawing.Size(1042, 48);
            this.windowDockingArea4.TabIndex = 0;
            // 
            // MetaForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1042, 607);
            this.ControlBox = false;
            this.Controls.Add(this._MetaFormAutoHideControl);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this._MetaFormUnpinnedTabAreaTop);
            this.Controls.Add(this._MetaFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._MetaFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._MetaFormUnpinnedTabAreaRight);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MetaForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "MetaForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.contextMenuGraph.ResumeLayout(false);
            this.dockableWindow5.ResumeLayout(false);
            this.windowDockingArea3.ResumeLayout(false);
            this.dockableWindow9.ResumeLayout(false);
            this.windowDockingArea2.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.AutoHideControl _MetaFormAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MetaFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MetaFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MetaFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MetaFormUnpinnedTabAreaRight;
        private System.Windows.Forms.ContextMenuStrip contextMenuGraph;
        private System.Windows.Forms.ToolStripMenuItem cntxMenuGraphNewObs;
        private System.Windows.Forms.ToolStripMenuItem showInformationToolStripMenuItem;
        private GridContainer GridPARTICIPANT;
        private GridContainer GridOPERATOR;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow9;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private GridContainer GridEQUIPMENT;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
    }
}
