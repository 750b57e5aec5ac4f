/*
 * These are the cascading handlers of the new-project wizard. Choosing a meta database fills the
 * client, contractor and project-manager combos from that database's PARTICIPANT rows. Choosing a
 * country fills the language combo from the in-memory m_CatalogAndTemplates list, and choosing a
 * language fills the standard combo and the section, lateral and manhole catalog combos. Chosen
 * values are written to the wizard settings "LANGUAGE" and "WIZRD_STD" and then read back to set
 * each combo's selection. In the meta-database handler, m_IgnoreValueChanges is raised while
 * combos are rebound and lowered before every return.
 */
using System;
using System.Data;
using System.Data.Objects.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Tech;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.MQData;
using TORLATIX.WinCan.Reporting.UI;
using TORLATIX.WinCan.StatusBar;
using static TORLATIX.WinCan.SystemCache;
using TORLATIX.WinCan.VX.Commands;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.WinCan.Transfer.UI.MainForm;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.WinCan.Business.DataExchange;
using TORLATIX.Core.Workflow;
using TORLATIX.WinCan.Business.DataExchange.Import;
using TORLATIX.WinCan.Business.DataExchange.Export;
using TORLATIX.WinCan.ScanExplorer;
using TORLATIX.WinCan.Database.Org;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Tools.WinCanMQ;
using TORLATIX.WinCan.Client.Concurrency;
using TORLATIX.WinCan.DataExchange;
using TORLATIX.WinCan.AudioVisual;
using TORLATIX.WinCan.Data.Filter;
using TORLATIX.WinCan.Client.SecurityManagement;
using TORLATIX.WinCan.WebIntegration.UI;
using TORLATIX.WinCan.Database.Import;
using TORLATIX.WinCan.IO.Configuration;
using Application = TORLATIX.WinCan.Common.Application;


namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// VX panels
    /// </summary>
    public partial class VXWizardPanels : Form
    {
        #region New Project Wizard - Participants

        [MethodImpl(MethodImplOptions.NoInlining)]
        void WizardPROJECTNEW_MetaDBChanged(string val)
        {
            // A value that does not parse as a GUID clears all three participant combos and
            // disables their label.
            Guid metaDirPk;
            if (!Guid.TryParse(val, out metaDirPk))
            {
                m_IgnoreValueChanges = true;
                cboPROJECTNEW_STANDARD_ParticipantClient.DataSource = null;
                cboPROJECTNEW_STANDARD_ParticipantContractor.DataSource = null;
                cboPROJECTNEW_STANDARD_ParticipantManager.DataSource = null;
                lblPROJECTNEW_STANDARD_Participants.Enabled = false;
                m_IgnoreValueChanges = false;
                return;
            }

            // The flag stays raised for the whole rebind and is lowered on both remaining return
            // paths.
            m_IgnoreValueChanges = true;

            // The label stays disabled until all three lists are loaded. If the meta directory or
            // its data is missing, the method returns with the label disabled, and the combos keep
            // whatever data sources they already had.
            lblPROJECTNEW_STANDARD_Participants.Enabled = false;
            var md = Application.Environment.SystemDatabase.FindMetaDirByPK(metaDirPk);
            if (md == null || md.Data == null)
            {
                m_IgnoreValueChanges = false;
                return;
            }

            var ci = md.GetConnection();

            // The inner connector is built from the meta directory's connection and then wrapped
            // together with SPs.PARTICIPANTGET.
            var mdc = new DataConnector(new DataConnector(ci), SPs.PARTICIPANTGET, true);
            var meta = new MetaDatabase(mdc);

            // Only rows with a null P_Deleted and a P_Type of CLIENT are listed, in P_SortOrder
            // order. The query is materialised with ToList before binding, and each item shows
            // P_Name with P_Pk as its value. The contractor and manager combos below repeat this
            // with their own type.
            cboPROJECTNEW_STANDARD_ParticipantClient.DataSource = meta.Entity.PARTICIPANT.Where(w => w.P_Deleted == null && w.P_Type == "CLIENT")
              .OrderBy(o => o.P_SortOrder).ToList();

            cboPROJECTNEW_STANDARD_ParticipantClient.DisplayMember = "P_Name";
            cboPROJECTNEW_STANDARD_ParticipantClient.ValueMember = "P_Pk";

            cboPROJECTNEW_STANDARD_ParticipantContractor.DataSource = meta.Entity.PARTICIPANT.Where(w => w.P_Deleted == null && w.P_Type == "CONTRACTOR")
              .OrderBy(o => o.P_SortOrder).ToList();

            cboPROJECTNEW_STANDARD_ParticipantContractor.DisplayMember = "P_Name";
            cboPROJECTNEW_STANDARD_ParticipantContractor.ValueMember = "P_Pk";

            cboPROJECTNEW_STANDARD_ParticipantManager.DataSource = meta.Entity.PARTICIPANT.Where(w => w.P_Deleted == null && w.P_Type == "PROJECTMANAGER")
              .OrderBy(w => w.P_SortOrder).ToList();

            cboPROJECTNEW_STANDARD_ParticipantManager.DisplayMember = "P_Name";
            cboPROJECTNEW_STANDARD_ParticipantManager.ValueMember = "P_Pk";

            lblPROJECTNEW_STANDARD_Participants.Enabled = true;

            m_IgnoreValueChanges = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void WizardPROJECTNEW_CountryChanged(string country)
        {            
            // A null country leaves both the language combo and the standard combo untouched.
            if (country == null) return;

            var languagePreset = false;
            var defLang = "";

            // The standard combo is cleared as well, because its items depend on the language
            // picked next.
            cboPROJECTNEW_STANDARD_Language.DataSource = null;
            cboPROJECTNEW_STANDARD_Standard.DataSource = null;

            // Each group key is one LANGUAGE value found among the entries for this country.
            var cat_temp_relations_per_lang = m_CatalogAndTemplates.Where(item => item.COUNTRY == country)
                                                   .GroupBy(item => item.LANGUAGE)
                                                   .Select(group => group);

            foreach(var pair in cat_temp_relations_per_lang)
            {
                // The loop builds a quoted list for TYPES. For example, the languages de and en
                // give "('de'),('en'),", and the trailing comma is cut below to give
                // "('de'),('en')".
                defLang += "('" + pair.Key + "'),";
                // languagePreset records whether the user's preset language is among the country's
                // languages.
                if(pair.Key == UISettings.Current.Presets_Language)
                {
                    languagePreset = true;
                }
            }

            // defLang is empty when the country has no entries. In that case the language combo
            // stays unbound and no setting changes.
            if(defLang != string.Empty && defLang.Substring(defLang.Length - 1).Equals(","))
            {
                defLang = defLang.Substring(0, defLang.Length - 1);
                var types = Application.Environment.SystemDatabase.TYPES(defLang, "LANGUAGE", 0, 0);

                cboPROJECTNEW_STANDARD_Language.ValueMember = "TYP_Code";
                cboPROJECTNEW_STANDARD_Language.DisplayMember = "TYP_Description";

                cboPROJECTNEW_STANDARD_Language.DataSource = types;
                cboPROJECTNEW_STANDARD_Language.Enabled = true;

                // The order of these steps matters. The preset is applied first, but a single
                // returned language then overwrites it.
                if (languagePreset)
                {
                    GetFirstSetting("LANGUAGE").Value = UISettings.Current.Presets_Language;
                }

                if (types.Length == 1)
                {
                    GetFirstSetting("LANGUAGE").Value = types[0].TYP_Code;
                }

                // The combo is disabled when TYPES returns zero or one language, since there is
                // nothing to choose.
                if (types.Length <= 1)
                {
                    cboPROJECTNEW_STANDARD_Language.Enabled = false;
                }

                // The selection is taken from the setting. If neither the preset nor the
                // single-language case applied, the setting keeps its earlier value.
                cboPROJECTNEW_STANDARD_Language.SelectedValue = GetFirstSettingItemValue("LANGUAGE");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void WizardPROJECTNEW_LanguageChanged(string language)
        {
            // The preset standard is stored as a GUID string. When it is empty, presetCatPk is a
            // fresh random GUID that will almost surely match no TemplatePk, so the first standard
            // is chosen. Guid.Parse throws FormatException on a non-empty string that is not a
            // GUID.
            string presetStandard = UISettings.Current.Presets_Standard;
            var presetCatPk = Guid.NewGuid();

            if (presetStandard != "")
            {
                presetCatPk = Guid.Parse(presetStandard);
            }

            cboPROJECTNEW_STANDARD_Standard.DataSource = null;

            var catTempRels = m_CatalogAndTemplates.Where(item => item.LANGUAGE == language);
            // The combo gets one entry per distinct Standard among this language's catalog and
            // template rows.
            var standards = catTempRels.Select(item => item.Standard).Distinct().ToList();
           
            cboPROJECTNEW_STANDARD_Standard.DataSource = standards;
            cboPROJECTNEW_STANDARD_Standard.DisplayMember = "Catalog";
            cboPROJECTNEW_STANDARD_Standard.ValueMember = "Catalog";
            cboPROJECTNEW_STANDARD_Standard.Enabled = true;

            // On a non-empty list, the setting gets the Key of the standard whose TemplatePk
            // equals the preset, or otherwise the Key of the first standard.
            if(standards.Count() >= 1)
            {
                var presetStd = standards.Where(item => item.TemplatePk == presetCatPk).FirstOrDefault();
                if (presetStd != null)
                {
                    GetFirstSetting("WIZRD_STD").Value = presetStd.Key;
                }
                else
                {
                    GetFirstSetting("WIZRD_STD").Value = standards.First().Key;
                }
            }

            // Only a single standard disables the combo. An empty list leaves it enabled.
            if (standards.Count() == 1)
            {
                cboPROJECTNEW_STANDARD_Standard.Enabled = false;
            }

            cboPROJECTNEW_STANDARD_Standard.SelectedValue = GetFirstSetting("WIZRD_STD").Value;


            // The selected standard supplies the default section, lateral and manhole catalog
            // keys, which are applied once the catalog combos are bound.
            Guid xsecCat = ((Standard)cboPROJECTNEW_STANDARD_Standard.SelectedItem).SectionCatalogPk;
            Guid xlatCat = ((Standard)cboPROJECTNEW_STANDARD_Standard.SelectedItem).LateralCatalogPk;
            Guid xmanCat = ((Standard)cboPROJECTNEW_STANDARD_Standard.SelectedItem).ManholeCatalogPk;

            // Only global catalog directories are listed. The first character of CD_Type picks the
            // combo: '1' goes to the section combo, '2' to the lateral combo and '3' to the
            // manhole combo. CATDIRS is queried once for each combo.
            xcboPROJECTNEW_STANDARD_CatalogSection.DataSource = Application.Environment.SystemDatabase.CATDIRS("", "", 0, 0)
                .Where(item => item.CD_Global == true && '1' == item.CD_Type[0]).ToList();
            xcboPROJECTNEW_STANDARD_CatalogSection.DisplayMember = "CD_Name";
            xcboPROJECTNEW_STANDARD_CatalogSection.ValueMember = "CD_Pk";

            xcboPROJECTNEW_STANDARD_CatalogLateral.DataSource = Application.Environment.SystemDatabase.CATDIRS("", "", 0, 0)
                .Where(item => item.CD_Global == true && '2' == item.CD_Type[0]).ToList(); ;
            xcboPROJECTNEW_STANDARD_CatalogLateral.DisplayMember = "CD_Name";
            xcboPROJECTNEW_STANDARD_CatalogLateral.ValueMember = "CD_Pk";

            xcboPROJECTNEW_STANDARD_CatalogManhole.DataSource = Application.Environment.SystemDatabase.CATDIRS("", "", 0, 0)
                .Where(item => item.CD_Global == true && '3' == item.CD_Type[0]).ToList();
            xcboPROJECTNEW_STANDARD_CatalogManhole.DisplayMember = "CD_Name";
            xcboPROJECTNEW_STANDARD_CatalogManhole.ValueMember = "CD_Pk";

            // The selections are assigned only after all three data sources are bound, so each key
            // is matched against its own filtered list.
            xcboPROJECTNEW_STANDARD_CatalogSection.SelectedValue = xsecCat;
            xcboPROJECTNEW_STANDARD_CatalogLateral.SelectedValue = xlatCat;
            xcboPROJECTNEW_STANDARD_CatalogManhole.SelectedValue = xmanCat;
        }
        #endregion
    }
}
