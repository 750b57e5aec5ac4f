using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.Core_VX;
using TORLATIX.Data;
using TORLATIX.Tech.CS;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.Enums;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.Unfolding;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.WinCanCOMM_V4;
using TORLATIX.App.WinCan.VX.Properties;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using CcolorPicker = TORLATIX.WinCan.WinFormsControls.ColorPicker;

namespace TORLATIX.App.WinCan.VX
{
    public partial class SettingsDialog : BaseDialog
    {
        #region CustomDesigner
        /// <summary>
        /// Must run after the dialog's controls are created, since it ends with their EndInit and
        /// ResumeLayout calls. Each tab Key equals a side button's name, e.g. "cmdGroup11" opens
        /// the clarifier page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponentPart4()
        {
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance100 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance102 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance103 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance104 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance105 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance106 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance107 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance108 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance109 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance110 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance111 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance112 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance113 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance114 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance115 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance116 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance117 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance118 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance119 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
            this.comboNCClass.SelectedIndexChanged += new System.EventHandler(this.comboNCClass_SelectedIndexChanged);
            this.comboNCClass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboNC_MouseDown);
            // 
            // contextMenuNCCombo
            // 
            this.contextMenuNCCombo.Items.AddRange(new ToolStripItem[] {
            this.MenuItemNCNew,
            this.menuItemNCCopy,
            this.toolStripSeparator1,
            this.menuItemNCDelete});
            this.contextMenuNCCombo.Name = "menuTree";
            this.contextMenuNCCombo.Size = new System.Drawing.Size(112, 76);
            // 
            // MenuItemNCNew
            // 
            this.MenuItemNCNew.Name = "MenuItemNCNew";
            this.MenuItemNCNew.Size = new System.Drawing.Size(111, 22);
            this.MenuItemNCNew.Text = "Neu";
            this.MenuItemNCNew.Click += new System.EventHandler(this.MenuItemNCNew_Click);
            // 
            // menuItemNCCopy
            // 
            this.menuItemNCCopy.Name = "menuItemNCCopy";
            this.menuItemNCCopy.Size = new System.Drawing.Size(111, 22);
            this.menuItemNCCopy.Text = "Kopieren";
            this.menuItemNCCopy.Click += new System.EventHandler(this.menuItemNCCopy_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(108, 6);
            // 
            // menuItemNCDelete
            // 
            this.menuItemNCDelete.Name = "menuItemNCDelete";
            this.menuItemNCDelete.Size = new System.Drawing.Size(111, 22);
            this.menuItemNCDelete.Text = "Löschen";
            this.menuItemNCDelete.Click += new System.EventHandler(this.menuItemNCDelete_Click);
            // 
            // group2101
            // 
            this.group2101.Controls.Add(this.panel12);
            this.group2101.Dock = System.Windows.Forms.DockStyle.Top;
            this.group2101.Location = new System.Drawing.Point(0, 0);
            this.group2101.Name = "group2101";
            this.group2101.Size = new System.Drawing.Size(638, 100);
            this.group2101.TabIndex = 0;
            this.group2101.Text = "Allgemeine Einstellungen";
            this.group2101.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2010;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.comboNCAlias);
            this.panel12.Controls.Add(this.label1);
            this.panel12.Controls.Add(this.labeNCConfig);
            this.panel12.Controls.Add(this.comboNCConfig);
            this.panel12.Controls.Add(this.buttonNCSetDefault);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(3, 16);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(632, 81);
            this.panel12.TabIndex = 0;
            // 
            // comboNCAlias
            // 
            this.comboNCAlias.DisplayMember = "ALIAS";
            this.comboNCAlias.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboNCAlias.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboNCAlias.FormattingEnabled = true;
            this.comboNCAlias.ImageList = null;
            this.comboNCAlias.Location = new System.Drawing.Point(184, 48);
            this.comboNCAlias.Name = "comboNCAlias";
            this.comboNCAlias.SelectedDisplay = "";
            this.comboNCAlias.Size = new System.Drawing.Size(392, 21);
            this.comboNCAlias.TabIndex = 4;
            this.comboNCAlias.ValueMember = "ID";
            this.comboNCAlias.SelectedIndexChanged += new System.EventHandler(this.comboNCAlias_SelectedIndexChanged);
            this.comboNCAlias.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboNC_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(144, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Alias:";
            // 
            // labeNCConfig
            // 
            this.labeNCConfig.AutoSize = true;
            this.labeNCConfig.Location = new System.Drawing.Point(8, 16);
            this.labeNCConfig.Name = "labeNCConfig";
            this.labeNCConfig.Size = new System.Drawing.Size(120, 13);
            this.labeNCConfig.TabIndex = 0;
            this.labeNCConfig.Text = "Numerischer Clarifier:";
            // 
            // comboNCConfig
            // 
            this.comboNCConfig.ContextMenuStrip = this.contextMenuNCCombo;
            this.comboNCConfig.DisplayMember = "ALIAS";
            this.comboNCConfig.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboNCConfig.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboNCConfig.FormattingEnabled = true;
            this.comboNCConfig.ImageList = null;
            this.comboNCConfig.Location = new System.Drawing.Point(144, 16);
            this.comboNCConfig.Name = "comboNCConfig";
            this.comboNCConfig.SelectedDisplay = "";
            this.comboNCConfig.Size = new System.Drawing.Size(436, 21);
            this.comboNCConfig.TabIndex = 1;
            this.comboNCConfig.ValueMember = "ID";
            this.comboNCConfig.SelectedIndexChanged += new System.EventHandler(this.comboNCConfig_SelectedIndexChanged);
            this.comboNCConfig.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboNC_MouseDown);
            // 
            // buttonNCSetDefault
            // 
            this.buttonNCSetDefault.Image = Properties.Resources.document_check;
            this.buttonNCSetDefault.Location = new System.Drawing.Point(584, 8);
            this.buttonNCSetDefault.Name = "buttonNCSetDefault";
            this.buttonNCSetDefault.Size = new System.Drawing.Size(32, 32);
            this.buttonNCSetDefault.TabIndex = 2;
            this.buttonNCSetDefault.UseVisualStyleBackColor = true;
            this.buttonNCSetDefault.Click += new System.EventHandler(this.buttonNCSetDefault_Click);
            this.buttonNCSetDefault.MouseHover += new EventHandler(buttonNCSetDefault_MouseHover);
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.IsSplitterFixed = true;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.groupMain);
            this.splitMain.Panel1.Padding = new System.Windows.Forms.Padding(4, 4, 0, 4);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.AutoScroll = true;
            this.splitMain.Panel2.Controls.Add(this.tabMain);
            this.splitMain.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.splitMain.Size = new System.Drawing.Size(869, 522);
            this.splitMain.SplitterDistance = 219;
            this.splitMain.TabIndex = 2;
            // 
            // groupMain
            // 
            this.groupMain.Controls.Add(this.panelContainerGroupButtons);
            this.groupMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupMain.Location = new System.Drawing.Point(4, 4);
            this.groupMain.Name = "groupMain";
            this.groupMain.Size = new System.Drawing.Size(215, 514);
            this.groupMain.TabIndex = 0;
            this.groupMain.Text = "Bereich";
            this.groupMain.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2010;
            // 
            // panelContainerGroupButtons
            // 
            this.panelContainerGroupButtons.BackColor = System.Drawing.Color.Transparent;
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup11);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup10);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup9);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup8);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup7);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup6);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup5);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup4);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup3);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup2);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup1);
            this.panelContainerGroupButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainerGroupButtons.Location = new System.Drawing.Point(3, 16);
            this.panelContainerGroupButtons.Name = "panelContainerGroupButtons";
            this.panelContainerGroupButtons.Padding = new System.Windows.Forms.Padding(2);
            this.panelContainerGroupButtons.Size = new System.Drawing.Size(209, 495);
            this.panelContainerGroupButtons.TabIndex = 0;
            // 
            // cmdGroup11
            // 
            appearance87.TextHAlignAsString = "Left";
            appearance87.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup11.Appearance = appearance87;
            this.cmdGroup11.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdGroup11.Dock = System.Windows.Forms.DockStyle.Top;
            appearance88.BackColor = System.Drawing.Color.DarkOrange;
            appearance88.BackColor2 = System.Drawing.Color.Gold;
            appearance88.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup11.HotTrackAppearance = appearance88;
            this.cmdGroup11.Location = new System.Drawing.Point(2, 267);
            this.cmdGroup11.Name = "cmdGroup11";
            appearance89.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup11.PressedAppearance = appearance89;
            this.cmdGroup11.Size = new System.Drawing.Size(205, 23);
            this.cmdGroup11.TabIndex = 16;
            this.cmdGroup11.Text = "Numerischer Clarifier";
            // 
            // cmdGroup10
            // 
            appearance90.TextHAlignAsString = "Left";
            appearance90.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup10.Appearance = appearance90;
            this.cmdGroup10.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdGroup10.Dock = System.Windows.Forms.DockStyle.Top;
            appearance91.BackColor = System.Drawing.Color.DarkOrange;
            appearance91.BackColor2 = System.Drawing.Color.Gold;
            appearance91.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup10.HotTrackAppearance = appearance91;
            this.cmdGroup10.Location = new System.Drawing.Point(2, 244);
            this.cmdGroup10.Name = "cmdGroup10";
            appearance92.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup10.PressedAppearance = appearance92;
            this.cmdGroup10.Size = new System.Drawing.Size(205, 23);
            this.cmdGroup10.TabIndex = 15;
            this.cmdGroup10.Text = "Thematische Karten";
            // 
            // cmdGroup9
            // 
            appearance93.TextHAlignAsString = "Left";
            appearance93.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup9.Appearance = appearance93;
            this.cmdGroup9.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdGroup9.Dock = System.Windows.Forms.DockStyle.Top;
            appearance94.BackColor = System.Drawing.Color.DarkOrange;
            appearance94.BackColor2 = System.Drawing.Color.Gold;
            appearance94.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup9.HotTrackAppearance = appearance94;
            this.cmdGroup9.Location = new System.Drawing.Point(2, 221);
            this.cmdGroup9.Name = "cmdGroup9";
            appearance95.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup9.PressedAppearance = appearance95;
            this.cmdGroup9.Size = new System.Drawing.Size(205, 23);
            this.cmdGroup9.TabIndex = 14;
            this.cmdGroup9.Text = "OSD-Overlay";
            // 
            // cmdGroup8
            // 
            appearance96.TextHAlignAsString = "Left";
            appearance96.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup8.Appearance = appearance96;
            this.cmdGroup8.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdGroup8.Dock = System.Windows.Forms.DockStyle.Top;
            appearance97.BackColor = System.Drawing.Color.DarkOrange;
            appearance97.BackColor2 = System.Drawing.Color.Gold;
            appearance97.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup8.HotTrackAppearance = appearance97;
            this.cmdGroup8.Location = new System.Drawing.Point(2, 198);
            this.cmdGroup8.Name = "cmdGroup8";
            appearance98.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup8.PressedAppearance = appearance98;
            this.cmdGroup8.Size = new System.Drawing.Size(205, 23);
            this.cmdGroup8.TabIndex = 13;
            this.cmdGroup8.Text = "Datenbankverbindung (CityWorks)";
            // 
            // cmdGroup7
            // 
            appearance99.TextHAlignAsString = "Left";
            appearance99.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup7.Appearance = appearance99;
            this.cmdGroup7.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdGroup7.Dock = System.Windows.Forms.DockStyle.Top;
            appearance100.BackColor = System.Drawing.Color.DarkOrange;
            appearance100.BackColor2 = System.Drawing.Color.Gold;
            appearance100.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup7.HotTrackAppearance = appearance100;
            this.cmdGroup7.Location = new System.Drawing.Point(2, 170);
            this.cmdGroup7.Name = "cmdGroup7";
            appearance101.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup7.PressedAppearance = appearance101;
            this.cmdGroup7.Size = new System.Drawing.Size(205, 28);
            this.cmdGroup7.TabIndex = 12;
            this.cmdGroup7.Text = "10.     Bereich";
            this.cmdGroup7.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmdGroup7.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // cmdGroup6
            // 
            appearance102.TextHAlignAsString = "Left";
            appearance102.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup6.Appearance = appearance102;
            this.cmdGroup6.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdGroup6.Dock = System.Windows.Forms.DockStyle.Top;
            appearance103.BackColor = System.Drawing.Color.DarkOrange;
            appearance103.BackColor2 = System.Drawing.Color.Gold;
            appearance103.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup6.HotTrackAppearance = appearance103;
            this.cmdGroup6.Location = new System.Drawing.Point(2, 142);
            this.cmdGroup6.Name = "cmdGroup6";
            appearance104.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup6.PressedAppearance = appearance104;
            this.cmdGroup6.Size = new System.Drawing.Size(205, 28);
            this.cmdGroup6.TabIndex = 11;
            this.cmdGroup6.Text = "9.       Bereich";
            this.cmdGroup6.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmdGroup6.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // cmdGroup5
            // 
            appearance105.TextHAlignAsString = "Left";
            appearance105.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup5.Appearance = appearance105;
            this.cmdGroup5.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdGroup5.Dock = System.Windows.Forms.DockStyle.Top;
            appearance106.BackColor = System.Drawing.Color.DarkOrange;
            appearance106.BackColor2 = System.Drawing.Color.Gold;
            appearance106.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup5.HotTrackAppearance = appearance106;
            this.cmdGroup5.Location = new System.Drawing.Point(2, 114);
            this.cmdGroup5.Name = "cmdGroup5";
            appearance107.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup5.PressedAppearance = appearance107;
            this.cmdGroup5.Size = new System.Drawing.Size(205, 28);
            this.cmdGroup5.TabIndex = 10;
            this.cmdGroup5.Text = "8.       Bereich";
            this.cmdGroup5.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmdGroup5.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // cmdGroup4
            // 
            appearance108.TextHAlignAsString = "Left";
            appearance108.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup4.Appearance = appearance108;
            this.cmdGroup4.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdGroup4.Dock = System.Windows.Forms.DockStyle.Top;
            appearance109.BackColor = System.Drawing.Color.DarkOrange;
            appearance109.BackColor2 = System.Drawing.Color.Gold;
            appearance109.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup4.HotTrackAppearance = appearance109;
            this.cmdGroup4.Location = new System.Drawing.Point(2, 86);
            this.cmdGroup4.Name = "cmdGroup4";
            appearance110.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup4.PressedAppearance = appearance110;
            this.cmdGroup4.Size = new System.Drawing.Size(205, 28);
            this.cmdGroup4.TabIndex = 9;
            this.cmdGroup4.Text = "7.       Bereich";
            this.cmdGroup4.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmdGroup4.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // cmdGroup3
            // 
            appearance111.TextHAlignAsString = "Left";
            appearance111.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup3.Appearance = appearance111;
            this.cmdGroup3.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdGroup3.Dock = System.Windows.Forms.DockStyle.Top;
            appearance112.BackColor = System.Drawing.Color.DarkOrange;
            appearance112.BackColor2 = System.Drawing.Color.Gold;
            appearance112.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup3.HotTrackAppearance = appearance112;
            this.cmdGroup3.Location = new System.Drawing.Point(2, 58);
            this.cmdGroup3.Name = "cmdGroup3";
            appearance113.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup3.PressedAppearance = appearance113;
            this.cmdGroup3.Size = new System.Drawing.Size(205, 28);
            this.cmdGroup3.TabIndex = 8;
            this.cmdGroup3.Text = "Einschätzungswerte";
            this.cmdGroup3.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmdGroup3.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // cmdGroup2
            // 
            appearance114.TextHAlignAsString = "Left";
            appearance114.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup2.Appearance = appearance114;
            this.cmdGroup2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdGroup2.Dock = System.Windows.Forms.DockStyle.Top;
            appearance115.BackColor = System.Drawing.Color.DarkOrange;
            appearance115.BackColor2 = System.Drawing.Color.Gold;
            appearance115.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup2.HotTrackAppearance = appearance115;
            this.cmdGroup2.Location = new System.Drawing.Point(2, 30);
            this.cmdGroup2.Name = "cmdGroup2";
            appearance116.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup2.PressedAppearance = appearance116;
            this.cmdGroup2.Size = new System.Drawing.Size(205, 28);
            this.cmdGroup2.TabIndex = 7;
            this.cmdGroup2.Text = "Eigene Pflichtfelder";
            this.cmdGroup2.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmdGroup2.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // cmdGroup1
            // 
            appearance117.TextHAlignAsString = "Left";
            appearance117.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup1.Appearance = appearance117;
            this.cmdGroup1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cmdGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            appearance118.BackColor = System.Drawing.Color.DarkOrange;
            appearance118.BackColor2 = System.Drawing.Color.Gold;
            appearance118.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup1.HotTrackAppearance = appearance118;
            this.cmdGroup1.Location = new System.Drawing.Point(2, 2);
            this.cmdGroup1.Name = "cmdGroup1";
            appearance119.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup1.PressedAppearance = appearance119;
            this.cmdGroup1.Size = new System.Drawing.Size(205, 28);
            this.cmdGroup1.TabIndex = 6;
            this.cmdGroup1.Text = "Allgemeine Einstellungen";
            this.cmdGroup1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmdGroup1.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabMain.Controls.Add(this.ultraTabPageControl1);
            this.tabMain.Controls.Add(this.ultraTabPageControl2);
            this.tabMain.Controls.Add(this.ultraTabPageControl3);
            this.tabMain.Controls.Add(this.ultraTabPageControl4);
            this.tabMain.Controls.Add(this.ultraTabPageControl5);
            this.tabMain.Controls.Add(this.ultraTabPageControl6);
            this.tabMain.Controls.Add(this.ultraTabPageControl7);
            this.tabMain.Controls.Add(this.ultraTabPageControl18);
            this.tabMain.Controls.Add(this.ultraTabPageControl19);
            this.tabMain.Controls.Add(this.ultraTabPageControl20);
            this.tabMain.Controls.Add(this.ultraTabPageControl21);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(4, 4);
            this.tabMain.Name = "tabMain";
            this.tabMain.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabMain.Size = new System.Drawing.Size(638, 514);
            this.tabMain.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.OneNoteTabControlInverted;
            this.tabMain.TabIndex = 0;
            ultraTab1.Key = "cmdGroup1";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "…1.1 Allgemeine Bereichseinstellungen  ";
            ultraTab2.Key = "cmdGroup2";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "…1.2 Erweiterte Optionen  ";
            ultraTab6.Key = "cmdGroup3";
            ultraTab6.TabPage = this.ultraTabPageControl3;
            ultraTab6.Text = "…2.1 Einstellungen  ";
            ultraTab4.Key = "cmdGroup4";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "…3.1 Abstufungen  ";
            ultraTab5.Key = "cmdGroup5";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "…4.1 Standardfarben  ";
            ultraTab7.Key = "cmdGroup6";
            ultraTab7.TabPage = this.ultraTabPageControl6;
            ultraTab7.Text = "…5.1 Thematische Karten (ÖNORM)  ";
            ultraTab8.Key = "cmdGroup7";
            ultraTab8.TabPage = this.ultraTabPageControl7;
            ultraTab8.Text = "…6.1 Allgemeine Einstellungen  ";
            ultraTab9.Key = "cmdGroup8";
            ultraTab9.TabPage = this.ultraTabPageControl18;
            ultraTab9.Text = "…7.1 Datenbankverbindung (CityWorks)  ";
            ultraTab10.Key = "cmdGroup9";
            ultraTab10.TabPage = this.ultraTabPageControl19;
            ultraTab10.Text = "…8.1 OSD-Overlay  ";
            ultraTab11.Key = "cmdGroup10";
            ultraTab11.TabPage = this.ultraTabPageControl20;
            ultraTab11.Text = "…9.1 Bild- & Texterkennung  ";
            ultraTab12.Key = "cmdGroup11";
            ultraTab12.TabPage = this.ultraTabPageControl21;
            ultraTab12.Text = "…10.1 Bild- & Texterkennung  ";
            this.tabMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab6,
            ultraTab4,
            ultraTab5,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11,
            ultraTab12});
            this.tabMain.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabMain_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(638, 514);
            // 
            // SettingsDialog
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonHelpVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(869, 682);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MidPanelVisible = true;
            this.Name = "SettingsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Einstellungen";
            this.TopPanelVisible = true;
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.midPanel, 0);
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ultraTabPageControl12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayProjectbarSEC)).EndInit();
            this.ultraTabPageControl13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayProjectbarLAT)).EndInit();
            this.ultraTabPageControl14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayProjectbarNOD)).EndInit();
            this.ultraTabPageControl15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayObjectdataSEC)).EndInit();
            this.ultraTabPageControl16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayObjectdataLAT)).EndInit();
            this.ultraTabPageControl17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOSDOverlayObjectdataNOD)).EndInit();
            this.ultraTabPageControl8.ResumeLayout(false);
            this.ultraTabPageControl8.PerformLayout();
            this.panelOSDOverlaySettingsSaveCancel.ResumeLayout(false);
            this.ultraTabPageControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabOSDOverlayProjectbar)).EndInit();
            this.tabOSDOverlayProjectbar.ResumeLayout(false);
            this.ultraTabPageControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabOSDOverlayObjectdata)).EndInit();
            this.tabOSDOverlayObjectdata.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group0102)).EndInit();
            this.group0102.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_SelectedRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_OpenContDefect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Observations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Nodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Laterals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_Sections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setGeneralColors_RequiredFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.group0101)).EndInit();
            this.group0101.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group0201)).EndInit();
            this.group0201.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group0302)).EndInit();
            this.group0302.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabOSDOverlaySettings)).EndInit();
            this.tabOSDOverlaySettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group0301)).EndInit();
            this.group0301.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group0401)).EndInit();
            this.group0401.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ultraTabPageControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group0501)).EndInit();
            this.group0501.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ultraTabPageControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group0601)).EndInit();
            this.group0601.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridThematicMapsMapping)).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group0701)).EndInit();
            this.group0701.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.ultraTabPageControl18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group0801)).EndInit();
            this.group0801.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.groupDatabaseConnectionCityWorks_ExportSettings.ResumeLayout(false);
            this.groupDatabaseConnectionCityWorks_ExportSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setDatabaseConnectionCityWorks_ExportTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setDatabaseConnectionCityWorks_ExportOperator)).EndInit();
            this.groupDatabaseConnectionCityWorks_GeoDatabase.ResumeLayout(false);
            this.groupDatabaseConnectionCityWorks_GeoDatabase.PerformLayout();
            this.ultraTabPageControl19.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group0901)).EndInit();
            this.group0901.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.ultraTabPageControl20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group1001)).EndInit();
            this.group1001.ResumeLayout(false);
            this.ultraTabPageControl21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group2103)).EndInit();
            this.group2103.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.tabControlNC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group2102)).EndInit();
            this.group2102.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.contextMenuNCCombo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group2101)).EndInit();
            this.group2101.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupMain)).EndInit();
            this.groupMain.ResumeLayout(false);
            this.panelContainerGroupButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
