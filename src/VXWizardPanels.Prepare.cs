/*
 * Builds the list of wizard settings for the login, new-project and new-node wizards, pairing each
 * setting title with its control and a default value taken from configuration or UI presets.
 * PrepareSettings replaces any earlier m_Settings list and then runs the wizard-specific
 * preparation. Those preparation steps read defaults back through GetFirstSettingItemValue, so
 * each setting has to be added before the step that uses it. The login handlers edit or delete
 * stored connections behind the connection combo box, whose first entry is a "-NEW-" marker item.
 * New-project preparation keeps only licensed standards and countries before it fills the country
 * combo box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.App.WinCan.VX.PIPEGRAPH;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.Net;
using TORLATIX.Office;
using TORLATIX.Office.Documents;
using TORLATIX.Tech;
using TORLATIX.Tech.CS;

using TORLATIX.WinCan;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Data.i;
using TORLATIX.WinCan.Data.Setup;
using TORLATIX.WinCan.Transfer.UI;
using TORLATIX.WinCan.Inclination.UI;
using static TORLATIX.WinCan.SystemCache;
using TORLATIX.WinCan.Unfolding;

using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using Translation = TORLATIX.Core.Translation;
using Configuration = TORLATIX.WinCan.IO.Configuration;

namespace TORLATIX.App.WinCan.VX
{
    public partial class VXWizardPanels : Form
    {
        #region Wizard General

        /// <summary>
        /// Called with the wizard about to be shown; any wizard value without a case here still
        /// ends up with a fresh, empty settings list.
        /// </summary>
        private void PrepareSettings(Wizards wizard)
        {
            // The old list is emptied before it is dropped, so nothing left from a previous wizard
            // stays in m_Settings.
            if (m_Settings != null)
            {
                m_Settings.Clear();
                m_Settings = null;
            }

            m_Settings = new List<Setting>();

            //
            //Add controls that will participate in a wizard.
            //

            switch (wizard)
            {
                case Wizards.LOGIN:
                    // The stored username can hold a connection display name instead of a user
                    // name.
                    String l_LastUsername = TORLATIX.WinCan.Common.Application.Configuration.GetFirstLoginString(Configuration.Keys.FIRSTLOGIN_USERNAME, "");
                    
                    //Control the last username can not be the a DBName. This can be happened if there are no found local DBs.
                    if (l_LastUsername.Contains(" (Server: ")) { 
                        // Everything from the server marker onward is cut off, so "admin (Server:
                        // HOST)" becomes "admin".
                        l_LastUsername = l_LastUsername.Substring(0, l_LastUsername.IndexOf(" (Server: ")).Trim(); 
                    }

                    m_Settings.Add(new Setting(wizard, "LOGIN_LOGIN_User", txtLOGIN_LOGIN_Username, l_LastUsername));
                    m_Settings.Add(new Setting(wizard, "LOGIN_LOGIN_PwdOpen", txtLOGIN_LOGIN_Password, TORLATIX.WinCan.Common.Application.Configuration.GetFirstLoginString(Configuration.Keys.FIRSTLOGIN_PASSWORD, "")));
                    m_Settings.Add(new Setting(wizard, "LOGIN_SaveLoginInfo", chkLOGIN_LOGIN_AutoLogin, TORLATIX.WinCan.Common.Application.Configuration.GetFirstLoginBool("LOGIN_SaveLoginInfo", false)));
                    m_Settings.Add(new Setting(wizard, "LOGIN_SaveAllLoginInfos", chkLOGIN_LOGIN_SavePassword, TORLATIX.WinCan.Common.Application.Configuration.GetFirstLoginBool("LOGIN_SaveAllLoginInfos", false)));
                    m_Settings.Add(new Setting(wizard, "LOGIN_ConnectionStr", xcboLOGIN_LOGIN_Connection, TORLATIX.WinCan.Common.Application.Configuration.GetFirstLoginString(Configuration.Keys.FIRSTLOGIN_CONNECTION, "")));

                    // This has to run after the LOGIN_ConnectionStr setting is added, because it
                    // reads that value to choose which connection to select.
                    WizardLOGIN_PrepareConnections();

                    break;

                case Wizards.PROJECTNEW:

                    //Create a preset project name according to date
                    m_defProjectName = "";

                    int l_ProjectCounter = 0;
                    // The default name is today's date in yyyy-MM-dd form, for example "<date>".
                    m_defProjectName = System.DateTime.Now.ToString("yyyy-MM-dd");

                    // When a folder with that name already exists under the project root, a
                    // counter is appended, giving "<date>. (1)", then "<date>. (2)" and so on,
                    // until a name is free.
                    while (Directory.Exists(Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ProjectRoot, m_defProjectName)))
                    {
                        l_ProjectCounter++;
                        m_defProjectName = String.Format("{0}. ({1})", System.DateTime.Now.ToString("yyyy-MM-dd"), l_ProjectCounter);

                        //Some times there may be a trouble.
                        if (l_ProjectCounter > 10000) { break; }
                    }

                    m_Settings.Add(new Setting(wizard, "Name", txtPROJECTNEW_STANDARD_ProjectName, m_defProjectName));
                    m_Settings.Add(new Setting(wizard, "Country", cboPROJECTNEW_STANDARD_Country, UISettings.Current.Presets_Country));
                    m_Settings.Add(new Setting(wizard, "Language", cboPROJECTNEW_STANDARD_Language, UISettings.Current.Presets_Language));
                    m_Settings.Add(new Setting(wizard, "Standard", cboPROJECTNEW_STANDARD_Standard, UISettings.Current.Presets_Standard));
                    // This setting has no control. It only carries the preset meta database so the
                    // value can be read back below.
                    m_Settings.Add(new Setting(wizard, "ProjectMasterDb", null, UISettings.Current.Presets_MetaDatabase));
                    m_Settings.Add(new Setting(wizard, "Participant_Client", cboPROJECTNEW_STANDARD_ParticipantClient, null));
                    m_Settings.Add(new Setting(wizard, "Participant_Contractor", cboPROJECTNEW_STANDARD_ParticipantContractor, null));
                    m_Settings.Add(new Setting(wizard, "Participant_Manager", cboPROJECTNEW_STANDARD_ParticipantManager, null));

                    WizardPROJECTNEW_PrepareStandards();



                    // Convert.ToString turns a missing setting or a null value into an empty
                    // string, so the handler always gets a string.
                    WizardPROJECTNEW_MetaDBChanged(Convert.ToString(GetFirstSettingItemValue("ProjectMasterDb")));

                    break;

                case Wizards.NODENEW:



                    // The 3D viewport is unlocked with the license password before it is placed in
                    // the preview panel.
                    manhole3DControl = new PIPEGRAPH.Manhole3DControl(null);
                    manhole3DViewport = new WCViewportLayout();
                    manhole3DViewport.Unlock(Super.g_MainAppLicPwd);

                    // CreateViewportLayout returns the layout that is actually used. It replaces
                    // the field before it is handed to the control.
                    manhole3DViewport = PanelFor3D.CreateViewportLayout(manhole3DViewport, this.panelPreview3D);
                    manhole3DControl.SetViewportLayout(manhole3DViewport);

                    UpdatePresetsBox();
                    UpdateManholePartsList();

                    break;
            }



        }

        /// <summary>
        /// Titles are compared with ToLower, so the match ignores case. Returns null when no
        /// setting has the title, and the first match when several do.
        /// </summary>
        private Setting GetFirstSetting(String title)
        {
            return m_Settings.Where(x => x.Title.ToLower() == title.ToLower()).FirstOrDefault();
        }
        /// <summary>
        /// Returns the matching Setting's Value, or null when no setting has that title.
        /// </summary>
        private Object GetFirstSettingItemValue(String title) 
        {
            Object itemValue = GetFirstSetting(title);
            if (itemValue != null)
            {
                itemValue = ((Setting)itemValue).Value;
            }

            return itemValue;            
        }
        

        #endregion

        #region LOGIN

        private void WizardLOGIN_PrepareConnections()
        {
            // The translated caption, with a built-in fallback text, labels the entry for creating
            // a new connection.
            String l_strCaption = Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels",
            "XDLG_Super_Wizards", "-NEW-- \u00BB");


            String l_LastConnection = Convert.ToString(GetFirstSettingItemValue("LOGIN_ConnectionStr"));

            //add -NEW-
            xcboLOGIN_LOGIN_Connection.Items.Clear();
            // The "@@NEW@@" value marks this entry as a placeholder. The edit and delete handlers
            // check for it and do nothing.
            xcboLOGIN_LOGIN_Connection.Items.Add(new KeyValuePair<String, Object>(l_strCaption, "@@NEW@@"));

            foreach (KeyValuePair<String, Object> l_Conn in TORLATIX.WinCan.Common.Application.Configuration.GetAllConnectionKeys(true))
            {
                xcboLOGIN_LOGIN_Connection.Items.Add(l_Conn);

                // Connection names are compared after trimming, ignoring case. If several
                // connections match, the last one matched stays selected.
                if (l_Conn.Key.Trim().ToUpper() == l_LastConnection.Trim().ToUpper())
                {
                    xcboLOGIN_LOGIN_Connection.SelectedItem = l_Conn;
                }
            }

            // Items are KeyValuePairs, so the combo shows the connection name (Key) and uses the
            // stored object (Value) as its value.
            xcboLOGIN_LOGIN_Connection.DisplayMember = "Key";
            xcboLOGIN_LOGIN_Connection.ValueMember = "Value";
        }

        private void xcmdLOGIN_LOGIN_EditConnection_Click(object sender, EventArgs e)
        {
            // Does nothing when no item is selected or when the "-NEW-" placeholder is selected.
            if (xcboLOGIN_LOGIN_Connection.SelectedItem == null) { return; }
            KeyValuePair<String, Object> l_selKVP = (KeyValuePair<String, Object>)xcboLOGIN_LOGIN_Connection.SelectedItem;
            if (l_selKVP.Value.ToString() == "@@NEW@@") { return; }

            Super.EditDBConnection(l_selKVP.Key);
        }

        private void xcmdLOGIN_LOGIN_DeleteConnection_Click(object sender, EventArgs e)
        {
            if (xcboLOGIN_LOGIN_Connection.SelectedItem == null) { return; }
            KeyValuePair<String, Object> l_selKVP = (KeyValuePair<String, Object>)xcboLOGIN_LOGIN_Connection.SelectedItem;
            if (l_selKVP.Value.ToString() == "@@NEW@@") { return; }
            // Removes every configuration key stored for this connection name in the connections
            // group.
            TORLATIX.WinCan.Common.Application.Configuration.DeleteAllKeys(Configuration.Keys.CONNECTIONS_Group, l_selKVP.Key);

            //eintrag aus cbo löschen
            xcboLOGIN_LOGIN_Connection.Items.RemoveAt(xcboLOGIN_LOGIN_Connection.SelectedIndex);

            // After the removal, if only the placeholder is left it gets selected. Otherwise the
            // first real connection at index 1 is selected.
            if (xcboLOGIN_LOGIN_Connection.Items.Count == 1)
            {
                xcboLOGIN_LOGIN_Connection.SelectedIndex = 0;
            }
            else
            {
                xcboLOGIN_LOGIN_Connection.SelectedIndex = 1;
            }

            // The removal is saved to configuration at once, not when the wizard ends.
            TORLATIX.WinCan.Common.Application.Configuration.Save();
        }
        #endregion
        #region PROJECTNEW

        private void WizardPROJECTNEW_PrepareStandards()
        {

            // A standard is kept only when the license answers Yes for both the standard itself
            // and its country.
            foreach (TORLATIX.WinCan.SystemCache.Standard l_Standard in TORLATIX.WinCan.SystemCache.Current.Standards)
            {
                if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckStandard(l_Standard.Country, l_Standard.BaseType, l_Standard.CustomType).Value == Net.Net.LicResult.Yes)
                {
                    if (TORLATIX.WinCan.Common.Application.Environment.CurrentKey.CheckCountry(l_Standard.Country).Value == Net.Net.LicResult.Yes)
                    {
                        m_Standards.Add(l_Standard);
                    }
                }
            }

            foreach (TORLATIX.WinCan.SystemCache.Standard std in m_Standards)
            {
                // Catalog/template relations are matched to each kept standard's country by
                // trimmed, case-insensitive comparison.
                IEnumerable<CatalogTemplateRelation> l_Relations = TORLATIX.WinCan.SystemCache.Current.CatalogTemplateRelations.Where(i => i.Country.Trim().ToUpper() == std.Country.Trim().ToUpper());
                m_CatalogAndTemplates.AddRange(l_Relations);
            }

            // The list is reduced to distinct country codes, which the country types are filtered
            // against below.
            var licensedCountriesWithCatalogAndTemplates = m_CatalogAndTemplates.Select(c => c.Country).Distinct().ToList();


            // Keeps the "countries" types from the system database whose code matches a licensed
            // country that has catalogs or templates.
            List<TYPE> l_ListTypes = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase
            .TYPES("countries", "main", 0, 0).Where(t => licensedCountriesWithCatalogAndTemplates.Count(cc=>cc.ToUpper().Trim()==t.TYP_Code.ToUpper().Trim())>0).ToList();

            // This flag stays set while the combo is rebound and its selection reset. It is
            // cleared only before the final selection below.
            m_IgnoreValueChanges = true;

            this.cboPROJECTNEW_STANDARD_Country.ValueMember = "TYP_Code";
            this.cboPROJECTNEW_STANDARD_Country.DisplayMember = "TYP_Text";
            this.cboPROJECTNEW_STANDARD_Country.DataSource = l_ListTypes;

            this.cboPROJECTNEW_STANDARD_Country.Enabled = true;
            // With exactly one country available, the Country setting is set to it, no matter what
            // the preset was.
            if (l_ListTypes.Count() == 1)
            {
                GetFirstSetting("Country").Value = l_ListTypes[0].TYP_Code;
            }

            // With one country or none there is nothing to choose, so the combo is disabled.
            if (l_ListTypes.Count() <= 1)
            {
                this.cboPROJECTNEW_STANDARD_Country.Enabled = false;
            }

            // The selection is cleared first, so the value assigned below decides the final
            // selection.
            this.cboPROJECTNEW_STANDARD_Country.SelectedIndex = -1;




            m_IgnoreValueChanges = false;

            // Selects the country stored in the Country setting, which is either the preset or the
            // single available country.
            this.cboPROJECTNEW_STANDARD_Country.SelectedValue = GetFirstSettingItemValue("Country");
        }
        #endregion
    }
}
