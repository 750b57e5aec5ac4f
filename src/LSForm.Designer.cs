using TORLATIX.App.WinCan.VX.PIPEGRAPH;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using static TORLATIX.WinCan.Common;

namespace TORLATIX.App.WinCan.VX
{
    partial class LSForm
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.AutoHideControl _LSFormAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _LSFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _LSFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _LSFormUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _LSFormUnpinnedTabAreaRight;
        private System.Windows.Forms.ContextMenuStrip contextMenuGraph;
        private System.Windows.Forms.ToolStripMenuItem cntxMenuGraphNewObs;
        private System.Windows.Forms.ToolStripMenuItem showInformationToolStripMenuItem;
        private GridContainer GridSections;
        private GridContainer GridInspections;
        private GridContainer GridObservations;
        private VisualPipe visualPipeNetwork;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private System.Windows.Forms.Panel panelForVideo;
        private System.Windows.Forms.Panel panelForVideoNonDockable;
        private System.Windows.Forms.Panel panelForOSD;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private GridContainer GridDOCU;
        private GridContainer GridGEOOBJ;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow8;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow9;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private GridContainer GridSECHIST;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow10;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea8;
        private GridContainer GridSTAT;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea10;
        private System.Windows.Forms.Panel panelForSectionGraph3D;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow11;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea9;
        private System.Windows.Forms.TreeView tvwSectionLateralNetwork;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4001"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4002"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4001"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4003"), new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4004"), -1, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4001"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4005"));
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane1 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4006"), new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4007"), -1, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4005"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4008"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4006"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4009"), new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400a"), -1, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4006"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400b"), new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400c"), -1, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4006"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400d"), new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400e"), -1, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4006"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane7 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400f"), new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4007"), -1, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4006"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane8 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4010"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4005"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane9 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4011"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4005"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4012"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane10 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4013"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4012"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane11 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4014"), new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4015"), 0, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4012"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4015"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400c"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400a"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane7 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400e"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane8 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4007"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane9 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4004"));
            this.visualPipeNetwork = new VisualPipe(false);
            this.panelForSectionGraph3D = new System.Windows.Forms.Panel();
            this.GridSections = new GridContainer();
            this.GridDOCU = new GridContainer();
            this.GridGEOOBJ = new GridContainer();
            this.GridSECHIST = new GridContainer();
            this.GridSTAT = new GridContainer();
            this.GridInspections = new GridContainer();
            this.panelForVideo = new System.Windows.Forms.Panel();
            this.panelForVideoNonDockable = new System.Windows.Forms.Panel();
            this.GridObservations = new GridContainer();
            this.panelForOSD = new System.Windows.Forms.Panel();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._LSFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._LSFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._LSFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._LSFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._LSFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.contextMenuGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxMenuGraphNewObs = new System.Windows.Forms.ToolStripMenuItem();
            this.showInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow10 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow11 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow7 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow9 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow8 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea8 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea9 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.tvwSectionLateralNetwork = new System.Windows.Forms.TreeView();
            this.panelForVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.contextMenuGraph.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow10.SuspendLayout();
            this.dockableWindow11.SuspendLayout();
            this.dockableWindow5.SuspendLayout();
            this.dockableWindow7.SuspendLayout();
            this.dockableWindow6.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.windowDockingArea3.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow9.SuspendLayout();
            this.dockableWindow8.SuspendLayout();
            this.windowDockingArea2.SuspendLayout();
            this.SuspendLayout();
            // 
            // visualPipeNetwork
            // 
            this.visualPipeNetwork.Location = new System.Drawing.Point(0, 19);
            this.visualPipeNetwork.Margin = new System.Windows.Forms.Padding(2);
            this.visualPipeNetwork.Name = "visualPipeNetwork";
            this.visualPipeNetwork.Size = new System.Drawing.Size(190, 564);
            this.visualPipeNetwork.TabIndex = 39;
            // 
            // panelForSectionGraph3D
            // 
            this.panelForSectionGraph3D.Location = new System.Drawing.Point(0, 19);
            this.panelForSectionGraph3D.Name = "panelForSectionGraph3D";
            this.panelForSectionGraph3D.Size = new System.Drawing.Size(190, 564);
            this.panelForSectionGraph3D.TabIndex = 39;
            // 
            // GridSections
            // 
            this.GridSections.Color = System.Drawing.Color.LightSteelBlue;
            this.GridSections.EditOnly = false;
            this.GridSections.EFObjectType = null;
            this.GridSections.ListOnly = false;
            this.GridSections.Location = new System.Drawing.Point(0, 19);
            this.GridSections.Margin = new System.Windows.Forms.Padding(2);
            this.GridSections.Name = "GridSections";
            this.GridSections.NextGridContainer = null;
            this.GridSections.ProgViewEditName = "LSForm_Sections_Edit";
            this.GridSections.ProgViewListName = "LSForm_Sections_List";
            this.GridSections.Size = new System.Drawing.Size(900, 96);
            this.GridSections.TabIndex = 36;
            // 
            // GridDOCU
            // 
            this.GridDOCU.Color = System.Drawing.Color.LightGray;
            this.GridDOCU.EditOnly = false;
            this.GridDOCU.EFObjectType = null;
            this.GridDOCU.ListOnly = false;
            this.GridDOCU.Location = new System.Drawing.Point(0, 19);
            this.GridDOCU.Margin = new System.Windows.Forms.Padding(2);
            this.GridDOCU.Name = "GridDOCU";
            this.GridDOCU.NextGridContainer = null;
            this.GridDOCU.ProgViewEditName = "LSForm_DOCU";
            this.GridDOCU.ProgViewListName = "LSForm_DOCU";
            this.GridDOCU.Size = new System.Drawing.Size(900, 139);
            this.GridDOCU.TabIndex = 40;
            // 
            // GridGEOOBJ
            // 
            this.GridGEOOBJ.Color = System.Drawing.Color.LightGray;
            this.GridGEOOBJ.EditOnly = false;
            this.GridGEOOBJ.EFObjectType = null;
            this.GridGEOOBJ.ListOnly = false;
            this.GridGEOOBJ.Location = new System.Drawing.Point(0, 19);
            this.GridGEOOBJ.Margin = new System.Windows.Forms.Padding(2);
            this.GridGEOOBJ.Name = "GridGEOOBJ";
            this.GridGEOOBJ.NextGridContainer = null;
            this.GridGEOOBJ.ProgViewEditName = "LSForm_GEOOBJ";
            this.GridGEOOBJ.ProgViewListName = "LSForm_GEOOBJ";
            this.GridGEOOBJ.Size = new System.Drawing.Size(242, 305);
            this.GridGEOOBJ.TabIndex = 39;
            // 
            // GridSECHIST
            // 
            this.GridSECHIST.Color = System.Drawing.Color.LightGray;
            this.GridSECHIST.EditOnly = false;
            this.GridSECHIST.EFObjectType = null;
            this.GridSECHIST.ListOnly = false;
            this.GridSECHIST.Location = new System.Drawing.Point(0, 19);
            this.GridSECHIST.Margin = new System.Windows.Forms.Padding(2);
            this.GridSECHIST.Name = "GridSECHIST";
            this.GridSECHIST.NextGridContainer = null;
            this.GridSECHIST.ProgViewEditName = "LSForm_SECHIST_Edit";
            this.GridSECHIST.ProgViewListName = "LSForm_SECHIST_List";
            this.GridSECHIST.Size = new System.Drawing.Size(322, 358);
            this.GridSECHIST.TabIndex = 39;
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
            this.GridSTAT.ProgViewEditName = "LSForm_SECSTAT";
            this.GridSTAT.ProgViewListName = "LSForm_SECSTAT";
            this.GridSTAT.Size = new System.Drawing.Size(322, 330);
            this.GridSTAT.TabIndex = 39;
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
            this.GridInspections.ProgViewEditName = "LSForm_Inspections_Edit";
            this.GridInspections.ProgViewListName = "LSForm_Inspections_List";
            this.GridInspections.Size = new System.Drawing.Size(258, 354);
            this.GridInspections.TabIndex = 37;
            // 
            // panelForVideo
            // 
            this.panelForVideo.Controls.Add(this.panelForVideoNonDockable);
            this.panelForVideo.Location = new System.Drawing.Point(0, 19);
            this.panelForVideo.Name = "panelForVideo";
            this.panelForVideo.Size = new System.Drawing.Size(257, 354);
            this.panelForVideo.TabIndex = 44;
            // 
            // panelForVideoNonDockable
            // 
            this.panelForVideoNonDockable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForVideoNonDockable.Location = new System.Drawing.Point(0, 0);
            this.panelForVideoNonDockable.Name = "panelForVideoNonDockable";
            this.panelForVideoNonDockable.Size = new System.Drawing.Size(257, 354);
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
            this.GridObservations.ProgViewEditName = "LSForm_Observations";
            this.GridObservations.ProgViewListName = "LSForm_Observations";
            this.GridObservations.Size = new System.Drawing.Size(847, 110);
            this.GridObservations.TabIndex = 36;
            // 
            // panelForOSD
            // 
            this.panelForOSD.Location = new System.Drawing.Point(0, 19);
            this.panelForOSD.Margin = new System.Windows.Forms.Padding(2);
            this.panelForOSD.Name = "panelForOSD";
            this.panelForOSD.Size = new System.Drawing.Size(847, 76);
            this.panelForOSD.TabIndex = 42;
            // 
            // dockManager
            // 
            this.dockManager.CompressUnpinnedTabs = false;
            appearance1.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance1.BackColor2 = System.Drawing.SystemColors.Control;
            this.dockManager.DefaultGroupSettings.TabAreaAppearance = appearance1;
            appearance2.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance2.BackColor2 = System.Drawing.SystemColors.Control;
            appearance2.FontData.SizeInPoints = 10F;
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.dockManager.DefaultPaneSettings.ActiveCaptionAppearance = appearance2;
            this.dockManager.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            appearance3.BackColor = System.Drawing.SystemColors.Control;
            appearance3.BackColor2 = System.Drawing.SystemColors.Control;
            appearance3.FontData.SizeInPoints = 9F;
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance3.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dockManager.DefaultPaneSettings.Appearance = appearance3;
            appearance4.FontData.SizeInPoints = 10F;
            appearance4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dockManager.DefaultPaneSettings.CaptionAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.LightSteelBlue;
            this.dockManager.DefaultPaneSettings.PaneAppearance = appearance5;
            dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane1.DockedBefore = new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4005");
            dockableControlPane1.Control = this.visualPipeNetwork;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(496, 0, 244, 296);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = "Lateral network";
            dockableControlPane2.Control = this.panelForSectionGraph3D;
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(132, 0, 268, 208);
            dockableControlPane2.Size = new System.Drawing.Size(100, 100);
            dockableControlPane2.Text = "panelForSectionGraph3D";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1,
            dockableControlPane2});
            dockAreaPane1.Size = new System.Drawing.Size(190, 607);
            dockAreaPane2.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockAreaPane2.DockedBefore = new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4012");
            dockAreaPane2.Maximized = true;
            dockableGroupPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane3.Control = this.GridSections;
            dockableControlPane3.Key = "GridSections";
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 240, 184);
            dockableControlPane3.Size = new System.Drawing.Size(125, 100);
            dockableControlPane3.Text = "LSForm - Grid Sections";
            dockableControlPane4.Control = this.GridDOCU;
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 208, 148);
            dockableControlPane4.Size = new System.Drawing.Size(100, 100);
            dockableControlPane4.Text = "GridDOCU";
            dockableControlPane5.Control = this.GridGEOOBJ;
            dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(280, 0, 212, 132);
            dockableControlPane5.Size = new System.Drawing.Size(100, 100);
            dockableControlPane5.Text = "GridGEOOBJ";
            dockableControlPane6.Control = this.GridSECHIST;
            dockableControlPane6.OriginalControlBounds = new System.Drawing.Rectangle(436, 0, 200, 148);
            dockableControlPane6.Size = new System.Drawing.Size(100, 100);
            dockableControlPane6.Text = "GridSECHIST";
            dockableControlPane7.Control = this.GridSTAT;
            dockableControlPane7.Key = "GridSTAT";
            dockableControlPane7.OriginalControlBounds = new System.Drawing.Rectangle(292, 0, 128, 132);
            dockableControlPane7.Size = new System.Drawing.Size(100, 100);
            dockableControlPane7.Text = "GridSTAT";
            dockableGroupPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane3,
            dockableControlPane4,
            dockableControlPane5,
            dockableControlPane6,
            dockableControlPane7});
            dockableGroupPane1.SelectedTabIndex = 4;
            dockableGroupPane1.Size = new System.Drawing.Size(125, 100);
            dockableControlPane8.Control = this.GridInspections;
            dockableControlPane8.Key = "panelForVideo";
            dockableControlPane8.OriginalControlBounds = new System.Drawing.Rectangle(509, 185, 376, 382);
            dockableControlPane8.Size = new System.Drawing.Size(100, 100);
            dockableControlPane8.Text = "LSForm - Grid Inspection";
            dockableControlPane9.Control = this.panelForVideo;
            dockableControlPane9.FlyoutSize = new System.Drawing.Size(-1, 326);
            dockableControlPane9.Key = "VideoPlayer";
            dockableControlPane9.OriginalControlBounds = new System.Drawing.Rectangle(312, 0, 248, 200);
            dockableControlPane9.Size = new System.Drawing.Size(100, 100);
            dockableControlPane9.Text = "Video";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane1,
            dockableControlPane8,
            dockableControlPane9});
            dockAreaPane2.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane2.Size = new System.Drawing.Size(847, 373);
            dockAreaPane3.DockedBefore = new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4015");
            dockableControlPane10.Control = this.GridObservations;
            dockableControlPane10.Key = "GridObservations";
            dockableControlPane10.OriginalControlBounds = new System.Drawing.Rectangle(656, 0, 144, 128);
            dockableControlPane10.Size = new System.Drawing.Size(100, 115);
            dockableControlPane10.Text = "LSForm - Grid Observation";
            dockableControlPane11.Control = this.panelForOSD;
            dockableControlPane11.Key = "panelForOSD";
            dockableControlPane11.OriginalControlBounds = new System.Drawing.Rectangle(612, 0, 260, 88);
            dockableControlPane11.Size = new System.Drawing.Size(100, 85);
            dockableControlPane11.Text = "panelForOSD";
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane10,
            dockableControlPane11});
            dockAreaPane3.SelectedTabIndex = 1;
            dockAreaPane3.Size = new System.Drawing.Size(847, 229);
            dockAreaPane3.UnfilledSize = new System.Drawing.Size(847, 181);
            dockAreaPane4.DockedBefore = new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400c");
            dockAreaPane4.FloatingLocation = new System.Drawing.Point(269, 532);
            dockAreaPane4.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane4.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane5.DockedBefore = new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400a");
            dockAreaPane5.FloatingLocation = new System.Drawing.Point(357, 359);
            dockAreaPane5.Size = new System.Drawing.Size(1200, 95);
            dockAreaPane6.DockedBefore = new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f400e");
            dockAreaPane6.FloatingLocation = new System.Drawing.Point(303, 359);
            dockAreaPane6.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane6.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane7.DockedBefore = new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4007");
            dockAreaPane7.FloatingLocation = new System.Drawing.Point(350, 541);
            dockAreaPane7.Size = new System.Drawing.Size(1200, 120);
            dockAreaPane7.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane8.DockedBefore = new System.Guid("6e1c2f3a-4b5d-4e6f-8a9b-0c1d2e3f4004");
            dockAreaPane8.FloatingLocation = new System.Drawing.Point(2308, 504);
            dockAreaPane8.Size = new System.Drawing.Size(847, 20);
            dockAreaPane8.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane9.FloatingLocation = new System.Drawing.Point(2010, 459);
            dockAreaPane9.Size = new System.Drawing.Size(847, 48);
            dockAreaPane9.UnfilledSize = new System.Drawing.Size(100, 100);
            this.dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4,
            dockAreaPane5,
            dockAreaPane6,
            dockAreaPane7,
            dockAreaPane8,
            dockAreaPane9});
            this.dockManager.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio2008;
            this.dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredIfSupported;
            this.dockManager.HostControl = this;
            this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            this.dockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2007;
            // 
            // _LSFormUnpinnedTabAreaLeft
            // 
            this._LSFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._LSFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LSFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._LSFormUnpinnedTabAreaLeft.Margin = new System.Windows.Forms.Padding(2);
            this._LSFormUnpinnedTabAreaLeft.Name = "_LSFormUnpinnedTabAreaLeft";
            this._LSFormUnpinnedTabAreaLeft.Owner = this.dockManager;
            this._LSFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 607);
            this._LSFormUnpinnedTabAreaLeft.TabIndex = 26;
            // 
            // _LSFormUnpinnedTabAreaRight
            // 
            this._LSFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._LSFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LSFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1042, 0);
            this._LSFormUnpinnedTabAreaRight.Margin = new System.Windows.Forms.Padding(2);
            this._LSFormUnpinnedTabAreaRight.Name = "_LSFormUnpinnedTabAreaRight";
            this._LSFormUnpinnedTabAreaRight.Owner = this.dockManager;
            this._LSFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 607);
            this._LSFormUnpinnedTabAreaRight.TabIndex = 27;
            // 
            // _LSFormUnpinnedTabAreaTop
            // 
            this._LSFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._LSFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LSFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._LSFormUnpinnedTabAreaTop.Margin = new System.Windows.Forms.Padding(2);
            this._LSFormUnpinnedTabAreaTop.Name = "_LSFormUnpinnedTabAreaTop";
            this._LSFormUnpinnedTabAreaTop.Owner = this.dockManager;
            this._LSFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1042, 0);
            this._LSFormUnpinnedTabAreaTop.TabIndex = 28;
            // 
            // _LSFormUnpinnedTabAreaBottom
            // 
            this._LSFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._LSFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LSFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 607);
            this._LSFormUnpinnedTabAreaBottom.Margin = new System.Windows.Forms.Padding(2);
            this._LSFormUnpinnedTabAreaBottom.Name = "_LSFormUnpinnedTabAreaBottom";
            this._LSFormUnpinnedTabAreaBottom.Owner = this.dockManager;
            this._LSFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1042, 0);
            this._LSFormUnpinnedTabAreaBottom.TabIndex = 29;
            // 
            // _LSFormAutoHideControl
            // 
            this._LSFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LSFormAutoHideControl.Location = new System.Drawing.Point(0, 21);
            this._LSFormAutoHideControl.Margin = new System.Windows.Forms.Padding(2);
            this._LSFormAutoHideControl.Name = "_LSFormAutoHideControl";
            this._LSFormAutoHideControl.Owner = this.dockManager;
            this._LSFormAutoHideControl.Size = new System.Drawing.Size(1046, 11);
            this._LSFormAutoHideControl.TabIndex = 30;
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
            this.cntxMenuGraphNewObs.Text = "New observation";
            // 
            // showInformationToolStripMenuItem
            // 
            this.showInformationToolStripMenuItem.Name = "showInformationToolStripMenuItem";
            this.showInformationToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.showInformationToolStripMenuItem.Text = "Show information";
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow10);
            this.windowDockingArea1.Controls.Add(this.dockableWindow11);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea1.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockManager;
            this.windowDockingArea1.Size = new System.Drawing.Size(195, 607);
            this.windowDockingArea1.TabIndex = 38;
            // 
            // dockableWindow10
            // 
            this.dockableWindow10.Controls.Add(this.visualPipeNetwork);
            this.dockableWindow10.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow10.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow10.Name = "dockableWindow10";
            this.dockableWindow10.Owner = this.dockManager;
            this.dockableWindow10.Size = new System.Drawing.Size(190, 585);
            this.dockableWindow10.TabIndex = 40;
            // 
            // dockableWindow11
            // 
            this.dockableWindow11.Controls.Add(this.panelForSectionGraph3D);
            this.dockableWindow11.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow11.Name = "dockableWindow11";
            this.dockableWindow11.Owner = this.dockManager;
            this.dockableWindow11.Size = new System.Drawing.Size(190, 585);
            this.dockableWindow11.TabIndex = 41;
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.GridSections);
            this.dockableWindow5.Location = new System.Drawing.Point(-10000, 164);
            this.dockableWindow5.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.dockManager;
            this.dockableWindow5.Size = new System.Drawing.Size(900, 117);
            this.dockableWindow5.TabIndex = 42;
            // 
            // dockableWindow7
            // 
            this.dockableWindow7.Controls.Add(this.GridDOCU);
            this.dockableWindow7.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow7.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow7.Name = "dockableWindow7";
            this.dockableWindow7.Owner = this.dockManager;
            this.dockableWindow7.Size = new System.Drawing.Size(900, 160);
            this.dockableWindow7.TabIndex = 43;
            // 
            // dockableWindow6
            // 
            this.dockableWindow6.Controls.Add(this.GridGEOOBJ);
            this.dockableWindow6.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow6.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow6.Name = "dockableWindow6";
            this.dockableWindow6.Owner = this.dockManager;
            this.dockableWindow6.Size = new System.Drawing.Size(242, 326);
            this.dockableWindow6.TabIndex = 44;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.GridSECHIST);
            this.dockableWindow1.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow1.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            this.dockableWindow1.Size = new System.Drawing.Size(322, 379);
            this.dockableWindow1.TabIndex = 45;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.GridSTAT);
            this.dockableWindow3.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow3.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.dockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(322, 351);
            this.dockableWindow3.TabIndex = 46;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.GridInspections);
            this.dockableWindow4.Location = new System.Drawing.Point(327, 0);
            this.dockableWindow4.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.dockManager;
            this.dockableWindow4.Size = new System.Drawing.Size(258, 373);
            this.dockableWindow4.TabIndex = 47;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Controls.Add(this.dockableWindow4);
            this.windowDockingArea3.Controls.Add(this.dockableWindow1);
            this.windowDockingArea3.Controls.Add(this.dockableWindow6);
            this.windowDockingArea3.Controls.Add(this.dockableWindow5);
            this.windowDockingArea3.Controls.Add(this.dockableWindow7);
            this.windowDockingArea3.Controls.Add(this.dockableWindow3);
            this.windowDockingArea3.Controls.Add(this.dockableWindow2);
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(195, 0);
            this.windowDockingArea3.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.dockManager;
            this.windowDockingArea3.Size = new System.Drawing.Size(847, 378);
            this.windowDockingArea3.TabIndex = 37;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.panelForVideo);
            this.dockableWindow2.Location = new System.Drawing.Point(590, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.dockManager;
            this.dockableWindow2.Size = new System.Drawing.Size(257, 373);
            this.dockableWindow2.TabIndex = 48;
            // 
            // dockableWindow9
            // 
            this.dockableWindow9.Controls.Add(this.GridObservations);
            this.dockableWindow9.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow9.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow9.Name = "dockableWindow9";
            this.dockableWindow9.Owner = this.dockManager;
            this.dockableWindow9.Size = new System.Drawing.Size(847, 129);
            this.dockableWindow9.TabIndex = 49;
            // 
            // dockableWindow8
            // 
            this.dockableWindow8.Controls.Add(this.panelForOSD);
            this.dockableWindow8.Location = new System.Drawing.Point(0, 134);
            this.dockableWindow8.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow8.Name = "dockableWindow8";
            this.dockableWindow8.Owner = this.dockManager;
            this.dockableWindow8.Size = new System.Drawing.Size(847, 95);
            this.dockableWindow8.TabIndex = 50;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow9);
            this.windowDockingArea2.Controls.Add(this.dockableWindow8);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(195, 378);
            this.windowDockingArea2.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.dockManager;
            this.windowDockingArea2.Size = new System.Drawing.Size(847, 229);
            this.windowDockingArea2.TabIndex = 0;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(195, 406);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.dockManager;
            this.windowDockingArea5.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea5.TabIndex = 45;
            // 
            // windowDockingArea7
            // 
            this.windowDockingArea7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea7.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea7.Name = "windowDockingArea7";
            this.windowDockingArea7.Owner = this.dockManager;
            this.windowDockingArea7.Size = new System.Drawing.Size(1200, 95);
            this.windowDockingArea7.TabIndex = 0;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.dockManager;
            this.windowDockingArea4.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea4.TabIndex = 0;
            // 
            // windowDockingArea8
            // 
            this.windowDockingArea8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea8.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea8.Name = "windowDockingArea8";
            this.windowDockingArea8.Owner = this.dockManager;
            this.windowDockingArea8.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea8.TabIndex = 0;
            // 
            // windowDockingArea10
            // 
            this.windowDockingArea10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea10.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea10.Name = "windowDockingArea10";
            this.windowDockingArea10.Owner = this.dockManager;
            this.windowDockingArea10.Size = new System.Drawing.Size(847, 20);
            this.windowDockingArea10.TabIndex = 0;
            // 
            // windowDockingArea9
            // 
            this.windowDockingArea9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea9.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea9.Name = "windowDockingArea9";
            this.windowDockingArea9.Owner = this.dockManager;
            this.windowDockingArea9.Size = new System.Drawing.Size(847, 48);
            this.windowDockingArea9.TabIndex = 0;
            // 
            // tvwSectionLateralNetwork
            // 
            this.tvwSectionLateralNetwork.Location = new System.Drawing.Point(436, 0);
            this.tvwSectionLateralNetwork.Name = "tvwSectionLateralNetwork";
            this.tvwSectionLateralNetwork.Size = new System.Drawing.Size(220, 224);
            this.tvwSectionLateralNetwork.TabIndex = 39;
            // 
            // LSForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1042, 607);
            this.ControlBox = false;
            this.Controls.Add(this.tvwSectionLateralNetwork);
            this.Controls.Add(this._LSFormAutoHideControl);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._LSFormUnpinnedTabAreaTop);
            this.Controls.Add(this._LSFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._LSFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._LSFormUnpinnedTabAreaRight);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LSForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "LSForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panelForVideo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.contextMenuGraph.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow10.ResumeLayout(false);
            this.dockableWindow11.ResumeLayout(false);
            this.dockableWindow5.ResumeLayout(false);
            this.dockableWindow7.ResumeLayout(false);
            this.dockableWindow6.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.windowDockingArea3.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow9.ResumeLayout(false);
            this.dockableWindow8.ResumeLayout(false);
            this.windowDockingArea2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
