namespace TORLATIX.App.WinCan.VX
{
    public partial class SectionForm : FormBase
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane _SectionFormDockAreaLeft = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("17c1d2d4-3551-4847-876d-7518b2c3fb16"));
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("32038e8c-b0f7-48b7-8c56-4ee48302395b"), new System.Guid("aad22e23-6db9-440c-8e9d-7916bf7fb064"), -1, new System.Guid("17c1d2d4-3551-4847-876d-7518b2c3fb16"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("c384249a-32b3-4d96-8367-617a30856886"), new System.Guid("9a5acccd-a2ed-4a67-9fa4-909d8afcb1a4"), -1, new System.Guid("17c1d2d4-3551-4847-876d-7518b2c3fb16"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane _SectionFormDockAreaBottom = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("be42a9e0-07bd-4bdd-8036-08257dda04ea"));
            Infragistics.Win.UltraWinDock.DockableGroupPane SectionFormDockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("af45c83a-30a5-45fb-9bd1-3f6e5967a535"), new System.Guid("80f3276b-ac56-4256-8aad-53cd20205f32"), -1, new System.Guid("be42a9e0-07bd-4bdd-8036-08257dda04ea"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("cd97b2a6-922b-4e7c-9323-e301422606e1"), new System.Guid("aad22e23-6db9-440c-8e9d-7916bf7fb064"), -1, new System.Guid("af45c83a-30a5-45fb-9bd1-3f6e5967a535"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow10 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6b28a93d-efc4-415f-94fb-267ff5bab442"), new System.Guid("2284b0ef-0509-4f5d-8687-5bee34a251c6"), -1, new System.Guid("af45c83a-30a5-45fb-9bd1-3f6e5967a535"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow11 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("7b7ac628-8b47-4913-a2d2-37b022e5b937"), new System.Guid("72902ab0-6f2c-4b4c-8f95-5491dab1e0a8"), -1, new System.Guid("af45c83a-30a5-45fb-9bd1-3f6e5967a535"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow13 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("b38cc781-0f38-4940-b554-fa8904c55e75"), new System.Guid("bc99e4a9-fab7-4c64-858a-c4b0703db69d"), -1, new System.Guid("af45c83a-30a5-45fb-9bd1-3f6e5967a535"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow15 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("4f146a74-f140-4d29-b451-d8734953cd18"), new System.Guid("80f3276b-ac56-4256-8aad-53cd20205f32"), -1, new System.Guid("af45c83a-30a5-45fb-9bd1-3f6e5967a535"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow16 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("97309606-a27e-41ec-9dd5-42c75b49bec8"), new System.Guid("aad22e23-6db9-440c-8e9d-7916bf7fb064"), -1, new System.Guid("be42a9e0-07bd-4bdd-8036-08257dda04ea"), -1);
            Infragistics.Win.UltraWinDock.DockableGroupPane SectionFormDockableControlPane13 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("008d0199-4e28-4251-a4b8-164f4df67f4b"), new System.Guid("6fa7c28b-5d1d-497a-94c4-fb86929b0c1e"), -1, new System.Guid("be42a9e0-07bd-4bdd-8036-08257dda04ea"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow19 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("d50a6b8f-e6eb-4768-ad2f-5eba4e948025"), new System.Guid("aad22e23-6db9-440c-8e9d-7916bf7fb064"), -1, new System.Guid("008d0199-4e28-4251-a4b8-164f4df67f4b"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow20 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ff215ec0-ca84-4c93-928c-958cfbc87c33"), new System.Guid("6fa7c28b-5d1d-497a-94c4-fb86929b0c1e"), -1, new System.Guid("008d0199-4e28-4251-a4b8-164f4df67f4b"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane _SectionFormDockAreaTop = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("154ec9b2-0377-4211-adfb-b4bc540142b6"));
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow21 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("708ac5a0-a88c-43cd-8795-cc771b79d6ea"), new System.Guid("aad22e23-6db9-440c-8e9d-7916bf7fb064"), -1, new System.Guid("154ec9b2-0377-4211-adfb-b4bc540142b6"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane SectionFormDockableWindow22 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("f0362b66-3751-48b7-bd88-50b517d9e016"), new System.Guid("0bccef89-96a7-48e7-9db5-5296b305b894"), 0, new System.Guid("154ec9b2-0377-4211-adfb-b4bc540142b6"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane _SectionFormDockAreaRight = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("0bccef89-96a7-48e7-9db5-5296b305b894"));
            Infragistics.Win.UltraWinDock.DockAreaPane _SectionFormDockAreaLeftSection = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("72902ab0-6f2c-4b4c-8f95-5491dab1e0a8"));
            Infragistics.Win.UltraWinDock.DockAreaPane _SectionFormDockAreaBottomSection = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("2284b0ef-0509-4f5d-8687-5bee34a251c6"));
            Infragistics.Win.UltraWinDock.DockAreaPane _SectionFormDockAreaTopCustomer = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("bc99e4a9-fab7-4c64-858a-c4b0703db69d"));
            Infragistics.Win.UltraWinDock.DockAreaPane _SectionFormDockAreaBottomCustomer = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("80f3276b-ac56-4256-8aad-53cd20205f32"));
            Infragistics.Win.UltraWinDock.DockAreaPane _SectionFormDockAreaBottomSpecialChannels = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("9a5acccd-a2ed-4a67-9fa4-909d8afcb1a4"));
            Infragistics.Win.UltraWinDock.DockAreaPane _SectionFormDockAreaTopSpecialChannels = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("6fa7c28b-5d1d-497a-94c4-fb86929b0c1e"));
            this.visualPipeNetwork = new TORLATIX.App.WinCan.VX.PIPEGRAPH.VisualPipe(true);
            this.panelForSectionGraph3D = new System.Windows.Forms.Panel();
            this.GridSections = new TORLATIX.App.WinCan.VX.GridContainer();
            this.GridDOCU = new TORLATIX.App.WinCan.VX.GridContainer();
            this.GridGEOOBJ = new TORLATIX.App.WinCan.VX.GridContainer();
            this.GridSECHIST = new TORLATIX.App.WinCan.VX.GridContainer();
            this.GridSTAT = new TORLATIX.App.WinCan.VX.GridContainer();
            this.GridInspections = new TORLATIX.App.WinCan.VX.GridContainer();
            this.panelForVideo = new System.Windows.Forms.Panel();
            this.panelForVideoNonDockable = new System.Windows.Forms.Panel();
            this.GridObservations = new TORLATIX.App.WinCan.VX.GridContainer();
            this.panelForOSD = new System.Windows.Forms.Panel();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._SectionFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._SectionFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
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
            this.dockableWindow12 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea11 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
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
            this.dockableWindow12.SuspendLayout();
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
            this.GridSections.ProgViewEditName = "SectionEdit";
            this.GridSections.ProgViewListName = "SectionList";
            this.GridSections.Size = new System.Drawing.Size(322, 330);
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
            this.GridDOCU.ProgViewEditName = "SectionDocu";
            this.GridDOCU.ProgViewListName = "SectionDocu";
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
            this.GridGEOOBJ.ProgViewEditName = "SectionGeoObj";
            this.GridGEOOBJ.ProgViewListName = "SectionGeoObj";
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
            this.GridSECHIST.ProgViewEditName = "SectionSecHist";
            this.GridSECHIST.ProgViewListName = "SectionSecHist";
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
            this.GridSTAT.ProgViewEditName = "SectionStatistics";
            this.GridSTAT.ProgViewListName = "SectionStatistics";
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
            this.GridInspections.ProgViewEditName = "SectionInspEdit";
            this.GridInspections.ProgViewListName = "SectionInspList";
            this.GridInspections.Size = new System.Drawing.Size(258, 354);
            this.GridInspections.TabIndex = 37;
            // 
            // panelForVideo
            // 
            this.panelForVideo.Controls.Add(this.panelForVideoNonDockable);
            this.panelForVideo.Location = new System.Drawing.Point(0, 19);
            this.panelForVideo.Name = "panelForVideo";
            this.panelForVideo.Size = new System.Drawing.Size(257, 352);
            this.panelForVideo.TabIndex = 44;
            // 
            // panelForVideoNonDockable
            // 
            this.panelForVideoNonDockable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForVideoNonDockable.Location = new System.Drawing.Point(0, 0);
            this.panelForVideoNonDockable.Name = "panelForVideoNonDockable";
            this.panelForVideoNonDockable.Size = new System.Drawing.Size(257, 352);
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
            this.GridObservations.ProgViewEditName = "ObsInsp";
            this.GridObservations.ProgViewListName = "ObsInsp";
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
            appearance65.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance65.BackColor2 = System.Drawing.SystemColors.Control;
            this.dockManager.DefaultGroupSettings.TabAreaAppearance = appearance65;
            appearance63.BackColor = System.Drawing.Color.LightSteelBlue;
            appearance63.BackColor2 = System.Drawing.SystemColors.Control;
            appearance63.FontData.SizeInPoints = 10F;
            appearance63.ForeColor = System.Drawing.Color.Black;
            this.dockManager.DefaultPaneSettings.ActiveCaptionAppearance = appearance63;
            this.dockManager.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
            appearance64.BackColor = System.Drawing.SystemColors.Control;
            appearance64.BackColor2 = System.Drawing.SystemColors.Control;
            appearance64.FontData.SizeInPoints = 9F;
            appearance64.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance64.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dockManager.DefaultPaneSettings.Appearance = appearance64;
            appearance66.FontData.SizeInPoints = 10F;
            appearance66.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dockManager.DefaultPaneSettings.CaptionAppearance = appearance66;
            appearance67.BackColor = System.Drawing.Color.LightSteelBlue;
            this.dockManager.DefaultPaneSettings.PaneAppearance = appearance67;
            _SectionFormDockAreaLeft.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            _SectionFormDockAreaLeft.DockedBefore = new System.Guid("be42a9e0-07bd-4bdd-8036-08257dda04ea");
            SectionFormDockableWindow1.Control = this.visualPipeNetwork;
            SectionFormDockableWindow1.OriginalControlBounds = new System.Drawing.Rectangle(496, 0, 244, 296);
            SectionFormDockableWindow1.Size = new System.Drawing.Size(100, 100);
            SectionFormDockableWindow1.Text = "PipeNetwork";
            SectionFormDockableWindow2.Control = this.panelForSectionGraph3D;
            SectionFormDockableWindow2.OriginalControlBounds = new System.Drawing.Rectangle(124, 0, 244, 136);
            SectionFormDockableWindow2.Size = new System.Drawing.Size(100, 100);
            SectionFormDockableWindow2.Text = "panelForSectionGraph3D";
            _SectionFormDockAreaLeft.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            SectionFormDockableWindow1,
            SectionFormDockableWindow2});
            _SectionFormDockAreaLeft.Size = new System.Drawing.Size(190, 607);
            _SectionFormDockAreaBottom.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            _SectionFormDockAreaBottom.DockedBefore = new System.Guid("154ec9b2-0377-4211-adfb-b4bc540142b6");
            _SectionFormDockAreaBottom.Maximized = true;
            SectionFormDockableControlPane6.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            SectionFormDockableWindow5.Control = this.GridSections;
            SectionFormDockableWindow5.Key = "GridSections";
            SectionFormDockableWindow5.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 240, 184);
            SectionFormDockableWindow5.Size = new System.Drawing.Size(125, 100);
            SectionFormDockableWindow5.Text = "Sections";
            SectionFormDockableWindow10.Control = this.GridDOCU;
            SectionFormDockableWindow10.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 208, 148);
            SectionFormDockableWindow10.Size = new System.Drawing.Size(100, 100);
            SectionFormDockableWindow10.Text = "GridDOCU";
            SectionFormDockableWindow11.Control = this.GridGEOOBJ;
            SectionFormDockableWindow11.OriginalControlBounds = new System.Drawing.Rectangle(280, 0, 212, 132);
            SectionFormDockableWindow11.Size = new System.Drawing.Size(100, 100);
            SectionFormDockableWindow11.Text = "GridGEOOBJ";
            SectionFormDockableWindow13.Control = this.GridSECHIST;
            SectionFormDockableWindow13.OriginalControlBounds = new System.Drawing.Rectangle(436, 0, 200, 148);
            SectionFormDockableWindow13.Size = new System.Drawing.Size(100, 100);
            SectionFormDockableWindow13.Text = "GridSECHIST";
            SectionFormDockableWindow15.Control = this.GridSTAT;
            SectionFormDockableWindow15.Key = "ButtonSectionStatisticsStatistics";
            SectionFormDockableWindow15.OriginalControlBounds = new System.Drawing.Rectangle(292, 0, 128, 132);
            SectionFormDockableWindow15.Size = new System.Drawing.Size(100, 100);
            SectionFormDockableWindow15.Text = "GridSTAT";
            SectionFormDockableControlPane6.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            SectionFormDockableWindow5,
            SectionFormDockableWindow10,
            SectionFormDockableWindow11,
            SectionFormDockableWindow13,
            SectionFormDockableWindow15});
            SectionFormDockableControlPane6.Size = new System.Drawing.Size(125, 100);
            SectionFormDockableWindow16.Control = this.GridInspections;
            SectionFormDockableWindow16.Key = "GridInspectionsEdit";
            SectionFormDockableWindow16.OriginalControlBounds = new System.Drawing.Rectangle(509, 185, 376, 382);
            SectionFormDockableWindow16.Size = new System.Drawing.Size(100, 100);
            SectionFormDockableWindow16.Text = "Image";
            SectionFormDockableControlPane13.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            SectionFormDockableWindow19.Control = this.panelForVideo;
            SectionFormDockableWindow19.FlyoutSize = new System.Drawing.Size(-1, 326);
            SectionFormDockableWindow19.Key = "Video";
            SectionFormDockableWindow19.OriginalControlBounds = new System.Drawing.Rectangle(312, 0, 248, 200);
            SectionFormDockableWindow19.Size = new System.Drawing.Size(100, 100);
            SectionFormDockableWindow19.Text = "Video";
            SectionFormDockableWindow20.Control = this.tvwSectionLateralNetwork;
            SectionFormDockableWindow20.OriginalControlBounds = new System.Drawing.Rectangle(436, 0, 236, 196);
            SectionFormDockableWindow20.Size = new System.Drawing.Size(100, 100);
            SectionFormDockableWindow20.Text = "tvwSectionLateralNetwork";
            SectionFormDockableControlPane13.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            SectionFormDockableWindow19,
            SectionFormDockableWindow20});
            SectionFormDockableControlPane13.SelectedTabIndex = 1;
            SectionFormDockableControlPane13.Size = new System.Drawing.Size(100, 100);
            _SectionFormDockAreaBottom.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            SectionFormDockableControlPane6,
            SectionFormDockableWindow16,
            SectionFormDockableControlPane13});
            _SectionFormDockAreaBottom.SelectedTabIndex = 2;
            _SectionFormDockAreaBottom.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            _SectionFormDockAreaBottom.Size = new System.Drawing.Size(847, 373);
            _SectionFormDockAreaTop.DockedBefore = new System.Guid("0bccef89-96a7-48e7-9db5-5296b305b894");
            SectionFormDockableWindow21.Control = this.GridObservations;
            SectionFormDockableWindow21.Key = "GridObservations";
            SectionFormDockableWindow21.OriginalControlBounds = new System.Drawing.Rectangle(656, 0, 144, 128);
            SectionFormDockableWindow21.Size = new System.Drawing.Size(100, 115);
            SectionFormDockableWindow21.Text = "Insp";
            SectionFormDockableWindow22.Control = this.panelForOSD;
            SectionFormDockableWindow22.Key = "OSD";
            SectionFormDockableWindow22.OriginalControlBounds = new System.Drawing.Rectangle(612, 0, 260, 88);
            SectionFormDockableWindow22.Size = new System.Drawing.Size(100, 85);
            SectionFormDockableWindow22.Text = "panelForOSD";
            _SectionFormDockAreaTop.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            SectionFormDockableWindow21,
            SectionFormDockableWindow22});
            _SectionFormDockAreaTop.SelectedTabIndex = 1;
            _SectionFormDockAreaTop.Size = new System.Drawing.Size(847, 229);
            _SectionFormDockAreaTop.UnfilledSize = new System.Drawing.Size(847, 181);
            _SectionFormDockAreaRight.DockedBefore = new System.Guid("72902ab0-6f2c-4b4c-8f95-5491dab1e0a8");
            _SectionFormDockAreaRight.FloatingLocation = new System.Drawing.Point(269, 532);
            _SectionFormDockAreaRight.Size = new System.Drawing.Size(1200, 120);
            _SectionFormDockAreaRight.UnfilledSize = new System.Drawing.Size(100, 100);
            _SectionFormDockAreaLeftSection.DockedBefore = new System.Guid("2284b0ef-0509-4f5d-8687-5bee34a251c6");
            _SectionFormDockAreaLeftSection.FloatingLocation = new System.Drawing.Point(357, 359);
            _SectionFormDockAreaLeftSection.Size = new System.Drawing.Size(1200, 95);
            _SectionFormDockAreaBottomSection.DockedBefore = new System.Guid("bc99e4a9-fab7-4c64-858a-c4b0703db69d");
            _SectionFormDockAreaBottomSection.FloatingLocation = new System.Drawing.Point(303, 359);
            _SectionFormDockAreaBottomSection.Size = new System.Drawing.Size(1200, 120);
            _SectionFormDockAreaBottomSection.UnfilledSize = new System.Drawing.Size(100, 100);
            _SectionFormDockAreaTopCustomer.DockedBefore = new System.Guid("80f3276b-ac56-4256-8aad-53cd20205f32");
            _SectionFormDockAreaTopCustomer.FloatingLocation = new System.Drawing.Point(350, 541);
            _SectionFormDockAreaTopCustomer.Size = new System.Drawing.Size(1200, 120);
            _SectionFormDockAreaTopCustomer.UnfilledSize = new System.Drawing.Size(100, 100);
            _SectionFormDockAreaBottomCustomer.DockedBefore = new System.Guid("9a5acccd-a2ed-4a67-9fa4-909d8afcb1a4");
            _SectionFormDockAreaBottomCustomer.FloatingLocation = new System.Drawing.Point(2308, 504);
            _SectionFormDockAreaBottomCustomer.Size = new System.Drawing.Size(847, 20);
            _SectionFormDockAreaBottomCustomer.UnfilledSize = new System.Drawing.Size(100, 100);
            _SectionFormDockAreaBottomSpecialChannels.DockedBefore = new System.Guid("6fa7c28b-5d1d-497a-94c4-fb86929b0c1e");
            _SectionFormDockAreaBottomSpecialChannels.FloatingLocation = new System.Drawing.Point(2160, 458);
            _SectionFormDockAreaBottomSpecialChannels.Size = new System.Drawing.Size(847, 48);
            _SectionFormDockAreaBottomSpecialChannels.UnfilledSize = new System.Drawing.Size(100, 100);
            _SectionFormDockAreaTopSpecialChannels.FloatingLocation = new System.Drawing.Point(2753, 419);
            _SectionFormDockAreaTopSpecialChannels.Size = new System.Drawing.Size(847, 48);
            _SectionFormDockAreaTopSpecialChannels.UnfilledSize = new System.Drawing.Size(100, 100);
            this.dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            _SectionFormDockAreaLeft,
            _SectionFormDockAreaBottom,
            _SectionFormDockAreaTop,
            _SectionFormDockAreaRight,
            _SectionFormDockAreaLeftSection,
            _SectionFormDockAreaBottomSection,
            _SectionFormDockAreaTopCustomer,
            _SectionFormDockAreaBottomCustomer,
            _SectionFormDockAreaBottomSpecialChannels,
            _SectionFormDockAreaTopSpecialChannels});
            this.dockManager.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio2008;
            this.dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
            this.dockManager.HostControl = this;
            this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.BorderLayout;
            this.dockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2007;
            // 
            // _SectionFormUnpinnedTabAreaLeft
            // 
            this._SectionFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._SectionFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._SectionFormUnpinnedTabAreaLeft.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaLeft.Name = "_SectionFormUnpinnedTabAreaLeft";
            this._SectionFormUnpinnedTabAreaLeft.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 607);
            this._SectionFormUnpinnedTabAreaLeft.TabIndex = 26;
            // 
            // _SectionFormUnpinnedTabAreaRight
            // 
            this._SectionFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._SectionFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1042, 0);
            this._SectionFormUnpinnedTabAreaRight.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaRight.Name = "_SectionFormUnpinnedTabAreaRight";
            this._SectionFormUnpinnedTabAreaRight.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 607);
            this._SectionFormUnpinnedTabAreaRight.TabIndex = 27;
            // 
            // _SectionFormUnpinnedTabAreaTop
            // 
            this._SectionFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._SectionFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._SectionFormUnpinnedTabAreaTop.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaTop.Name = "_SectionFormUnpinnedTabAreaTop";
            this._SectionFormUnpinnedTabAreaTop.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1042, 0);
            this._SectionFormUnpinnedTabAreaTop.TabIndex = 28;
            // 
            // _SectionFormUnpinnedTabAreaBottom
            // 
            this._SectionFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._SectionFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SectionFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 607);
            this._SectionFormUnpinnedTabAreaBottom.Margin = new System.Windows.Forms.Padding(2);
            this._SectionFormUnpinnedTabAreaBottom.Name = "_SectionFormUnpinnedTabAreaBottom";
            this._SectionFormUnpinnedTabAreaBottom.Owner = this.dockManager;
            this._SectionFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1042, 0);
            this._SectionFormUnpinnedTabAreaBottom.TabIndex = 29;
            // 
            // _SectionFormAutoHideControl
            // 
            this._SectionFormAutoHideControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.cntxMenuGraphNewObs.Text = "Define new Observation";
            // 
            // showInformationToolStripMenuItem
            // 
            this.showInformationToolStripMenuItem.Name = "showInformationToolStripMenuItem";
            this.showInformationToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.showInformationToolStripMenuItem.Text = "Show Information...";
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow10);
            this.windowDockingArea1.Controls.Add(this.dockableWindow11);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.dockableWindow10.TabIndex = 39;
            // 
            // dockableWindow11
            // 
            this.dockableWindow11.Controls.Add(this.panelForSectionGraph3D);
            this.dockableWindow11.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow11.Name = "dockableWindow11";
            this.dockableWindow11.Owner = this.dockManager;
            this.dockableWindow11.Size = new System.Drawing.Size(190, 585);
            this.dockableWindow11.TabIndex = 40;
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.GridSections);
            this.dockableWindow5.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow5.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.dockManager;
            this.dockableWindow5.Size = new System.Drawing.Size(322, 351);
            this.dockableWindow5.TabIndex = 41;
            // 
            // dockableWindow7
            // 
            this.dockableWindow7.Controls.Add(this.GridDOCU);
            this.dockableWindow7.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow7.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow7.Name = "dockableWindow7";
            this.dockableWindow7.Owner = this.dockManager;
            this.dockableWindow7.Size = new System.Drawing.Size(900, 160);
            this.dockableWindow7.TabIndex = 42;
            // 
            // dockableWindow6
            // 
            this.dockableWindow6.Controls.Add(this.GridGEOOBJ);
            this.dockableWindow6.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow6.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow6.Name = "dockableWindow6";
            this.dockableWindow6.Owner = this.dockManager;
            this.dockableWindow6.Size = new System.Drawing.Size(242, 326);
            this.dockableWindow6.TabIndex = 43;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.GridSECHIST);
            this.dockableWindow1.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow1.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            this.dockableWindow1.Size = new System.Drawing.Size(322, 379);
            this.dockableWindow1.TabIndex = 44;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.GridSTAT);
            this.dockableWindow3.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow3.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.dockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(322, 351);
            this.dockableWindow3.TabIndex = 45;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.GridInspections);
            this.dockableWindow4.Location = new System.Drawing.Point(327, 0);
            this.dockableWindow4.Margin = new System.Windows.Forms.Padding(2);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.dockManager;
            this.dockableWindow4.Size = new System.Drawing.Size(258, 373);
            this.dockableWindow4.TabIndex = 46;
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
            this.windowDockingArea3.Controls.Add(this.dockableWindow12);
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowDockingArea3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.dockableWindow2.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.dockManager;
            this.dockableWindow2.Size = new System.Drawing.Size(257, 373);
            this.dockableWindow2.TabIndex = 47;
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
            this.windowDockingArea2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.windowDockingArea5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(195, 406);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.dockManager;
            this.windowDockingArea5.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea5.TabIndex = 45;
            // 
            // windowDockingArea7
            // 
            this.windowDockingArea7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea7.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea7.Name = "windowDockingArea7";
            this.windowDockingArea7.Owner = this.dockManager;
            this.windowDockingArea7.Size = new System.Drawing.Size(1200, 95);
            this.windowDockingArea7.TabIndex = 0;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.dockManager;
            this.windowDockingArea4.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea4.TabIndex = 0;
            // 
            // windowDockingArea8
            // 
            this.windowDockingArea8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea8.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea8.Name = "windowDockingArea8";
            this.windowDockingArea8.Owner = this.dockManager;
            this.windowDockingArea8.Size = new System.Drawing.Size(1200, 120);
            this.windowDockingArea8.TabIndex = 0;
            // 
            // windowDockingArea10
            // 
            this.windowDockingArea10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea10.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea10.Name = "windowDockingArea10";
            this.windowDockingArea10.Owner = this.dockManager;
            this.windowDockingArea10.Size = new System.Drawing.Size(847, 20);
            this.windowDockingArea10.TabIndex = 0;
            // 
            // windowDockingArea9
            // 
            this.windowDockingArea9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea9.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea9.Name = "windowDockingArea9";
            this.windowDockingArea9.Owner = this.dockManager;
            this.windowDockingArea9.Size = new System.Drawing.Size(847, 48);
            this.windowDockingArea9.TabIndex = 0;
            // 
            // tvwSectionLateralNetwork
            // 
            this.tvwSectionLateralNetwork.Location = new System.Drawing.Point(0, 19);
            this.tvwSectionLateralNetwork.Name = "tvwSectionLateralNetwork";
            this.tvwSectionLateralNetwork.Size = new System.Drawing.Size(257, 330);
            this.tvwSectionLateralNetwork.TabIndex = 39;
            // 
            // dockableWindow12
            // 
            this.dockableWindow12.Controls.Add(this.tvwSectionLateralNetwork);
            this.dockableWindow12.Location = new System.Drawing.Point(590, 0);
            this.dockableWindow12.Name = "dockableWindow12";
            this.dockableWindow12.Owner = this.dockManager;
            this.dockableWindow12.Size = new System.Drawing.Size(257, 351);
            this.dockableWindow12.TabIndex = 48;
            // 
            // windowDockingArea11
            // 
            this.windowDockingArea11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea11.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea11.Name = "windowDockingArea11";
            this.windowDockingArea11.Owner = this.dockManager;
            this.windowDockingArea11.Size = new System.Drawing.Size(847, 48);
            this.windowDockingArea11.TabIndex = 0;
            // 
            // SectionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1042, 607);
            this.ControlBox = false;
            this.Controls.Add(this._SectionFormAutoHideControl);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaTop);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._SectionFormUnpinnedTabAreaRight);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "_SectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "_SectionForm";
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
            this.dockableWindow12.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
