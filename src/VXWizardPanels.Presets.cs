/*
 * Fills the new-project standard pickers and manages manhole presets for the wizard. When the
 * project's standard changes, the section, lateral and manhole template combo boxes are rebound to
 * that standard's catalogs and matching templates are preselected. Presets in m_ManholePresets are
 * listed in boxPresets. Selecting one pushes its inlet and outlet counts, parts and preview rows
 * into the other controls. Saving or deleting changes the list, writes the whole list to the
 * presets file and refills the box. m_Preview must be built by LoadPreviewPanelSpecification
 * before any preview row is added or cleared.
 */
using TORLATIX.App.WinCan.VX.LOGIC;
using TORLATIX.App.WinCan.VX.PIPEGRAPH;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Translation = TORLATIX.Core.Translation;

namespace TORLATIX.App.WinCan.VX
{
    public partial class VXWizardPanels : Form
    {
        #region PROJECT NEW STANDARDS

        #region Events

        /// <summary>
        /// Looks up the standard whose Pk equals the cached project's StandardPk. The code that
        /// follows reads its catalog pks and template lists directly, so m_Standards is expected to
        /// hold that standard.
        /// </summary>
        private void WizardPROJECTNEW_StandardChanged()
        {
            TORLATIX.WinCan.SystemCache.Standard standard = m_Standards.Where(x => x.Pk == TORLATIX.WinCan.SystemCache.SystemCacheProvider.Default.wcProject.StandardPk).FirstOrDefault();
            string presetsTemplate = TORLATIX.WinCan.UISettings.Current.Presets_Template;
            Guid pk = Guid.NewGuid();
            if (presetsTemplate != "") pk = Guid.Parse(presetsTemplate);

            // Each template box gets only the catalog-template relations of the catalog the
            // standard names for that kind. The box shows the nested DomainModelInstance.Name and
            // yields TemplatePk as its value.
            xcboPROJECTNEW_STANDARD_TemplateSection.DataSource = m_CatalogAndTemplates.Where(x => x.CatalogPk == standard.SectionCatalogPk).ToList();
            xcboPROJECTNEW_STANDARD_TemplateSection.DisplayMember = "DomainModelInstance.Name";
            xcboPROJECTNEW_STANDARD_TemplateSection.ValueMember = "TemplatePk";

            xcboPROJECTNEW_STANDARD_TemplateLateral.DataSource = m_CatalogAndTemplates.Where(x => x.CatalogPk == standard.LateralCatalogPk).ToList();
            xcboPROJECTNEW_STANDARD_TemplateLateral.DisplayMember = "DomainModelInstance.Name";
            xcboPROJECTNEW_STANDARD_TemplateLateral.ValueMember = "TemplatePk";

            xcboPROJECTNEW_STANDARD_TemplateManhole.DataSource = m_CatalogAndTemplates.Where(x => x.CatalogPk == standard.ManholeCatalogPk).ToList();
            xcboPROJECTNEW_STANDARD_TemplateManhole.DisplayMember = "DomainModelInstance.Name";
            xcboPROJECTNEW_STANDARD_TemplateManhole.ValueMember = "TemplatePk";

            // The catalog boxes are set by value to the standard's three catalog pks, so each one
            // shows the catalog whose value matches.
            xcboPROJECTNEW_STANDARD_CatalogSection.SelectedValue = standard.SectionCatalogPk;
            xcboPROJECTNEW_STANDARD_CatalogLateral.SelectedValue = standard.LateralCatalogPk;
            xcboPROJECTNEW_STANDARD_CatalogManhole.SelectedValue = standard.ManholeCatalogPk;

            // Takes the first relation of the section catalog as the template to start from. If
            // that catalog has no relations, all three template boxes keep whatever their new
            // binding selected.
            TORLATIX.WinCan.SystemCache.CatalogTemplateRelation catAndTempRelForCurrentCat = m_CatalogAndTemplates.Where(x => x.CatalogPk == standard.SectionCatalogPk).FirstOrDefault();
            if (catAndTempRelForCurrentCat != null)
            {
                //selecting the section template also selects the matching lateral and manhole templates, falling back to the first one of the standard
                xcboPROJECTNEW_STANDARD_TemplateSection.SelectedValue = catAndTempRelForCurrentCat.TemplatePk;
                // Example: if the section template pk T is also listed in LateralTemplates, the
                // lateral box selects T. Otherwise it selects the first lateral template. If the
                // list is empty, the selection is left as it is.
                if (standard.LateralTemplates.Contains(catAndTempRelForCurrentCat.TemplatePk))
                {
                    xcboPROJECTNEW_STANDARD_TemplateLateral.SelectedValue = catAndTempRelForCurrentCat.TemplatePk;
                }
                else if (standard.LateralTemplates.Count > 0)
                {
                    xcboPROJECTNEW_STANDARD_TemplateLateral.SelectedValue = standard.LateralTemplates.First();
                }

                // Manhole selection follows the same rule as the lateral one, checked against
                // ManholeTemplates.
                if (standard.ManholeTemplates.Contains(catAndTempRelForCurrentCat.TemplatePk))
                {
                    xcboPROJECTNEW_STANDARD_TemplateManhole.SelectedValue = catAndTempRelForCurrentCat.TemplatePk;
                }
                else if (standard.ManholeTemplates.Count > 0)
                {
                    xcboPROJECTNEW_STANDARD_TemplateManhole.SelectedValue = standard.ManholeTemplates.First();
                }
            }
        }

