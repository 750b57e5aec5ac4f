using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.WinCan.WinFormsControls;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Projekt-Übersicht
    /// </summary>
    partial class ProjectForm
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

        #region Vom Windows Form-Designer generierter Code

        // HINWEIS: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
        // Das Bearbeiten ist mit dem Windows Form-Designer möglich.  
        // Das Bearbeiten mit dem Code-Editor ist nicht möglich.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("a73097e9-fbf2-475d-9b64-ace7273fa829"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("69cac466-9c71-4b75-955d-b64793be15b8"), new System.Guid("5bb65ff9-5fc0-40a9-8bdc-44f07e852dff"), 0, new System.Guid("a73097e9-fbf2-475d-9b64-ace7273fa829"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("f37b42c4-b4da-46e8-90e8-8dc4e5c1224f"), new System.Guid("d08c97b1-5597-4cc6-8305-5a5d88226772"), -1, new System.Guid("a73097e9-fbf2-475d-9b64-ace7273fa829"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("8377d6d8-756b-4bc7-8641-dffc6e6c3d08"), new System.Guid("ec8926e5-27f2-468d-a38e-d249f6039bef"), -1, new System.Guid("a73097e9-fbf2-475d-9b64-ace7273fa829"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("82ff37b3-2690-4a0a-987d-0b547f4e2b37"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ce7b8c9e-a24d-4a5a-a5d8-1235265a1c20"), new System.Guid("14cee9f6-1150-427d-9e65-f5ad8cc268e9"), 0, new System.Guid("82ff37b3-2690-4a0a-987d-0b547f4e2b37"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("d26c3119-87cc-466e-b566-6d1b826fda00"));
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane1 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("96e6a360-7fcb-49e3-a3ff-4bef7c222c76"), new System.Guid("dfddd4be-84e4-4354-82f3-dd1390b65d10"), -1, new System.Guid("d26c3119-87cc-466e-b566-6d1b826fda00"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("02826f6b-50fc-4bb7-8654-a01d7d90838d"), new System.Guid("89edf594-8b3c-4b11-8e41-adc3fbe5ff5c"), -1, new System.Guid("96e6a360-7fcb-49e3-a3ff-4bef7c222c76"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ce1a00a7-acc1-4f6d-9fcb-d68dad5b0c17"), new System.Guid("dfddd4be-84e4-4354-82f3-dd1390b65d10"), -1, new System.Guid("96e6a360-7fcb-49e3-a3ff-4bef7c222c76"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane7 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("281244d5-fa3c-4a2d-8fb2-7ddc9f5a3be9"), new System.Guid("7c898dc3-c878-48b9-b43a-70a644f05fb1"), -1, new System.Guid("d26c3119-87cc-466e-b566-6d1b826fda00"), 2);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane8 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("02f45e05-9ff8-402d-a5cc-ee832add1718"), new System.Guid("5129c4a3-602e-449d-82f7-20ab8f02c08f"), -1, new System.Guid("d26c3119-87cc-466e-b566-6d1b826fda00"), 1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane9 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("d8ba4d97-631f-44f3-b554-5753b8bb7e36"), new System.Guid("e7a132a5-4244-4b49-afbf-0d077a3ccbce"), -1, new System.Guid("d26c3119-87cc-466e-b566-6d1b826fda00"), 1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("89edf594-8b3c-4b11-8e41-adc3fbe5ff5c"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("14cee9f6-1150-427d-9e65-f5ad8cc268e9"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("5bb65ff9-5fc0-40a9-8bdc-44f07e852dff"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane7 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("7c898dc3-c878-48b9-b43a-70a644f05fb1"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane8 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("e7a132a5-4244-4b49-afbf-0d077a3ccbce"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane9 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("5129c4a3-602e-449d-82f7-20ab8f02c08f"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane10 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("ec8926e5-27f2-468d-a38e-d249f6039bef"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane11 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("d08c97b1-5597-4cc6-8305-5a5d88226772"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane12 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("dfddd4be-84e4-4354-82f3-dd1390b65d10"));
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.visualProject = new TORLATIX.App.WinCan.VX.PROJECTGRAPH.VisualProject();
            this.tabAnalyst = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.GridPROJHIST = new GridContainer();
            this.GridPROJECT = new GridContainer();
            this.GridJOB = new GridContainer();
            this.GridLOCATION = new GridContainer();
            this.GridTECHASST = new GridContainer();
            this.GridDOCU = new GridContainer();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._ProjectFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ProjectFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ProjectFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ProjectFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ProjectFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow7 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow8 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea6 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea9 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea8 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea11 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea12 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.GridJOBPX = new GridContainer();
            this.dockableWindow9 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea13 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            ((System.ComponentModel.ISupportInitialize)(this.tabAnalyst)).BeginInit();
            this.tabAnalyst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.dockableWindow7.SuspendLayout();
            this.dockableWindow8.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow5.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.windowDockingArea4.SuspendLayout();
            this.windowDockingArea2.SuspendLayout();
            this.dockableWindow6.SuspendLayout();
            this.dockableWindow9.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 1);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(319, 164);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(319, 164);
            // 
            // visualProject
            // 
            this.visualProject.Location = new System.Drawing.Point(0, 18);
            this.visualProject.Margin = new System.Windows.Forms.Padding(2);
            this.visualProject.Name = "visualProject";
            this.visualProject.Size = new System.Drawing.Size(965, 187);
            this.visualProject.TabIndex = 8;
            // 
            // tabAnalyst
            // 
            this.tabAnalyst.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabAnalyst.Controls.Add(this.ultraTabPageControl1);
            this.tabAnalyst.Controls.Add(this.ultraTabPageControl2);
            this.tabAnalyst.Location = new System.Drawing.Point(0, 18);
            this.tabAnalyst.Name = "tabAnalyst";
            this.tabAnalyst.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabAnalyst.Size = new System.Drawing.Size(321, 187);
            this.tabAnalyst.TabIndex = 10;
            this.tabAnalyst.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Abwasserleitung";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Abwasserbauwerk";
            this.tabAnalyst.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.tabAnalyst.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(319, 164);
            // 
            // GridPROJHIST
            // 
            this.GridPROJHIST.Color = System.Drawing.Color.LightGray;
            this.GridPROJHIST.EditOnly = false;
            this.GridPROJHIST.EFObjectType = null;
            this.GridPROJHIST.ListOnly = false;
            this.GridPROJHIST.Location = new System.Drawing.Point(0, 18);
            this.GridPROJHIST.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GridPROJHIST.Name = "GridPROJHIST";
            this.GridPROJHIST.ProgViewEditName = "PROJHIST_EDIT";
            this.GridPROJHIST.ProgViewListName = "PROJHIST_LIST";
            this.GridPROJHIST.Size = new System.Drawing.Size(290, 187);
            this.GridPROJHIST.TabIndex = 10;
            // 
            // GridPROJECT
            // 
            this.GridPROJECT.Color = System.Drawing.Color.LightGray;
            this.GridPROJECT.EditOnly = true;
            this.GridPROJECT.EFObjectType = null;
            this.GridPROJECT.ListOnly = false;
            this.GridPROJECT.Location = new System.Drawing.Point(0, 18);
            this.GridPROJECT.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GridPROJECT.Name = "GridPROJECT";
            this.GridPROJECT.ProgViewEditName = "PROJECT";
            this.GridPROJECT.ProgViewListName = "PROJECT";
            this.GridPROJECT.Size = new System.Drawing.Size(351, 417);
            this.GridPROJECT.TabIndex = 10;
            // 
            // GridJOB
            // 
            this.GridJOB.Color = System.Drawing.Color.LightGray;
            this.GridJOB.EditOnly = false;
            this.GridJOB.EFObjectType = null;
            this.GridJOB.ListOnly = false;
            this.GridJOB.Location = new System.Drawing.Point(0, 18);
            this.GridJOB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GridJOB.Name = "GridJOB";
            this.GridJOB.ProgViewEditName = "JOB_EDIT";
            this.GridJOB.ProgViewListName = "JOB_CHOICE_MULTI";
            this.GridJOB.Size = new System.Drawing.Size(904, 108);
            this.GridJOB.TabIndex = 10;
            // 
            // GridLOCATION
            // 
            this.GridLOCATION.Color = System.Drawing.Color.LightGray;
            this.GridLOCATION.EditOnly = false;
            this.GridLOCATION.EFObjectType = null;
            this.GridLOCATION.ListOnly = false;
            this.GridLOCATION.Location = new System.Drawing.Point(0, 18);
            this.GridLOCATION.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GridLOCATION.Name = "GridLOCATION";
            this.GridLOCATION.ProgViewEditName = "LOCATION";
            this.GridLOCATION.ProgViewListName = "LOCATION";
            this.GridLOCATION.Size = new System.Drawing.Size(904, 76);
            this.GridLOCATION.TabIndex = 10;
            // 
            // GridTECHASST
            // 
            this.GridTECHASST.Color = System.Drawing.Color.LightGray;
            this.GridTECHASST.EditOnly = false;
            this.GridTECHASST.EFObjectType = null;
            this.GridTECHASST.ListOnly = false;
            this.GridTECHASST.Location = new System.Drawing.Point(0, 18);
            this.GridTECHASST.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GridTECHASST.Name = "GridTECHASST";
            this.GridTECHASST.ProgViewEditName = "TECHASST";
            this.GridTECHASST.ProgViewListName = "TECHASST";
            this.GridTECHASST.Size = new System.Drawing.Size(904, 71);
            this.GridTECHASST.TabIndex = 10;
            // 
            // GridDOCU
            // 
            this.GridDOCU.Color = System.Drawing.Color.LightGray;
            this.GridDOCU.EditOnly = false;
            this.GridDOCU.EFObjectType = null;
            this.GridDOCU.ListOnly = false;
            this.GridDOCU.Location = new System.Drawing.Point(0, 18);
            this.GridDOCU.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GridDOCU.Name = "GridDOCU";
            this.GridDOCU.ProgViewEditName = "DOCU";
            this.GridDOCU.ProgViewListName = "DOCU";
            this.GridDOCU.Size = new System.Drawing.Size(904, 71);
            this.GridDOCU.TabIndex = 10;
            // 
            // dockManager
            // 
            this.dockManager.CompressUnpinnedTabs = false;
            dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane1.DockedBefore = new System.Guid("82ff37b3-2690-4a0a-987d-0b547f4e2b37");
            dockAreaPane1.FloatingLocation = new System.Drawing.Point(479, 200);
            dockableControlPane1.Control = this.visualProject;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(168, 52, 416, 168);
            dockableControlPane1.Size = new System.Drawing.Size(582, 100);
            dockableControlPane1.Text = "visualProject";
            dockableControlPane2.Closed = true;
            dockableControlPane2.Control = this.tabAnalyst;
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(372, 0, 196, 156);
            dockableControlPane2.Size = new System.Drawing.Size(261, 100);
            dockableControlPane2.Text = "Project-Overview";
            dockableControlPane3.Control = this.GridPROJHIST;
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(508, 0, 188, 84);
            dockableControlPane3.Size = new System.Drawing.Size(175, 100);
            dockableControlPane3.Text = "GridPROJHIST";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1,
            dockableControlPane2,
            dockableControlPane3});
            dockAreaPane1.SelectedTabIndex = 2;
            dockAreaPane1.Size = new System.Drawing.Size(1260, 205);
            dockAreaPane2.DockedBefore = new System.Guid("d26c3119-87cc-466e-b566-6d1b826fda00");
            dockAreaPane2.FloatingLocation = new System.Drawing.Point(-229, 482);
            dockableControlPane4.Control = this.GridPROJECT;
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(520, 0, 228, 140);
            dockableControlPane4.Size = new System.Drawing.Size(100, 100);
            dockableControlPane4.Text = "GridPROJECT";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane4});
            dockAreaPane2.Size = new System.Drawing.Size(351, 435);
            dockAreaPane3.DockedBefore = new System.Guid("89edf594-8b3c-4b11-8e41-adc3fbe5ff5c");
            dockableGroupPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane5.Control = this.GridJOB;
            dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(432, 0, 172, 112);
            dockableControlPane5.Size = new System.Drawing.Size(100, 403);
            dockableControlPane5.Text = "GridJOB";
            dockableControlPane6.Control = this.GridJOBPX;
            dockableControlPane6.OriginalControlBounds = new System.Drawing.Rectangle(372, 0, 216, 128);
            dockableControlPane6.Size = new System.Drawing.Size(100, 100);
            dockableControlPane6.Text = "GridJOBPX";
            dockableGroupPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane5,
            dockableControlPane6});
            dockableGroupPane1.SelectedTabIndex = 1;
            dockableGroupPane1.Size = new System.Drawing.Size(100, 403);
            dockableControlPane7.Control = this.GridLOCATION;
            dockableControlPane7.OriginalControlBounds = new System.Drawing.Rectangle(368, 0, 280, 172);
            dockableControlPane7.Size = new System.Drawing.Size(98, 257);
            dockableControlPane7.Text = "GridLOCATION";
            dockableControlPane8.Control = this.GridTECHASST;
            dockableControlPane8.OriginalControlBounds = new System.Drawing.Rectangle(364, 0, 152, 124);
            dockableControlPane8.Size = new System.Drawing.Size(167, 245);
            dockableControlPane8.Text = "GridTECHASST";
            dockableControlPane9.Control = this.GridDOCU;
            dockableControlPane9.OriginalControlBounds = new System.Drawing.Rectangle(504, 0, 116, 96);
            dockableControlPane9.Size = new System.Drawing.Size(100, 245);
            dockableControlPane9.Text = "GridDOCU";
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane1,
            dockableControlPane7,
            dockableControlPane8,
            dockableControlPane9});
            dockAreaPane3.Size = new System.Drawing.Size(904, 435);
            dockAreaPane3.UnfilledSize = new System.Drawing.Size(904, 124);
            dockAreaPane4.DockedBefore = new System.Guid("14cee9f6-1150-427d-9e65-f5ad8cc268e9");
            dockAreaPane4.FloatingLocation = new System.Drawing.Point(51, 476);
            dockAreaPane4.Size = new System.Drawing.Size(1008, 525);
            dockAreaPane4.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane5.DockedBefore = new System.Guid("5bb65ff9-5fc0-40a9-8bdc-44f07e852dff");
            dockAreaPane5.FloatingLocation = new System.Drawing.Point(-229, 482);
            dockAreaPane5.Size = new System.Drawing.Size(1264, 525);
            dockAreaPane5.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane6.DockedBefore = new System.Guid("7c898dc3-c878-48b9-b43a-70a644f05fb1");
            dockAreaPane6.FloatingLocation = new System.Drawing.Point(479, 200);
            dockAreaPane6.Size = new System.Drawing.Size(754, 163);
            dockAreaPane7.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane7.DockedBefore = new System.Guid("e7a132a5-4244-4b49-afbf-0d077a3ccbce");
            dockAreaPane7.FloatingLocation = new System.Drawing.Point(380, 575);
            dockAreaPane7.Size = new System.Drawing.Size(1008, 525);
            dockAreaPane8.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane8.DockedBefore = new System.Guid("5129c4a3-602e-449d-82f7-20ab8f02c08f");
            dockAreaPane8.FloatingLocation = new System.Drawing.Point(405, 599);
            dockAreaPane8.Size = new System.Drawing.Size(1264, 525);
            dockAreaPane8.UnfilledSize = new System.Drawing.Size(1264, 124);
            dockAreaPane9.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane9.DockedBefore = new System.Guid("ec8926e5-27f2-468d-a38e-d249f6039bef");
            dockAreaPane9.FloatingLocation = new System.Drawing.Point(596, 530);
            dockAreaPane9.Size = new System.Drawing.Size(1008, 525);
            dockAreaPane10.DockedBefore = new System.Guid("d08c97b1-5597-4cc6-8305-5a5d88226772");
            dockAreaPane10.FloatingLocation = new System.Drawing.Point(431, 287);
            dockAreaPane10.Size = new System.Drawing.Size(908, 315);
            dockAreaPane10.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane11.DockedBefore = new System.Guid("dfddd4be-84e4-4354-82f3-dd1390b65d10");
            dockAreaPane11.FloatingLocation = new System.Drawing.Point(2693, 333);
            dockAreaPane11.Size = new System.Drawing.Size(904, 311);
            dockAreaPane11.UnfilledSize = new System.Drawing.Size(100, 100);
            dockAreaPane12.FloatingLocation = new System.Drawing.Point(2372, 312);
            dockAreaPane12.Size = new System.Drawing.Size(904, 311);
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
            this.dockManager.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.Lines;
            this.dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.Solid;
            this.dockManager.HostControl = this;
            this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            // 
            // _ProjectFormUnpinnedTabAreaLeft
            // 
            this._ProjectFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._ProjectFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ProjectFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._ProjectFormUnpinnedTabAreaLeft.Name = "_ProjectFormUnpinnedTabAreaLeft";
            this._ProjectFormUnpinnedTabAreaLeft.Owner = this.dockManager;
            this._ProjectFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 645);
            this._ProjectFormUnpinnedTabAreaLeft.TabIndex = 3;
            // 
            // _ProjectFormUnpinnedTabAreaRight
            // 
            this._ProjectFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._ProjectFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ProjectFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1260, 0);
            this._ProjectFormUnpinnedTabAreaRight.Name = "_ProjectFormUnpinnedTabAreaRight";
            this._ProjectFormUnpinnedTabAreaRight.Owner = this.dockManager;
            this._ProjectFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 645);
            this._ProjectFormUnpinnedTabAreaRight.TabIndex = 4;
            // 
            // _ProjectFormUnpinnedTabAreaTop
            // 
            this._ProjectFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._ProjectFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ProjectFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._ProjectFormUnpinnedTabAreaTop.Name = "_ProjectFormUnpinnedTabAreaTop";
            this._ProjectFormUnpinnedTabAreaTop.Owner = this.dockManager;
            this._ProjectFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1260, 0);
            this._ProjectFormUnpinnedTabAreaTop.TabIndex = 5;
            // 
            // _ProjectFormUnpinnedTabAreaBottom
            // 
            this._ProjectFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ProjectFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ProjectFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 645);
            this._ProjectFormUnpinnedTabAreaBottom.Name = "_ProjectFormUnpinnedTabAreaBottom";
            this._ProjectFormUnpinnedTabAreaBottom.Owner = this.dockManager;
            this._ProjectFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1260, 0);
            this._ProjectFormUnpinnedTabAreaBottom.TabIndex = 6;
            // 
            // _ProjectFormAutoHideControl
            // 
            this._ProjectFormAutoHideControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ProjectFormAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._ProjectFormAutoHideControl.Name = "_ProjectFormAutoHideControl";
            this._ProjectFormAutoHideControl.Owner = this.dockManager;
            this._ProjectFormAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._ProjectFormAutoHideControl.TabIndex = 7;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow3);
            this.windowDockingArea1.Controls.Add(this.dockableWindow7);
            this.windowDockingArea1.Controls.Add(this.dockableWindow8);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowDockingArea1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockManager;
            this.windowDockingArea1.Size = new System.Drawing.Size(1260, 210);
            this.windowDockingArea1.TabIndex = 9;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.visualProject);
            this.dockableWindow3.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.dockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(965, 205);
            this.dockableWindow3.TabIndex = 10;
            // 
            // dockableWindow7
            // 
            this.dockableWindow7.Controls.Add(this.tabAnalyst);
            this.dockableWindow7.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow7.Name = "dockableWindow7";
            this.dockableWindow7.Owner = this.dockManager;
            this.dockableWindow7.Size = new System.Drawing.Size(321, 205);
            this.dockableWindow7.TabIndex = 11;
            // 
            // dockableWindow8
            // 
            this.dockableWindow8.Controls.Add(this.GridPROJHIST);
            this.dockableWindow8.Location = new System.Drawing.Point(970, 0);
            this.dockableWindow8.Name = "dockableWindow8";
            this.dockableWindow8.Owner = this.dockManager;
            this.dockableWindow8.Size = new System.Drawing.Size(290, 205);
            this.dockableWindow8.TabIndex = 12;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.GridPROJECT);
            this.dockableWindow2.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.dockManager;
            this.dockableWindow2.Size = new System.Drawing.Size(351, 435);
            this.dockableWindow2.TabIndex = 13;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.GridJOB);
            this.dockableWindow4.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.dockManager;
            this.dockableWindow4.Size = new System.Drawing.Size(904, 128);
            this.dockableWindow4.TabIndex = 14;
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.GridLOCATION);
            this.dockableWindow5.Location = new System.Drawing.Point(0, 153);
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.dockManager;
            this.dockableWindow5.Size = new System.Drawing.Size(904, 94);
            this.dockableWindow5.TabIndex = 16;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.GridTECHASST);
            this.dockableWindow1.Location = new System.Drawing.Point(0, 252);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            this.dockableWindow1.Size = new System.Drawing.Size(904, 89);
            this.dockableWindow1.TabIndex = 17;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Controls.Add(this.dockableWindow2);
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(0, 210);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.dockManager;
            this.windowDockingArea4.Size = new System.Drawing.Size(356, 435);
            this.windowDockingArea4.TabIndex = 0;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow1);
            this.windowDockingArea2.Controls.Add(this.dockableWindow5);
            this.windowDockingArea2.Controls.Add(this.dockableWindow6);
            this.windowDockingArea2.Controls.Add(this.dockableWindow4);
            this.windowDockingArea2.Controls.Add(this.dockableWindow9);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(356, 210);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.dockManager;
            this.windowDockingArea2.Size = new System.Drawing.Size(904, 435);
            this.windowDockingArea2.TabIndex = 0;
            // 
            // dockableWindow6
            // 
            this.dockableWindow6.Controls.Add(this.GridDOCU);
            this.dockableWindow6.Location = new System.Drawing.Point(0, 346);
            this.dockableWindow6.Name = "dockableWindow6";
            this.dockableWindow6.Owner = this.dockManager;
            this.dockableWindow6.Size = new System.Drawing.Size(904, 89);
            this.dockableWindow6.TabIndex = 18;
            // 
            // windowDockingArea6
            // 
            this.windowDockingArea6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea6.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea6.Name = "windowDockingArea6";
            this.windowDockingArea6.Owner = this.dockManager;
            this.windowDockingArea6.Size = new System.Drawing.Size(1008, 525);
            this.windowDockingArea6.TabIndex = 0;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.dockManager;
            this.windowDockingArea5.Size = new System.Drawing.Size(1264, 525);
            this.windowDockingArea5.TabIndex = 0;
            // 
            // windowDockingArea9
            // 
            this.windowDockingArea9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea9.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea9.Name = "windowDockingArea9";
            this.windowDockingArea9.Owner = this.dockManager;
            this.windowDockingArea9.Size = new System.Drawing.Size(754, 163);
            this.windowDockingArea9.TabIndex = 13;
            // 
            // windowDockingArea7
            // 
            this.windowDockingArea7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea7.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea7.Name = "windowDockingArea7";
            this.windowDockingArea7.Owner = this.dockManager;
            this.windowDockingArea7.Size = new System.Drawing.Size(1008, 525);
            this.windowDockingArea7.TabIndex = 0;
            // 
            // windowDockingArea10
            // 
            this.windowDockingArea10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea10.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea10.Name = "windowDockingArea10";
            this.windowDockingArea10.Owner = this.dockManager;
            this.windowDockingArea10.Size = new System.Drawing.Size(1264, 525);
            this.windowDockingArea10.TabIndex = 0;
            // 
            // windowDockingArea8
            // 
            this.windowDockingArea8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea8.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea8.Name = "windowDockingArea8";
            this.windowDockingArea8.Owner = this.dockManager;
            this.windowDockingArea8.Size = new System.Drawing.Size(1008, 525);
            this.windowDockingArea8.TabIndex = 0;
            // 
            // windowDockingArea11
            // 
            this.windowDockingArea11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea11.Location = new System.Drawing.Point(9, 9);
            this.windowDockingArea11.Name = "windowDockingArea11";
            this.windowDockingArea11.Owner = this.dockManager;
            this.windowDockingArea11.Size = new System.Drawing.Size(908, 315);
            this.windowDockingArea11.TabIndex = 0;
            // 
            // windowDockingArea12
            // 
            this.windowDockingArea12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea12.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea12.Name = "windowDockingArea12";
            this.windowDockingArea12.Owner = this.dockManager;
            this.windowDockingArea12.Size = new System.Drawing.Size(904, 311);
            this.windowDockingArea12.TabIndex = 0;
            // 
            // GridJOBPX
            // 
            this.GridJOBPX.Color = System.Drawing.Color.LightGray;
            this.GridJOBPX.EditOnly = false;
            this.GridJOBPX.EFObjectType = null;
            this.GridJOBPX.ListOnly = false;
            this.GridJOBPX.Location = new System.Drawing.Point(0, 18);
            this.GridJOBPX.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.GridJOBPX.Name = "GridJOBPX";
            this.GridJOBPX.ProgViewEditName = "JOBPX_EDIT";
            this.GridJOBPX.ProgViewListName = "JOBPX_CHOICE_MULTI";
            this.GridJOBPX.Size = new System.Drawing.Size(904, 108);
            this.GridJOBPX.TabIndex = 10;
            // 
            // dockableWindow9
            // 
            this.dockableWindow9.Controls.Add(this.GridJOBPX);
            this.dockableWindow9.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow9.Name = "dockableWindow9";
            this.dockableWindow9.Owner = this.dockManager;
            this.dockableWindow9.Size = new System.Drawing.Size(904, 128);
            this.dockableWindow9.TabIndex = 15;
            // 
            // windowDockingArea13
            // 
            this.windowDockingArea13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea13.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea13.Name = "windowDockingArea13";
            this.windowDockingArea13.Owner = this.dockManager;
            this.windowDockingArea13.Size = new System.Drawing.Size(904, 311);
            this.windowDockingArea13.TabIndex = 0;
            // 
            // ProjectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1260, 645);
            this.ControlBox = false;
            this.Controls.Add(this._ProjectFormAutoHideControl);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea4);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._ProjectFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._ProjectFormUnpinnedTabAreaTop);
            this.Controls.Add(this._ProjectFormUnpinnedTabAreaRight);
            this.Controls.Add(this._ProjectFormUnpinnedTabAreaLeft);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ProjectForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.tabAnalyst)).EndInit();
            this.tabAnalyst.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.dockableWindow7.ResumeLayout(false);
            this.dockableWindow8.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow5.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.windowDockingArea4.ResumeLayout(false);
            this.windowDockingArea2.ResumeLayout(false);
            this.dockableWindow6.ResumeLayout(false);
            this.dockableWindow9.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.AutoHideControl _ProjectFormAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ProjectFormUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ProjectFormUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ProjectFormUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ProjectFormUnpinnedTabAreaLeft;
        private TORLATIX.App.WinCan.VX.PROJECTGRAPH.VisualProject visualProject;
        private GridContainer GridJOB;
        private GridContainer GridTECHASST;
        private GridContainer GridLOCATION;
        private GridContainer GridDOCU;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea6;
        private GridContainer GridPROJECT;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea9;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea10;
        private GridContainer GridPROJHIST;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea8;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea11;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabAnalyst;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow8;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea12;
        private GridContainer GridJOBPX;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow9;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea13;
    }
}
