/*
 * Builds the main form's ribbon application menu and the groups of a projects ribbon tab.
 * InitializeMenuGlobal switches the file menu to the 2010 style and fills its navigation menu with
 * buttons and a popup. Each tool is created through CreateMenuButton or CreateMenuPopup on
 * tlbrManager, given an image and a Tag string, and then added to a menu or group by its key. The
 * program-information popup hosts one ProgramInfoControl kept in m_ProgramInfoControl, which
 * popup_AfterToolDropdown refreshes each time the popup opens. InitializeMenuProjects adds groups
 * to the tab it is given and fills them with buttons in the same way.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using System.IO;

using TORLATIX.Extensions;
using TORLATIX.Core.Extensions;
using TORLATIX.Core.UI.Comm;
using TORLATIX.Data;
using TORLATIX.Data.Comm;
using TORLATIX.Data.Editor;
using TORLATIX.Data.Profiles;
using TORLATIX.Core.Comm;
using TORLATIX.Core;
using TORLATIX.Data.Comm_VX;
using TORLATIX.Core.IO;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// The users main window
    /// </summary>
    public partial class MainForm : Form
    {

        #region InitializeMenuGlobal

        /// <summary>
        /// Sets FileMenuStyle first, because every later line fills
        /// ApplicationMenu2010.NavigationMenu. Each tool is created and registered with tlbrManager
        /// before AddTool is called, since AddTool takes only the tool's key. The size is then set
        /// on the instance placed in the menu, through Tools[key].InstanceProps, not on the shared
        /// tool.
        /// </summary>
        private void InitializeMenuGlobal()
        {
            tlbrManager.Ribbon.FileMenuStyle = FileMenuStyle.ApplicationMenu2010;

            // One variable is reused for every button, so each assignment must be fully configured
            // and added before the next CreateMenuButton call replaces it.
            ButtonTool button;

            #region Navigationsmenü

            // The key comes from a class constant and the caption from Translation.Txt, called
            // with the form's scope, a resource key and a fallback caption.
            button = CreateMenuButton(tlbrManager, RIBBONMAINMENUNAVIGATION, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMainMenuNavigation", "ap_projekt_verwaltung"));
            button.CustomizedImage = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_projekt_verwaltung");
            // Tag takes a category string; across both methods only "Manage_Data", "Transfer_Data"
            // and "Manage_Log" are used.
            button.Tag = "Manage_Data";
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools.AddTool(button.Key);
            // PreferredSizeOnRibbon is set on the menu's instance of the tool, so the same tool
            // can appear at another size elsewhere.
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            button = CreateMenuButton(tlbrManager, RIBBONMAINMENUTRANSFER, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMainMenuTransfer", "ap_transfer"));
            button.CustomizedImage = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_transfer");
            button.Tag = "Transfer_Data";
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools.AddTool(button.Key);
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            button = CreateMenuButton(tlbrManager, RIBBONMAINMENUREPORT, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMainMenuReport", "&Evaluate"));
            button.CustomizedImage = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_auswertung");
            button.Tag = "Transfer_Data";
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools.AddTool(button.Key);
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            button = CreateMenuButton(tlbrManager, RIBBONMAINMENUMQTRANSFER, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMainMenuMqTransfer", "&MQ-Import/Export"));
            button.CustomizedImage = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_mqtransfer");
            button.Tag = "Transfer_Data";
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools.AddTool(button.Key);
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            button = CreateMenuButton(tlbrManager, RIBBONMAINMENUWEBTRANSFER, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMainMenuWebTransfer", "&Web-Integration"));
            button.CustomizedImage = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_webtransfer");
            button.Tag = "Transfer_Data";
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools.AddTool(button.Key);
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            button = CreateMenuButton(tlbrManager, RIBBONMAINMENULOGFILE, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMainMenuLogFile", "&Log-File"));
            button.CustomizedImage = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_webtransfer");
            button.Tag = "Transfer_Data";
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools.AddTool(button.Key);
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            // This key is the literal "RibbonMainMenuErrorLog", not a constant, so any code that
            // looks up this tool must use exactly that text.
            button = CreateMenuButton(tlbrManager, "RibbonMainMenuErrorLog", Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMainMenuErrorLog", "E&rror-Log"));
            button.CustomizedImage = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_errorlog");
            button.Tag = "Manage_Log";
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools.AddTool(button.Key);
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            PopupControlContainerTool popup = CreateMenuPopup(tlbrManager, "RibbonMainMenuAbout", Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMainMenuAbout", "&About"));

            // Tool: Properties
            button = CreateMenuButton(tlbrManager, RIBBONMAINMENUSETTINGS, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMainMenuProgramSettings", "Pr&operties"));
            // No CustomizedImage is assigned here, so this button has no 32x32 icon, unlike the
            // buttons above.
            button.Tag = "Manage_Data";
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools.AddTool(button.Key);
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            // The control is created only once. If this method runs again, the existing instance
            // and its state are reused rather than replaced.
            if (m_ProgramInfoControl == null)
                m_ProgramInfoControl = new ProgramInfoControl();

            // popup is reassigned here, and this second popup is the one that receives the info
            // control and the dropdown handler.
            popup = CreateMenuPopup(tlbrManager, RIBBONMAINMENUINFO, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMainMenuProgramInfo", "Program &Informations"));
            // Fill docking with 20 pixels of padding makes the control take the whole popup area,
            // inside a margin.
            m_ProgramInfoControl.Dock = DockStyle.Fill;
            m_ProgramInfoControl.Padding = new Padding(20);
            popup.Control = m_ProgramInfoControl;
            m_ProgramInfoControl.Visible = true;
            // Filling the control once here gives it content before the first dropdown, which
            // refreshes it again.
            m_ProgramInfoControl.UpdateInformations();
            // From now on, every opening of this popup runs popup_AfterToolDropdown.
            popup.AfterToolDropdown += new ToolDropdownEventHandler(popup_AfterToolDropdown);
            popup.Tag = "Manage_Data";
            // Unlike the buttons, the popup gets no PreferredSizeOnRibbon, so its instance keeps
            // the default size.
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools.AddTool(popup.Key);

            // Tool: Exit
            button = CreateMenuButton(tlbrManager, RIBBONMAINMENUCLOSE, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMainMenuClose", "&Close"));
            // This icon comes from ButtonIcon32x32 rather than VXRibbonIcon32x32, so it is looked
            // up in a different image set.
            button.CustomizedImage = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.ButtonIcon32x32("Icon_exit");
            button.Tag = "Manage_Data";
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools.AddTool(button.Key);
            tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            #endregion
        }




        /// <summary>
        /// Runs after the info popup opens, so the control shows the current state rather than the
        /// state at startup. UpdateInformations runs first and InitializePanelKey second.
        /// </summary>
        void popup_AfterToolDropdown(object sender, ToolDropdownEventArgs e)
        {
            // Layout is suspended on the form (this), not on the control, so the form's layout
            // passes are held until ResumeLayout. The parameterless ResumeLayout then performs any
            // pending layout.
            SuspendLayout();
            m_ProgramInfoControl.UpdateInformations();
            m_ProgramInfoControl.InitializePanelKey();
            ResumeLayout();
        }

        #endregion

        #region InitializeMenuProjects

        /// <summary>
        /// Adds groups to the given tab before any tools are placed in them. Each group gets a
        /// constant key and a translated caption. These buttons set their image through
        /// SharedProps.AppearancesSmall.Appearance.Image, not CustomizedImage.
        /// </summary>
        private void InitializeMenuProjects(RibbonTab tab)
        {
            RibbonGroup group;
            // The group variable is reused for each group, so tools added after a reassignment go
            // into the newest group.
            group = new RibbonGroup(RIBBONMENUGROUPHOME);
            group.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMenuGroupHome", "Editor");
            tab.Groups.Add(group);

            ButtonTool button;
            button = CreateMenuButton(tlbrManager, LEFTRIGHT, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Btn_FirstLast", "First/Last"));
            // The image goes into the small appearance, yet the instance below is sized Large, so
            // the large tool draws with this image.
            button.SharedProps.AppearancesSmall.Appearance.Image = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_firstlast");
            button.Tag = "Transfer_Data";
            // Tools are added to the group by key, so the button must already exist in
            // tlbrManager, which CreateMenuButton has just done.
            group.Tools.AddTool(button.Key);
            group.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            button = CreateMenuButton(tlbrManager, UPDOWN, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Btn_UpDown", "Up/Down"));
            button.SharedProps.AppearancesSmall.Appearance.Image = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_updown");
            button.Tag = "Manage_Data";
            group.Tools.AddTool(button.Key);
            group.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            button = CreateMenuButton(tlbrManager, SEARCH, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Btn_Search", "&Search"));
            button.SharedProps.AppearancesSmall.Appearance.Image = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_suche");
            button.Tag = "Manage_Data";
            group.Tools.AddTool(button.Key);
            group.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            button = CreateMenuButton(tlbrManager, ADDRSSBOOK, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Btn_AdressBook", "&Address-Book"));
            button.SharedProps.AppearancesSmall.Appearance.Image = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_adressbook");
            button.Tag = "Manage_Data";
            group.Tools.AddTool(button.Key);
            group.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            // From here on, group refers to the map-data group, and the match-canals button below
            // is added to it.
            group = new RibbonGroup(RIBBONMENUGROUPMAPS);
            group.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMenuGroupMaps", "Map-Data");
            tab.Groups.Add(group);

            // The key is the MATCHKANAL constant; only the caption and its fallback use the
            // spelling "Canals".
            button = CreateMenuButton(tlbrManager, MATCHKANAL, Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "Btn_MatchCanals", "Match Canals"));
            button.SharedProps.AppearancesSmall.Appearance.Image = TORLATIX.Core.UI.RESOURCEPOOL.ImageResources.VXRibbonIcon32x32("ap_edit_conduit");
            button.Tag = "Manage_Data";
            group.Tools.AddTool(button.Key);
            group.Tools[button.Key].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

            group = new RibbonGroup(RIBBONMENUGROUPOPTIONS);
            group.Caption = Translation.Txt("TORLATIX.App.WinCan.VX.MainForm", "RibbonMenuGroupOptions", "Options");
        }

        #endregion
    }
}