        #endregion

        #endregion

        #region Manhole Parts

        /// <summary>
        /// Rebuilds the checklist in the order of AllManholeParts, showing each part's value. Keys
        /// in RequiredParts are always shown Indeterminate, whatever the preset holds. Other keys
        /// are Checked only when the selected preset's GetAllParts contains them. With no preset
        /// selected, every optional part is unchecked. RequiredParts must be non-null before this
        /// runs.
        /// </summary>
        private void UpdateManholePartsList()
        {
            LOGIC.ManholePreset currentPreset = (LOGIC.ManholePreset)boxPresets.SelectedItem;
            checkedListManholeParts.Items.Clear();
            foreach (KeyValuePair<string, string> part in ManholeWizardDialog.AllManholeParts)
            {
                if (RequiredParts.Contains(part.Key)) checkedListManholeParts.Items.Add(part.Value, CheckState.Indeterminate);
                else
                {
                    if (currentPreset != null && currentPreset.GetAllParts() != null && currentPreset.GetAllParts().Contains(part.Key)) checkedListManholeParts.Items.Add(part.Value, CheckState.Checked);
                    else checkedListManholeParts.Items.Add(part.Value);
                }
            }
        }

        #endregion

        #region Presets Box

        /// <summary>
        /// Clears and refills the box, so any previous selection is lost. A null or empty preset
        /// list leaves the box empty.
        /// </summary>
        private void UpdatePresetsBox()
        {
            boxPresets.Items.Clear();
            boxPresets.DisplayMember = "Name";
            boxPresets.ValueMember = "Name";
            if (m_ManholePresets != null && m_ManholePresets.Count > 0)
            {
                foreach (LOGIC.ManholePreset manholePreset in m_ManholePresets)
                {
                    boxPresets.Items.Add(manholePreset);
                }
            }
        }

        /// <summary>
        /// The preset takes its name from the wizard dialog. Names are matched with ordinal,
        /// case-sensitive equality.
        /// </summary>
        public void SavePreset(object sender, EventArgs e)
        {
            CurrentPreset.Name = m_WizardDialog.GetPresetName();
            DialogResult dRes;
            foreach (LOGIC.ManholePreset m_ManholePreset in m_ManholePresets)
            {
                if (m_ManholePreset.Name == CurrentPreset.Name)
                {
                    dRes = MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.VXWizardPanels", "wizard.msg.is.already.an.existing.preset", "The preset '{0}' already exists.\nDo you want to override it ?", CurrentPreset.Name), TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    // Declining the overwrite leaves both the list and the file untouched.
                    if (dRes != DialogResult.Yes) return;
                    m_ManholePresets.Remove(m_ManholePreset);
                    // Leaving the loop right after Remove is required, because going on with a
                    // foreach over a list just changed would throw.
                    break;
                }
            }
            // A new ManholePreset built from CurrentPreset is appended, so an overwritten preset
            // moves to the end of the list. The whole list is then written out and the box
            // refilled.
            m_ManholePresets.Add(new LOGIC.ManholePreset(CurrentPreset));
            LOGIC.ManholePreset.WriteToPresetsFile(m_ManholePresets.ToArray());
            UpdatePresetsBox();
        }

        /// <summary>
        /// Fills the summary with inlets and outlets, then one row per part. Every part row carries
        /// the same label.
        /// </summary>
        private void SetSummaryNODENEW()
        {
            //select summary information to display
            m_WizardDialog.ClearSummaryTable();
            m_WizardDialog.AddInfoToSummaryTable(Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "wizard.panel.summary.inlets", "Eingänge:"), CurrentPreset.NumberOfInlets.ToString());
            m_WizardDialog.AddInfoToSummaryTable(Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "wizard.panel.summary.outlets", "Ausgänge:"), CurrentPreset.NumberOfOutlets.ToString());
            foreach (string part in CurrentPreset.GetAllParts())
            {
                m_WizardDialog.AddInfoToSummaryTable(Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "wizard.panel.summary.manhole.parts", "Bauteile:"), part);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// SelectedItem is null after UpdatePresetsBox clears the items, so that case is ignored.
        /// </summary>
        private void BoxPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            LOGIC.ManholePreset currentPreset = (LOGIC.ManholePreset)boxPresets.SelectedItem;
            if (currentPreset == null) return;
            // NumericUpDown.Value throws if the preset's count lies outside the control's Minimum
            // and Maximum.
            numUpDownInlets.Value = currentPreset.NumberOfInlets;
            numUpDownOutlets.Value = currentPreset.NumberOfOutlets;
            SetPresetPreviewTable(currentPreset);

