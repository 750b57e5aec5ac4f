/*
 * Builds the ribbon groups and tools for two ribbon tabs of the main form, and fills two lists
 * whose contents come from outside: the layout-profile combo box and the themed-map popup menu.
 * Each tool is created through the form's CreateMenu helpers on tlbrManager, given a translated
 * caption, an icon and a string Tag, and then added to a ribbon group by its key.
 * UpdateProfileList and UpdateThemedMaps find their target tool by key ("cboPrfl",
 * "pButThemeMaps") in tlbrManager, so each must run after the method that registers that key. Both
 * clear the target list before refilling it. Themed-map entries are read from XML files in the
 * data root's ThemedMaps folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;

using TORLATIX.Core;
using TORLATIX.ValvaRia;
using static TORLATIX.Query;
using static TORLATIX.ValvaRia.Common.Application;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.RESOURCEPOOL;
using TORLATIX.ValvaRia.WinFormsControls;



namespace TORLATIX.App.WinCan.VX
{
    public partial class MainForm
    {

        /// <summary>
        /// Adds a Profile group and a Font group to the given tab. It ends by calling
        /// UpdateProfileList, which depends on the "cboPrfl" tool created a few lines below being
        /// registered in tlbrManager.
        /// </summary>
        private void InitializeMenuViews(Infragistics.Win.UltraWinToolbars.RibbonTab tab)
        {
            // ********************Profile********************
            Infragistics.Win.UltraWinToolbars.RibbonGroup rbgProfile = new Infragistics.Win.UltraWinToolbars.RibbonGroup("rbgProfile");
            // The first argument is the translation scope shared by every caption in this file,
            // the second is the lookup key, and the third is the fallback text.
            rbgProfile.Caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "rbgProfile", "Profile");
            tab.Groups.Add(rbgProfile);

            Infragistics.Win.UltraWinToolbars.ComboBoxTool cboProfile = CreateMenuCombobox(this.tlbrManager, "cboPrfl", Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "cboPrfl", "Profile"));

            cboProfile.CustomizedImage = ImageResources.VXRibbonIcon32x32("ValvaRia_Profiles_Active_32x32");
           

            // Every tool in this tab gets the Tag "MainForm". Tools in the other tab are tagged
            // "StatisticsWindow", "ThemedMap" or "Inspector", so the Tag marks which area a tool
            // belongs to.
            cboProfile.Tag = "MainForm";
            // AddTool places an instance of the already-registered root tool into the group by
            // key. The size on the next line is set on that group instance, looked up with the
            // same key.
            rbgProfile.Tools.AddTool(cboProfile.Key);
            rbgProfile.Tools[cboProfile.Key].InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;

            Infragistics.Win.UltraWinToolbars.ButtonTool butToolSaveProfile = CreateMenuButton(this.tlbrManager, "btnLayoutToolStripButtonSaveLayout", Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "btnLayoutToolStripButtonSaveLayout", "Save Layout"));
            butToolSaveProfile.CustomizedImage = ImageResources.VXRibbonIcon32x32("ValvaRia_Profiles_Save_32x32");
            
            butToolSaveProfile.Tag = "MainForm";
            rbgProfile.Tools.AddTool(butToolSaveProfile.Key);
            rbgProfile.Tools[butToolSaveProfile.Key].InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;

            Infragistics.Win.UltraWinToolbars.ButtonTool butToolDelProfile = CreateMenuButton(this.tlbrManager, "btndelPrfl", Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "btndelPrfl", "Delete Layout"));
            butToolDelProfile.CustomizedImage = ImageResources.VXRibbonIcon32x32("ValvaRia_Profiles_Delete_32x32");               
            
            butToolDelProfile.Tag = "MainForm";
            rbgProfile.Tools.AddTool(butToolDelProfile.Key);
            rbgProfile.Tools[butToolDelProfile.Key].InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;

            Infragistics.Win.UltraWinToolbars.ButtonTool btnSaveProfileDB = CreateMenuButton(this.tlbrManager, "btnSaveProfileDB", Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "btnSaveProfileDB", "Save Profile to Database"));
            btnSaveProfileDB.CustomizedImage = ImageResources.VXRibbonIcon32x32("ValvaRia_Profiles_SaveDB_32x32");

            btnSaveProfileDB.Tag = "MainForm";
            rbgProfile.Tools.AddTool(btnSaveProfileDB.Key);
            rbgProfile.Tools[btnSaveProfileDB.Key].InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;

            Infragistics.Win.UltraWinToolbars.ButtonTool btnDeleteProfileDB = CreateMenuButton(this.tlbrManager, "btnDeleteProfileDB", Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "btnDeleteProfileDB", "Delete Profile from Database"));
            btnDeleteProfileDB.CustomizedImage = ImageResources.VXRibbonIcon32x32("ValvaRia_Profiles_DeleteDB_32x32");

            btnDeleteProfileDB.Tag = "MainForm";
            rbgProfile.Tools.AddTool(btnDeleteProfileDB.Key);
            rbgProfile.Tools[btnDeleteProfileDB.Key].InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;

            // ********************Font********************
            rbgProfile = new Infragistics.Win.UltraWinToolbars.RibbonGroup("rbgFontSize");
            rbgProfile.Caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "rbgFontSize", "Font");
            tab.Groups.Add(rbgProfile);

            Infragistics.Win.UltraWinToolbars.FontListTool cboFontname = CreateMenuFontList(this.tlbrManager, "cboFontname", Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "cboFontname", "Show the current font and allows you to choose another one"));

            cboFontname.CustomizedImage = ImageResources.VXRibbonIcon32x32("ValvaRia_Profiles_ListFonts_32x32");
            // The font list starts out showing the font name of the current layout profile.
            cboFontname.Value = TORLATIX.LayoutProfile.Current.Fontname;
           

            cboFontname.Tag = "MainForm";
            rbgProfile.Tools.AddTool(cboFontname.Key);
            rbgProfile.Tools[cboFontname.Key].InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;

            Infragistics.Win.UltraWinToolbars.ComboBoxTool cboFontsize = CreateMenuCombobox(this.tlbrManager, "cboFontsize", Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "cboFontsize", "Change font size"));


            cboFontsize.CustomizedImage = ImageResources.VXRibbonIcon32x32("ValvaRia_Profiles_FontSize_32x32");
            // Adds the sizes 8 to 28 inclusive, which is 21 integer entries.
            for (int i = 8; i <= 28; i++)
            {
                cboFontsize.ValueList.ValueListItems.Add(i);
            }
            // Fontsize is converted to int so the value has the same type as the integer items
            // just added.
            cboFontsize.Value = System.Convert.ToInt32(TORLATIX.LayoutProfile.Current.Fontsize);


            cboFontsize.Tag = "MainForm";
            rbgProfile.Tools.AddTool(cboFontsize.Key);
            rbgProfile.Tools[cboFontsize.Key].InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;


            // Runs last, after "cboPrfl" has been created and registered, because
            // UpdateProfileList finds the combo box by that key.
            UpdateProfileList();
        }

        /// <summary>
        /// Rebuilds the profile combo box from LayoutProfile.All, adding the name of every profile
        /// in enumeration order. The selected value becomes the name of the last profile whose
        /// IsCurrent is true. If no profile is current, Value is not assigned here.
        /// </summary>
        void UpdateProfileList()
        {
            // The cast assumes "cboPrfl" was created as a ComboBoxTool, which InitializeMenuViews
            // does.
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cboProfile = (Infragistics.Win.UltraWinToolbars.ComboBoxTool)tlbrManager.Tools["cboPrfl"];
            cboProfile.ValueList.ValueListItems.Clear();

            foreach (var lp in LayoutProfile.All)
            {
                cboProfile.ValueList.ValueListItems.Add(lp.Name);
                if (lp.IsCurrent == true)
                    cboProfile.Value = lp.Name;
            }
        }

        /// <summary>
        /// Rebuilds the themed-map popup: one button for each qualifying XML file, followed by a
        /// Blank Map button. The popup must already exist under the key "pButThemeMaps".
        /// </summary>
        void UpdateThemedMaps()
        {
            // DirectoryInfo.GetFiles throws DirectoryNotFoundException if this folder does not
            // exist.
            DirectoryInfo di = new DirectoryInfo(Path.Combine(TORLATIX.ValvaRia.Common.Application.Environment.DataRoot, "ThemedMaps"));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool pMenuThemes = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)(tlbrManager.Tools["pButThemeMaps"]);
            pMenuThemes.Tools.Clear();
            // Maps the name of each Predefined enum member to a translated display caption. The
            // keys come from ToString on enum values, so a file's geoQuery text only matches when
            // it equals the member name exactly, with the same case.
            Dictionary<string, string> defaultMatches = new Dictionary<string,string>();
            defaultMatches.Add(Predefined.Defect.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "Defect Map (German)", "Defect Map (German)"));
            defaultMatches.Add(Predefined.EN.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "Defect Map (EN)", "Defect Map (EN)"));
            defaultMatches.Add(Predefined.GenericGrades.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "Generic Grades Map", "Generic Grades Map"));
            defaultMatches.Add(Predefined.MaintRehabGrading.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "Alex Map", "Alex Map"));
            defaultMatches.Add(Predefined.RSV.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "ROV Map", "ROV Map"));
            defaultMatches.Add(Predefined.SI.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "STV Map", "STV Map"));
            defaultMatches.Add(Predefined.SeverityGrades.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "Severity Grades Map", "Severity Grades Map"));
            defaultMatches.Add(Predefined.SWKBW.ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SWKBW Map", "SWKBW Map"));
            foreach (FileInfo mapDef in di.GetFiles("*.xml"))
            {
                XElement elem = XElement.Load(mapDef.FullName);
                // A file is listed only if its root has a SASettings child that contains a
                // non-blank Mapoptions element. Any other file is skipped without a message.
                XElement settings = elem.Elements("SASettings").FirstOrDefault();
                XElement maplist = settings != null ? settings.Elements("Mapoptions").FirstOrDefault() : null;
                if (settings != null && maplist != null && maplist.Value.Trim() != "")
                {
                    // The geoQuery text becomes the button caption. A value such as the name of
                    // Predefined.EN is swapped for its translated caption, and any other value is
                    // shown as it is.
                    string matchID = settings.Element("geoQuery").Value;
                    if (defaultMatches.ContainsKey(matchID))
                        matchID = defaultMatches[matchID];
                    // Prefixing the key with "btnThemedMap:" and using the file's full path makes
                    // each button key unique per file. It also lets buttons from this menu be
                    // recognised by the prefix.
                    Infragistics.Win.UltraWinToolbars.ButtonTool butToolThemedMaps = CreateMenuButton(this.tlbrManager, "btnThemedMap:" + mapDef.FullName, matchID);
                    butToolThemedMaps.Tag = "ThemedMap";
                    // After the button is added, the popup's instance of it gets the file's full
                    // path as its Tag. The root tool keeps the Tag "ThemedMap", so the instance
                    // tells which file and the root tells the category.
                    pMenuThemes.Tools.AddTool(butToolThemedMaps.Key);
                    ((Infragistics.Shared.SubObjectBase)((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)pMenuThemes.Tools)[butToolThemedMaps.Key]).Tag = mapDef.FullName;
                }
            }
            // The Blank Map entry is always appended last, after all file entries. Its key ends in
            // "Blank" instead of a path, and its instance gets no path Tag.
            Infragistics.Win.UltraWinToolbars.ButtonTool btnBlank = CreateMenuButton(this.tlbrManager, "btnThemedMap:" + "Blank",
                Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "blank.tooltip", "Blank Map"));
            btnBlank.Tag = "ThemedMap";
            pMenuThemes.Tools.AddTool(btnBlank.Key);
        }

        /// <summary>
        /// Adds a Statistics View group holding the statistics button and the theme-map popup, then
        /// an Inspector group holding one button. All tools here are sized Large, while the profile
        /// and font tools are Normal.
        /// </summary>
        private void InitializeMenuStatistics(Infragistics.Win.UltraWinToolbars.RibbonTab tab)
        {
            // ********************Statistics********************
            Infragistics.Win.UltraWinToolbars.RibbonGroup rbgMethods = new Infragistics.Win.UltraWinToolbars.RibbonGroup("rbgSBD");
            rbgMethods.Caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "rtbStatistics|StatisticsViewer", "Statistics View");
            tab.Groups.Add(rbgMethods);

            Infragistics.Win.UltraWinToolbars.ButtonTool chkStatistics = CreateMenuButton(this.tlbrManager, "chkShowStatistics", Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "chkShowStatistics", "Show the database as a statistics window in a separate region"));
            chkStatistics.CustomizedImage = ImageResources.VXRibbonIcon32x32("AssetManager_Statistics_32x32");
            chkStatistics.Tag = "StatisticsWindow";
            rbgMethods.Tools.AddTool(chkStatistics.Key);
            rbgMethods.Tools[chkStatistics.Key].InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;

            Infragistics.Win.UltraWinToolbars.PopupMenuTool pButThemeMaps = CreatePopupMenuButton(this.tlbrManager, "pButThemeMaps", Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "pButSD04", "Theme Map"));
            // Must come right after the popup is created, because UpdateThemedMaps looks up
            // "pButThemeMaps" in tlbrManager and casts it to PopupMenuTool. Moving this call above
            // the creation would break that lookup.
            UpdateThemedMaps();
            pButThemeMaps.CustomizedImage = ImageResources.VXRibbonIcon32x32("AssetManager_Map_Themed_32x32");
            pButThemeMaps.Tag = "ThemedMap";
            rbgMethods.Tools.AddTool(pButThemeMaps.Key);
            rbgMethods.Tools[pButThemeMaps.Key].InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;



            // ********************Inspector********************
            rbgMethods = new Infragistics.Win.UltraWinToolbars.RibbonGroup("rgbInspector");
            rbgMethods.Caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "rgbInspector", "Inspector");
            tab.Groups.Add(rbgMethods);

            // The Inspector group contains only this switch button, tagged "Inspector".
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSwitchForEvntData = CreateMenuButton(this.tlbrManager, "btnSwitchFormForEventData", Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "btnSwitchFormForEventData", "Switch between visibility of Form and Promary Data"));
            btnSwitchForEvntData.CustomizedImage = ImageResources.VXRibbonIcon32x32("ValvaRia_Methods_AssesmentForm_32x32");

            btnSwitchForEvntData.Tag = "Inspector";
            rbgMethods.Tools.AddTool(btnSwitchForEvntData.Key);
            rbgMethods.Tools[btnSwitchForEvntData.Key].InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;

        }
    }
}
