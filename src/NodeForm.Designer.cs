using TORLATIX.WinCan.Graphics;

namespace TORLATIX.App.WinCan.VX
{
    partial class NodeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("00000000-0000-0000-0000-000000000001"));
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane1 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("00000000-0000-0000-0000-000000000002"), new System.Guid("00000000-0000-0000-0000-000000000003"), -1, new System.Guid("00000000-0000-0000-0000-000000000001"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("00000000-0000-0000-0000-000000000004"), new System.Guid("00000000-0000-0000-0000-000000000005"), -1, new System.Guid("00000000-0000-0000-0000-000000000002"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("00000000-0000-0000-0000-000000000006"), new System.Guid("00000000-0000-0000-0000-000000000003"), -1, new System.Guid("00000000-0000-0000-0000-000000000002"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("00000000-0000-0000-0000-000000000007"), new System.Guid("00000000-0000-0000-0000-000000000008"), -1, new System.Guid("00000000-0000-0000-0000-000000000001"), 1);
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane2 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("00000000-0000-0000-0000-000000000009"), new System.Guid("00000000-0000-0000-0000-00000000000a"), -1, new System.Guid("00000000-0000-0000-0000-000000000001"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("00000000-0000-0000-0000-00000000000b"), new System.Guid("00000000-0000-0000-0000-00000000000c"), -1, new System.Guid("00000000-0000-0000-0000-000000000009"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("00000000-0000-0000-0000-00000000000d"), new System.Guid("00000000-0000-0000-0000-00000000000a"), -1, new System.Guid("00000000-0000-0000-0000-000000000009"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("00000000-0000-0000-0000-00000000000e"));
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane3 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("00000000-0000-0000-0000-00000000000f"), new System.Guid("00000000-0000-0000-0000-000000000005"), -1, new System.Guid("00000000-0000-0000-0000-00000000000e"), -1);
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane4 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("00000000-0000-0000-0000-000000000010"), new System.Guid("00000000-0000-0000-0000-000000000005"), -1, new System.Guid("00000000-0000-0000-0000-00000000000f"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("00000000-0000-0000-0000-000000000011"), new System.Guid("00000000-0000-0000-0000-000000000012"), -1, new System.Guid("00000000-0000-0000-0000-000000000010"), 1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane7 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("00000000-0000-0000-0000-000000000013"), new System.Guid("00000000-0000-0000-0000-000000000014"), -1, new System.Guid("00000000-0000-0000-0000-000000000010"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane8 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("00000000-0000-0000-0000-000000000015"), new System.Guid("00000000-0000-0000-0000-000000000016"), -1, new System.Guid("00000000-0000-0000-0000-000000000010"), 1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane9 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("00000000-0000-0000-0000-000000000017"), new System.Guid("00000000-0000-0000-0000-000000000018"), -1, new System.Guid("00000000-0000-0000-0000-00000000000f"), 1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane10 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("00000000-0000-0000-0000-000000000019"), new System.Guid("00000000-0000-0000-0000-00000000001a"), -1, new System.Guid("00000000-0000-0000-0000-00000000000e"), 3);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane11 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("00000000-0000-0000-0000-00000000001b"), new System.Guid("00000000-0000-0000-0000-00000000001c"), -1, new System.Guid("00000000-0000-0000-0000-00000000000e"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("00000000-0000-0000-0000-000000000008"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("00000000-0000-0000-0000-00000000001c"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("00000000-0000-0000-0000-00000000000c"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("00000000-0000-0000-0000-000000000018"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane7 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("00000000-0000-0000-0000-000000000014"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane8 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("00000000-0000-0000-0000-000000000016"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane9 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("00000000-0000-0000-0000-000000000012"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane10 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("00000000-0000-0000-0000-00000000001a"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane11 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("00000000-0000-0000-0000-000000000003"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane12 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("00000000-0000-0000-0000-00000000000a"));
            this.GridNodes = new GridContainer();
            this.GridNODBLDG = new GridContainer();
            this.GridInspections = new GridContainer();
            this.manhole2DControl = new TORLATIX.App.WinCan.VX.PIPEGRAPH.ManholeControl();
            this.GridSTAT = new GridContainer();
            this.GridNodeEntries = new GridContainer();
            this.GridNodeParts = new GridContainer();
            this.panelForVideo = new System.Windows.Forms.Panel();
            this.panelForVideoNonDockable = new System.Windows.Forms.Panel();
            this.GridObservations = new GridContainer();
            this.panelForOSD = new System.Windows.Forms.Panel();
            this.panelForManholeGraph3D = new System.Windows.Forms.Panel();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._SectionFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.contextMenuGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxMenuGraphNewObs = new System.Windows.Forms.ToolStripMenuItem();
            this.showInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow7 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow10 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow8 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow9 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea9 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea6 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea8 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea12 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow11 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea13 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.panelForVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.contextMenuGraph.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.dockableWindow5.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow6.SuspendLayout();
            this.dockableWindow7.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.windowDockingArea3.SuspendLayout();
            this.dockableWindow10.SuspendLayout();
            this.windowDockingArea5.SuspendLayout();
            this.dockableWindow8.SuspendLayout();
            this.dockableWindow9.SuspendLayout();
            this.dockableWindow11.SuspendLayout();
            this.SuspendLayout();
            // 
            // GridNodes
            // 
            this.GridNodes.Color = System.Drawing.Color.LightSteelBlue;
            this.GridNodes.EditOnly = false;
            this.GridNodes.EFObjectType = null;
            this.GridNodes.ListOnly = false;
            this.GridNodes.Location = new System.Drawing.Point(0, 19);
            this.GridNodes.Margin = new System.Windows.Forms.Padding(2);
            this.GridNodes.Name = "GridNodes";
            this.GridNodes.NextGridContainer = null;
            this.GridNodes.ProgViewEditName = "NodeEdit";
            this.GridNodes.ProgViewListName = "NodeList";
            this.GridNodes.Size = new System.Drawing.Size(549, 179);
            this.GridNodes.TabIndex = 36;
            // 
            // GridNODBLDG
            // 
            this.GridNODBLDG.Color = System.Drawing.Color.LightSteelBlue;
            this.GridNODBLDG.EditOnly = false;
            this.GridNODBLDG.EFObjectType = null;
            this.GridNODBLDG.ListOnly = false;
            this.GridNODBLDG.Location = new System.Drawing.Point(0, 19);
            this.GridNODBLDG.Margin = new System.Windows.Forms.Padding(2);
            this.GridNODBLDG.Name = "GridNODBLDG";
            this.GridNODBLDG.NextGridContainer = null;
            this.GridNODBLDG.ProgViewEditName = "NodeBuildingList";
            this.GridNODBLDG.ProgViewListName = "NodeBuildingList";
            this.GridNODBLDG.Size = new System.Drawing.Size(170, 201);
            this.GridNODBLDG.TabIndex = 38;
            // 
            // GridInspections
            // 
            this.GridInspections.Color = System.Drawing.Color.PaleGreen;
            this.GridInspections.EditOnly = false;
            this.GridInspections.EFObjectType = null;
            this.GridInspections.ListOnly = false;
            this.GridInspections.Location = new System.Drawing.Point(0, 19);
            this.GridInspections.Margin = new System.Windows.Forms.Padding(2);
            this.GridInspections.Name = "GridInspections";
            this.GridInspections.NextGridContainer = null;
            this.GridInspections.ProgViewEditName = "NodeInspectionEdit";
            this.GridInspections.ProgViewListName = "NodeInspectionList";
            this.GridInspections.Size = new System.Drawing.Size(170, 203);
            this.GridInspections.TabIndex = 37;
            // 
            // manhole2DControl
            // 
            this.manhole2DControl.Location = new System.Drawing.Point(0, 19);
            this.manhole2DControl.Margin = new System.Windows.Forms.Padding(2);
            this.manhole2DControl.Name = "manhole2DControl";
            this.manhole2DControl.Size = new System.Drawing.Size(317, 179);
            this.manhole2DControl.TabIndex = 39;
            // 
            // GridSTAT
            // 
            this.GridSTAT.Color = System.Drawing.Color.LightGray;
            this.GridSTAT.EditOnly = false;
            this.GridSTAT.EFObjectType = null;
            this.GridSTAT.ListOnly = true;
            this.GridSTAT.Location = new System.Drawing.Point(0, 19);
            this.GridSTAT.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GridSTAT.Name = "GridSTAT";
            this.GridSTAT.NextGridContainer = null;
            this.GridSTAT.ProgViewEditName = "NodeStatusList";
            this.GridSTAT.ProgViewListName = "NodeStatusList";
            this.GridSTAT.Size = new System.Drawing.Size(675, 76);
            this.GridSTAT.TabIndex = 38;
            // 
            // GridNodeEntries
            // 
            this.GridNodeEntries.Color = System.Drawing.Color.LightSteelBlue;
            this.GridNodeEntries.EditOnly = false;
            this.GridNodeEntries.EFObjectType = null;
            this.GridNodeEntries.ListOnly = false;
            this.GridNodeEntries.Location = new System.Drawing.Point(0, 19);
            this.GridNodeEntries.Margin = new System.Windows.Forms.Padding(2);
            this.GridNodeEntries.Name = "GridNodeEntries";
            this.GridNodeEntries.NextGridContainer = null;
            this.GridNodeEntries.ProgViewEditName = "NodeEntryEdit";
            this.GridNodeEntries.ProgViewListName = "NodeEntryList";
            this.GridNodeEntries.Size = new System.Drawing.Size(675, 47);
            this.GridNodeEntries.TabIndex = 42;
            // 
            // GridNodeParts
            // 
            this.GridNodeParts.Color = System.Drawing.Color.LightSteelBlue;
            this.GridNodeParts.EditOnly = false;
            this.GridNodeParts.EFObjectType = null;
            this.GridNodeParts.ListOnly = false;
            this.GridNodeParts.Location = new System.Drawing.Point(0, 19);
            this.GridNodeParts.Margin = new System.Windows.Forms.Padding(2);
            this.GridNodeParts.Name = "GridNodeParts";
            this.GridNodeParts.NextGridContainer = null;
            this.GridNodeParts.ProgViewEditName = "NodePartEdit";
            this.GridNodeParts.ProgViewListName = "NodePartList";
            this.GridNodeParts.Size = new System.Drawing.Size(675, 37);
            this.GridNodeParts.TabIndex = 43;
            // 
            // panelForVideo
            // 
            this.panelForVideo.Controls.Add(this.panelForVideoNonDockable);
            this.panelForVideo.Location = new System.Drawing.Point(0, 19);
            this.panelForVideo.Name = "panelForVideo";
            this.panelForVideo.Size = new System.Drawing.Size(366, 208);
            this.panelForVideo.TabIndex = 44;
            // 
            // panelForVideoNonDockable
            // 
            this.panelForVideoNonDockable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForVideoNonDockable.Location = new System.Drawing.Point(0, 0);
            this.panelForVideoNonDockable.Name = "panelForVideoNonDockable";
            this.panelForVideoNonDockable.Size = new System.Drawing.Size(366, 208);
            this.panelForVideoNonDockable.TabIndex = 43;
            // 
            // GridObservations
            // 
            this.GridObservations.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
            this.GridObservations.EditOnly = false;
            this.GridObservations.EFObjectType = null;
            this.GridObservations.ListOnly = true;
            this.GridObservations.Location = new System.Drawing.Point(0, 19);
            this.GridObservations.Margin = new System.Windows.Forms.Padding(2);
            this.GridObservations.Name = "GridObservations";
            this.GridObservations.NextGridContainer = null;
            this.GridObservations.ProgViewEditName = "NodeObservationList";
            this.GridObservations.ProgViewListName = "NodeObservationList";
            this.GridObservations.Size = new System.Drawing.Size(1046, 83);
            this.GridObservations.TabIndex = 36;
            // 
            // panelForOSD
            // 
            this.panelForOSD.Location = new System.Drawing.Point(0, 19);
            this.panelForOSD.Margin = new System.Windows.Forms.Padding(2);
            this.panelForOSD.Name = "panelForOSD";
            this.panelForOSD.Size = new System.Drawing.Size(1046, 26);
            this.panelForOSD.TabIndex = 42;
            // 
            // dockManager
            // 
            this.dockManager.CompressUnpinnedTabs = false;
            appearance1.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance1.BackColor2 = System.Drawing.SystemColors.Control;
            appearance1.FontData.SizeInPoints = 10F;
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.dockManager.DefaultPaneSettings.ActiveCaptionAppearance = appearance1;
            this.dockManager.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BackColor2 = System.Drawing.SystemColors.Control;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance2.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dockManager.DefaultPaneSettings.Appearance = appearance2;
            appearance3.FontData.SizeInPoints = 10F;
            appearance3.ForeColor = System.Drawing.Color.Black;
            this.dockManager.DefaultPaneSettings.CaptionAppearance = appearance3;
            dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane1.DockedBefore = new System.Guid("00000000-0000-0000-0000-00000000000e");
            dockAreaPane1.Maximized = true;
            dockableGroupPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane1.Control = this.GridNodes;
            dockableControlPane1.Key = "GridInspections";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 240, 184);
            dockableControlPane1.Size = new System.Drawing.Size(145, 100);
            dockableControlPane1.Text = "Schacht";
            dockableControlPane2.Control = this.GridNODBLDG;
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(249, 204, 549, 203);
            dockableControlPane2.Size = new System.Drawing.Size(100, 100);
            dockableControlPane2.Text = "GridNODBLDG";
            dockableGroupPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1,
            dockableControlPane2});
            dockableGroupPane1.Size = new System.Drawing.Size(145, 100);
            dockableControlPane3.Control = this.GridInspections;
            dockableControlPane3.Key = Keys.WINDOW_Foto;
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(509, 185, 376, 382);
            dockableControlPane3.Size = new System.Drawing.Size(45, 100);
            dockableControlPane3.Text = "TV Untersuchung";
            dockableGroupPane2.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane4.Control = this.manhole2DControl;
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(496, 0, 244, 296);
            dockableControlPane4.Size = new System.Drawing.Size(84, 100);
            dockableControlPane4.Text = "Schachtaufbau";
            dockableControlPane5.Control = this.panelForManholeGraph3D;
            dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(280, 0, 224, 136);
            dockableControlPane5.Size = new System.Drawing.Size(100, 100);
            dockableControlPane5.Text = "panelForManholeGraph3D";
            dockableGroupPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane4,
            dockableControlPane5});
            dockableGroupPane2.Size = new System.Drawing.Size(84, 100);
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane1,
            dockableControlPane3,
            dockableGroupPane2});
            dockAreaPane1.SelectedTabIndex = 2;
            dockAreaPane1.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.Size = new System.Drawing.Size(1046, 222);
            dockAreaPane2.DockedBefore = new System.Guid("00000000-0000-0000-0000-000000000008");
            dockableGroupPane3.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockableControlPane6.Control = this.GridSTAT;
            dockableControlPane6.OriginalControlBounds = new System.Drawing.Rectangle(216, 0, 216, 104);
            dockableControlPane6.Size = new System.Drawing.Size(100, 260);
            dockableControlPane6.Text = "GridSTAT";
            dockableControlPane7.Control = this.GridNodeEntries;
            dockableControlPane7.Key = "GridNodeEntries";
            dockableControlPane7.OriginalControlBounds = new System.Drawing.Rectangle(535, 187, 324, 378);
            dockableControlPane7.Size = new System.Drawing.Size(122, 183);
            dockableControlPane7.Text = "Zuläufe am Schacht";
            dockableControlPane8.Control = this.GridNodeParts;
            dockableControlPane8.Key = "GridNodeParts";
            dockableControlPane8.OriginalControlBounds = new System.Drawing.Rectangle(618, 187, 159, 378);
            dockableControlPane8.Size = new System.Drawing.Size(100, 156);
            dockableControlPane8.Text = "Einbauten am Schacht";
            dockableGroupPane4.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane6,
            dockableControlPane7,
            dockableControlPane8});
            dockableGroupPane4.Size = new System.Drawing.Size(92, 100);
            dockableControlPane9.Control = this.panelForVideo;
            dockableControlPane9.FlyoutSize = new System.Drawing.Size(-1, 326);
            dockableControlPane9.Key = "panelForVideo";
            dockableControlPane9.OriginalControlBounds = new System.Drawing.Rectangle(312, 0, 248, 200);
            dockableControlPane9.Size = new System.Drawing.Size(50, 194);
            dockableControlPane9.Text = "Fotolibrary mit Video";
            dockableGroupPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane4,
            dockableControlPane9});
            dockableGroupPane3.Size = new System.Drawing.Size(100, 143);
            dockableControlPane10.Control = this.GridObservations;
            dockableControlPane10.Key = "GridObservations";
            dockableControlPane10.OriginalControlBounds = new System.Drawing.Rectangle(656, 0, 144, 128);
            dockableControlPane10.Size = new System.Drawing.Size(92, 64);
            dockableControlPane10.Text = "Beobachtungen";
            dockableControlPane11.Control = this.panelForOSD;
            dockableControlPane11.Key = "panelForOSD";
            dockableControlPane11.OriginalControlBounds = new System.Drawing.Rectangle(520, 0, 244, 192);
            dockableControlPane11.Size = new System.Drawing.Size(100, 29);
            dockableControlPane11.Text = "panelForOSD";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane3,
            dockableControlPane10,
            dockableControlPane11});
            dockAreaPane2.SelectedTabIndex = 1;
            dockAreaPane2.Size = new System.Drawing.Size(1046, 384);
            dockAreaPane2.UnfilledSize = new System.Drawing.Size(1046, 226);
            dockAreaPane3.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane3.DockedBefore = new System.Guid("00000000-0000-0000-0000-00000000001c");
            dockAreaPane3.FloatingLocation = new System.Drawing.Point(630, 356);
            dockAreaPane3.Size = new System.Drawing.Size(128, 401);
            dockAreaPane4.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane4.DockedBefore = new System.Guid("00000000-0000-0000-0000-00000000000c");
            dockAreaPane4.FloatingLocation = new System.Drawing.Point(255, 479);
            dockAreaPane4.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane4.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane5.DockedBefore = new System.Guid("00000000-0000-0000-0000-000000000018");
            dockAreaPane5.FloatingLocation = new System.Drawing.Point(2509, 383);
            dockAreaPane5.Size = new System.Drawing.Size(190, 611);
            dockAreaPane6.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane6.DockedBefore = new System.Guid("00000000-0000-0000-0000-000000000014");
            dockAreaPane6.FloatingLocation = new System.Drawing.Point(2511, 545);
            dockAreaPane6.Size = new System.Drawing.Size(312, 401);
            dockAreaPane7.DockedBefore = new System.Guid("00000000-0000-0000-0000-000000000016");
            dockAreaPane7.FloatingLocation = new System.Drawing.Point(1814, 524);
            dockAreaPane7.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane8.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane8.DockedBefore = new System.Guid("00000000-0000-0000-0000-000000000012");
            dockAreaPane8.FloatingLocation = new System.Drawing.Point(1711, 556);
            dockAreaPane8.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane9.DockedBefore = new System.Guid("00000000-0000-0000-0000-00000000001a");
            dockAreaPane9.FloatingLocation = new System.Drawing.Point(1891, 425);
            dockAreaPane9.Size = new System.Drawing.Size(1046, 158);
            dockAreaPane10.DockedBefore = new System.Guid("00000000-0000-0000-0000-000000000003");
            dockAreaPane10.FloatingLocation = new System.Drawing.Point(2133, 573);
            dockAreaPane10.Size = new System.Drawing.Size(675, 59);
            dockAreaPane11.DockedBefore = new System.Guid("00000000-0000-0000-0000-00000000000a");
            dockAreaPane11.FloatingLocation = new System.Drawing.Point(2393, 455);
            dockAreaPane11.Size = new System.Drawing.Size(1046, 158);
            dockAreaPane11.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane12.FloatingLocation = new System.Drawing.Point(2613, 331);
            dockAreaPane12.Size = new System.Drawing.Size(1046, 158);
            dockAreaPane12.UnfilledSize = new System.Drawing.Size(100, 100);
            this.dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4,
            dockAreaPane5,
            dockAreaPane6,
            dockAreaPane7,
            dockAreaPane8,
            dockAreaPane9,
            dockAreaPane10,
            dockAreaPane11,
            dockAreaPane12});
            this.dockManager.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio2008;
            this.dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
            this.dockManager.HostControl = this;
            this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            this.dockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2008;
            // 
            // _SectionFormUnpinnedTabAreaLeft
            // 
            this._SectionFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._SectionFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._SectionFormUnpinnedTabAreaLeft.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaLeft.Name = "_SectionFormUnpinnedTabAreaLeft";
            this._SectionFormUnpinnedTabAreaLeft.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 611);
            this._SectionFormUnpinnedTabAreaLeft.TabIndex = 26;
            // 
            // _SectionFormUnpinnedTabAreaRight
            // 
            this._SectionFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._SectionFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1046, 0);
            this._SectionFormUnpinnedTabAreaRight.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaRight.Name = "_SectionFormUnpinnedTabAreaRight";
            this._SectionFormUnpinnedTabAreaRight.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 611);
            this._SectionFormUnpinnedTabAreaRight.TabIndex = 27;
            // 
            // _SectionFormUnpinnedTabAreaTop
            // 
            this._SectionFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._SectionFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._SectionFormUnpinnedTabAreaTop.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaTop.Name = "_SectionFormUnpinnedTabAreaTop";
            this._SectionFormUnpinnedTabAreaTop.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1046, 0);
            this._SectionFormUnpinnedTabAreaTop.TabIndex = 28;
            // 
            // _SectionFormUnpinnedTabAreaBottom
            // 
            this._SectionFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._SectionFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 611);
            this._SectionFormUnpinnedTabAreaBottom.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaBottom.Name = "_SectionFormUnpinnedTabAreaBottom";
            this._SectionFormUnpinnedTabAreaBottom.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1046, 0);
            this._SectionFormUnpinnedTabAreaBottom.TabIndex = 29;
            // 
            // _SectionFormAutoHideControl
            // 
            this._SectionFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormAutoHideControl.Location = new System.Drawing.Point(0, 21);
            this._SectionFormAutoHideControl.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormAutoHideControl.Name = "_SectionFormAutoHideControl";
            this._SectionFormAutoHideControl.Owner = this.dockManager;
            this._SectionFormAutoHideControl.Size = new System.Drawing.Size(1046, 11);
            this._SectionFormAutoHideControl.TabIndex = 30;
            // 
            // contextMenuGraph
            // 
            this.contextMenuGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxMenuGraphNewObs,
            this.showInformationToolStripMenuItem});
            this.contextMenuGraph.Name = "contextMenuGraph";
            this.contextMenuGraph.Size = new System.Drawing.Size(170, 48);
            // 
            // cntxMenuGraphNewObs
            // 
            this.cntxMenuGraphNewObs.Name = "cntxMenuGraphNewObs";
            this.cntxMenuGraphNewObs.Size = new System.Drawing.Size(169, 22);
            this.cntxMenuGraphNewObs.Text = "New Observation";
            // 
            // showInformationToolStripMenuItem
            // 
            this.showInformationToolStripMenuItem.Name = "showInformationToolStripMenuItem";
            this.showInformationToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.showInformationToolStripMenuItem.Text = "Show Information";
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.GridNodes);
            this.dockableWindow3.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow3.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.dockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(549, 200);
            this.dockableWindow3.TabIndex = 38;
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.GridNODBLDG);
            this.dockableWindow5.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow5.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.dockManager;
            this.dockableWindow5.Size = new System.Drawing.Size(170, 222);
            this.dockableWindow5.TabIndex = 39;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.GridInspections);
            this.dockableWindow4.Location = new System.Drawing.Point(554, 0);
            this.dockableWindow4.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.dockManager;
            this.dockableWindow4.Size = new System.Drawing.Size(170, 222);
            this.dockableWindow4.TabIndex = 40;
            // 
            // dockableWindow6
            // 
            this.dockableWindow6.Controls.Add(this.manhole2DControl);
            this.dockableWindow6.Location = new System.Drawing.Point(729, 0);
            this.dockableWindow6.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow6.Name = "dockableWindow6";
            this.dockableWindow6.Owner = this.dockManager;
            this.dockableWindow6.Size = new System.Drawing.Size(317, 200);
            this.dockableWindow6.TabIndex = 41;
            // 
            // dockableWindow7
            // 
            this.dockableWindow7.Controls.Add(this.GridSTAT);
            this.dockableWindow7.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow7.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow7.Name = "dockableWindow7";
            this.dockableWindow7.Owner = this.dockManager;
            this.dockableWindow7.Size = new System.Drawing.Size(675, 95);
            this.dockableWindow7.TabIndex = 43;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.GridNodeEntries);
            this.dockableWindow1.Location = new System.Drawing.Point(0, 100);
            this.dockableWindow1.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            this.dockableWindow1.Size = new System.Drawing.Size(675, 66);
            this.dockableWindow1.TabIndex = 44;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.GridNodeParts);
            this.dockableWindow2.Location = new System.Drawing.Point(0, 171);
            this.dockableWindow2.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.dockManager;
            this.dockableWindow2.Size = new System.Drawing.Size(675, 56);
            this.dockableWindow2.TabIndex = 45;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Controls.Add(this.dockableWindow5);
            this.windowDockingArea3.Controls.Add(this.dockableWindow3);
            this.windowDockingArea3.Controls.Add(this.dockableWindow4);
            this.windowDockingArea3.Controls.Add(this.dockableWindow6);
            this.windowDockingArea3.Controls.Add(this.dockableWindow11);
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea3.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.dockManager;
            this.windowDockingArea3.Size = new System.Drawing.Size(1046, 227);
            this.windowDockingArea3.TabIndex = 37;
            // 
            // dockableWindow10
            // 
            this.dockableWindow10.Controls.Add(this.panelForVideo);
            this.dockableWindow10.Location = new System.Drawing.Point(680, 0);
            this.dockableWindow10.Name = "dockableWindow10";
            this.dockableWindow10.Owner = this.dockManager;
            this.dockableWindow10.Size = new System.Drawing.Size(366, 227);
            this.dockableWindow10.TabIndex = 46;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Controls.Add(this.dockableWindow8);
            this.windowDockingArea5.Controls.Add(this.dockableWindow1);
            this.windowDockingArea5.Controls.Add(this.dockableWindow7);
            this.windowDockingArea5.Controls.Add(this.dockableWindow9);
            this.windowDockingArea5.Controls.Add(this.dockableWindow2);
            this.windowDockingArea5.Controls.Add(this.dockableWindow10);
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(0, 227);
            this.windowDockingArea5.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.dockManager;
            this.windowDockingArea5.Size = new System.Drawing.Size(1046, 384);
            this.windowDockingArea5.TabIndex = 0;
            // 
            // dockableWindow8
            // 
            this.dockableWindow8.Controls.Add(this.GridObservations);
            this.dockableWindow8.Location = new System.Drawing.Point(0, 232);
            this.dockableWindow8.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow8.Name = "dockableWindow8";
            this.dockableWindow8.Owner = this.dockManager;
            this.dockableWindow8.Size = new System.Drawing.Size(1046, 102);
            this.dockableWindow8.TabIndex = 47;
            // 
            // dockableWindow9
            // 
            this.dockableWindow9.Controls.Add(this.panelForOSD);
            this.dockableWindow9.Location = new System.Drawing.Point(0, 339);
            this.dockableWindow9.Name = "dockableWindow9";
            this.dockableWindow9.Owner = this.dockManager;
            this.dockableWindow9.Size = new System.Drawing.Size(1046, 45);
            this.dockableWindow9.TabIndex = 48;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.dockManager;
            this.windowDockingArea2.Size = new System.Drawing.Size(128, 401);
            this.windowDockingArea2.TabIndex = 0;
            // 
            // windowDockingArea9
            // 
            this.windowDockingArea9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea9.Location = new System.Drawing.Point(195, 406);
            this.windowDockingArea9.Name = "windowDockingArea9";
            this.windowDockingArea9.Owner = this.dockManager;
            this.windowDockingArea9.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea9.TabIndex = 44;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.dockManager;
            this.windowDockingArea4.Size = new System.Drawing.Size(190, 611);
            this.windowDockingArea4.TabIndex = 0;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockManager;
            this.windowDockingArea1.Size = new System.Drawing.Size(312, 401);
            this.windowDockingArea1.TabIndex = 0;
            // 
            // windowDockingArea7
            // 
            this.windowDockingArea7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea7.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea7.Name = "windowDockingArea7";
            this.windowDockingArea7.Owner = this.dockManager;
            this.windowDockingArea7.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea7.TabIndex = 0;
            // 
            // windowDockingArea6
            // 
            this.windowDockingArea6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea6.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea6.Name = "windowDockingArea6";
            this.windowDockingArea6.Owner = this.dockManager;
            this.windowDockingArea6.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea6.TabIndex = 0;
            // 
            // windowDockingArea8
            // 
            this.windowDockingArea8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea8.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea8.Name = "windowDockingArea8";
            this.windowDockingArea8.Owner = this.dockManager;
            this.windowDockingArea8.Size = new System.Drawing.Size(1046, 158);
            this.windowDockingArea8.TabIndex = 0;
            // 
            // windowDockingArea10
            // 
            this.windowDockingArea10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea10.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea10.Name = "windowDockingArea10";
            this.windowDockingArea10.Owner = this.dockManager;
            this.windowDockingArea10.Size = new System.Drawing.Size(675, 59);
            this.windowDockingArea10.TabIndex = 0;
            // 
            // windowDockingArea12
            // 
            this.windowDockingArea12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea12.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea12.Name = "windowDockingArea12";
            this.windowDockingArea12.Owner = this.dockManager;
            this.windowDockingArea12.Size = new System.Drawing.Size(1046, 158);
            this.windowDockingArea12.TabIndex = 0;
            // 
            // panelForManholeGraph3D
            // 
            this.panelForManholeGraph3D.Location = new System.Drawing.Point(0, 19);
            this.panelForManholeGraph3D.Name = "panelForManholeGraph3D";
            this.panelForManholeGraph3D.Size = new System.Drawing.Size(317, 179);
            this.panelForManholeGraph3D.TabIndex = 38;
            // 
            // dockableWindow11
            // 
            this.dockableWindow11.Controls.Add(this.panelForManholeGraph3D);
            this.dockableWindow11.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow11.Name = "dockableWindow11";
            this.dockableWindow11.Owner = this.dockManager;
            this.dockableWindow11.Size = new System.Drawing.Size(317, 200);
            this.dockableWindow11.TabIndex = 42;
            // 
            // windowDockingArea13
            // 
            this.windowDockingArea13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea13.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea13.Name = "windowDockingArea13";
            this.windowDockingArea13.Owner = this.dockManager;
            this.windowDockingArea13.Size = new System.Drawing.Size(1046, 158);
            this.windowDockingArea13.TabIndex = 0;
            // 
            // NodeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1046, 611);
            this.ControlBox = false;
            this.Controls.Add(this._SectionFormAutoHideControl);
            this.Controls.Add(this.windowDockingArea5);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaTop);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaRight);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NodeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "NodeForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panelForVideo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.contextMenuGraph.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.dockableWindow5.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow6.ResumeLayout(false);
            this.dockableWindow7.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.windowDockingArea3.ResumeLayout(false);
            this.dockableWindow10.ResumeLayout(false);
            this.windowDockingArea5.ResumeLayout(false);
            this.dockableWindow8.ResumeLayout(false);
            this.dockableWindow9.ResumeLayout(false);
            this.dockableWindow11.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.AutoHideControl _SectionFormAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SectionFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SectionFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SectionFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _SectionFormUnpinnedTabAreaRight;
        private System.Windows.Forms.ContextMenuStrip contextMenuGraph;
        private System.Windows.Forms.ToolStripMenuItem cntxMenuGraphNewObs;
        private System.Windows.Forms.ToolStripMenuItem showInformationToolStripMenuItem;
        private GridContainer GridNodes;
        private GridContainer GridInspections;
        private GridContainer GridObservations;
        private TORLATIX.App.WinCan.VX.PIPEGRAPH.ManholeControl manhole2DControl;
        private System.Windows.Forms.Panel panelForManholeGraph3D;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private System.Windows.Forms.Panel panelForVideo;
        private System.Windows.Forms.Panel panelForVideoNonDockable;
        private VideoContainer containerFotoVideo;
        private GridContainer GridNodeEntries;
        private GridContainer GridNodeParts;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private System.Windows.Forms.Panel panelForOSD;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea9;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow8;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea6;
        private GridContainer GridSTAT;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow9;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea8;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea10;
        private GridContainer GridNODBLDG;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow10;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea12;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow11;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea13;
    }
}