            UpdateManholePartsList();
            // The virtual preset, recognised by its translated name, never enables deletion. This
            // handler only enables the button and never disables it.
            if (!currentPreset.Name.Equals(Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "wizard.preset.virtual", "is being used as a definition from the currently selected element.")))
                btnDeletePreset.Enabled = true;

            // The 3D view is optional and is only updated when it exists.
            if (manhole3DControl != null)
                manhole3DControl.ShowDefaultManhole(currentPreset);
        }

        /// <summary>
        /// Deleting writes the list even when the selected preset was not in it. After a delete,
        /// the box is refilled, the preview emptied through the no-argument call and the button
        /// disabled.
        /// </summary>
        private void BtnDeletePreset_Click(object sender, EventArgs e)
        {
            if (m_ManholePresets == null || m_ManholePresets.Count < 1) return;
            LOGIC.ManholePreset currentPreset = (LOGIC.ManholePreset)boxPresets.SelectedItem;
            // Having no selection or the virtual preset disables the button instead of deleting
            // anything.
            if (currentPreset == null || currentPreset.Name.Equals(Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "wizard.preset.virtual", "is being used as a definition from the currently selected element.")))
            {
                btnDeletePreset.Enabled = false;
                return;
            }
            else
            {
                if (m_ManholePresets.Contains(currentPreset))
                {
                    m_ManholePresets.Remove(currentPreset);
                }
                LOGIC.ManholePreset.WriteToPresetsFile(m_ManholePresets.ToArray());
                UpdatePresetsBox();
                SetPresetPreviewTable();
                btnDeletePreset.Enabled = false;
            }
        }

        #endregion

        /// <summary>
        /// These properties pass values straight to their fields with no checks. Null can be stored
        /// in any of them.
        /// </summary>
        public LOGIC.ManholePreset CurrentPreset
        {
            get { return m_CurrentPreset; }
            set { m_CurrentPreset = value; }
        }

        public List<string> RequiredParts
        {
            get { return m_RequiredParts; }
            set { m_RequiredParts = value; }
        }

        public WCProject WCProject
        {
            get { return m_WCProject; }
            set { m_WCProject = value; }
        }

        public SYSTPL Template
        {
            get { return m_Template; }
            set { m_Template = value; }
        }

        public object CurrentObject
        {
            get { return m_CurrentObject; }
            set { m_CurrentObject = value; }
        }

        /// <summary>
        /// Creates the preview table with the fixed column names that AddInfoToPreviewTable writes
        /// to. The grid shows the headers from m_PreviewTitle1 and m_PreviewTitle2 instead. Columns
        /// are sized once to their content, then set to fill the grid width.
        /// </summary>
        private void LoadPreviewPanelSpecification()
        {
            m_Preview = new System.Data.DataTable();
            m_Preview.Columns.Add("Einstellung");
            m_Preview.Columns.Add("Wert");
            dataGridPreview.DataSource = m_Preview;
            dataGridPreview.Columns[0].HeaderText = m_PreviewTitle1;
            dataGridPreview.Columns[1].HeaderText = m_PreviewTitle2;
            dataGridPreview.AutoResizeColumns();
            dataGridPreview.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        private void AddInfoToPreviewTable(string setting, string value)
        {
            System.Data.DataRow row = m_Preview.NewRow();
            row["Einstellung"] = setting;
            row["Wert"] = value;
            m_Preview.Rows.Add(row);
        }

        /// <summary>
        /// Existing rows are always cleared first, so calling this with no preset just empties the
        /// preview. Rows are added in this order: inlets, outlets, then one row per part.
        /// </summary>
        private void SetPresetPreviewTable(LOGIC.ManholePreset preset = null)
        {
            if (m_Preview.Rows != null && m_Preview.Rows.Count > 0)
                m_Preview.Rows.Clear();
            if (preset == null) return;

            AddInfoToPreviewTable(Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "wizard.panel.summary.inlets", "Eingänge:"), preset.NumberOfInlets.ToString());
            AddInfoToPreviewTable(Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "wizard.panel.summary.outlets", "Ausgänge:"), preset.NumberOfOutlets.ToString());
            foreach (string part in preset.GetAllParts())
            {
                AddInfoToPreviewTable(Translation.Txt("TORLATIX.App.WinCan.VX.VXWizardPanels", "wizard.panel.summary.manhole.parts", "Bauteile:"), part);
            }
        }

        #region Preview

        public System.Guid GetResultCreatedProjectPk
        {
            get { return m_ResultCreatedProjectPk; }
        }

        #endregion

        /// <summary>
        /// Standard dispose pattern: components are released only on an explicit Dispose, not from
        /// a finalizer, and the base Form is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
