/*
 * Validates the record being edited in the grid before it is saved, and sets the translated texts,
 * tooltips and icons of the list and edit commands. grdEdit_BeforeSave is the entry point. Unless
 * validation failures are ignored, it validates this container's record through ValidateEditRecord
 * and then the record of the paired container: node with node inspection, section with section
 * inspection. It cancels the save if either check fails. ValidateEditRecord chooses checks by the
 * current template key and the record's exact type: it first requires all mandatory fields, then
 * calls per-type validators. Those validators collect messages, mark the offending column headers
 * to blink, and show one combined warning unless silent is set.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.RESOURCEPOOL;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Unfolding;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer : UserControl
    {
        //
        // Methods:
        //
        private void InitializeLanguage()
        {
            // Each text is looked up by the control's type scope and the item's Name. The third
            // argument differs per item: an icon key for the menu items and the label's current
            // text for lblNoRecords.
            contextMenuEdit_Cancel.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", contextMenuEdit_Cancel.Name, "torlatix16_cancel");
            contextMenuEdit_Save.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", contextMenuEdit_Save.Name, "torlatix16_check");
            contextMenuList_New.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", contextMenuList_New.Name, "torlatix16_card_new");
            contextMenuList_Wizard.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", contextMenuList_Wizard.Name, "torlatix16_wand");
            contextMenuList_Edit.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", contextMenuList_Edit.Name, "torlatix16_card_edit");
            contextMenuList_Cut.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", contextMenuList_Cut.Name, "torlatix16_card_cut");
            contextMenuList_Copy.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", contextMenuList_Copy.Name, "torlatix16_card_copy");
            contextMenuList_Paste.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", contextMenuList_Paste.Name, "torlatix16_card_paste");
            contextMenuList_Delete.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", contextMenuList_Delete.Name, "torlatix16_card_remove");
            lblNoRecords.Text = Core.Translation.Txt("TORLATIX.App.WinCan.VX.GridContainer", lblNoRecords.Name, lblNoRecords.Text);

            // Tooltip:
            m_ToolTip = new ToolTip();
            // Tooltips reuse the menu texts translated above, so they must be set after
            // translation. Each toolbar button gets the tooltip of the menu item with the same
            // action.
            m_ToolTip.SetToolTip(cmdListNew, contextMenuList_New.Text);
            m_ToolTip.SetToolTip(cmdListWizard, contextMenuList_Wizard.Text);
            m_ToolTip.SetToolTip(cmdListEdit, contextMenuList_Edit.Text);
            m_ToolTip.SetToolTip(cmdListCut, contextMenuList_Cut.Text);
            m_ToolTip.SetToolTip(cmdListCopy, contextMenuList_Copy.Text);
            m_ToolTip.SetToolTip(cmdListPaste, contextMenuList_Paste.Text);
            m_ToolTip.SetToolTip(cmdListDelete, contextMenuList_Delete.Text);
            m_ToolTip.SetToolTip(cmdEditSave, contextMenuEdit_Save.Text);
            m_ToolTip.SetToolTip(cmdEditCancel, contextMenuEdit_Cancel.Text);

            // Icons: 
            contextMenuList_New.Image = ImageResources.ButtonIcon16x16("torlatix16_card_new");
            // The button is given the same Image object that was just loaded for the menu item, so
            // the menu and the toolbar show one icon from a single lookup. The same pairing
            // repeats for every command below.
            cmdListNew.Appearance.Image = contextMenuList_New.Image;

            contextMenuList_Wizard.Image = ImageResources.ButtonIcon16x16("torlatix16_wand");
            cmdListWizard.Appearance.Image = contextMenuList_Wizard.Image;

            contextMenuList_Edit.Image = ImageResources.ButtonIcon16x16("torlatix16_card_edit");
            cmdListEdit.Appearance.Image = contextMenuList_Edit.Image;

            contextMenuList_Cut.Image = ImageResources.ButtonIcon16x16("torlatix16_card_cut");
            cmdListCut.Appearance.Image = contextMenuList_Cut.Image;

            contextMenuList_Copy.Image = ImageResources.ButtonIcon16x16("torlatix16_card_copy");
            cmdListCopy.Appearance.Image = contextMenuList_Copy.Image;

            contextMenuList_Paste.Image = ImageResources.ButtonIcon16x16("torlatix16_card_paste");
            cmdListPaste.Appearance.Image = contextMenuList_Paste.Image;

            contextMenuList_Delete.Image = ImageResources.ButtonIcon16x16("torlatix16_card_remove");
            cmdListDelete.Appearance.Image = contextMenuList_Delete.Image;

            contextMenuEdit_Save.Image = ImageResources.ButtonIcon16x16("torlatix16_check");
            cmdEditSave.Appearance.Image = contextMenuEdit_Save.Image;

            contextMenuEdit_Cancel.Image = ImageResources.ButtonIcon16x16("torlatix16_cancel");
            cmdEditCancel.Appearance.Image = contextMenuEdit_Cancel.Image;
        }

        private void grdEdit_AfterSave(GridEdit.EditRecordEventArgs e)
        {

        }

        /// <summary>
        /// Returns whether the record passes the checks for the active template. When e is null it
        /// builds the arguments from grdEdit's current edit, which is how a paired container is
        /// validated from another container's BeforeSave.
        /// </summary>
        public bool ValidateEditRecord(GridEdit.EditRecordEventArgs e = null, bool silent = false)
        {
            bool success = false;

            #region Validation-MACP6

            bool isSectionInspection = false;
            if (e == null)
            {
                e = grdEdit.CreateEditRecordEventArgs();
            }
            // Type matching below compares exact runtime types with ==, so only records whose type
            // is exactly one of the listed entity types get type-specific checks; any other type
            // passes.
            Type rType = e.Record.GetType();

            // MACP6:
            switch (m_Template.TPL_Key.Trim().ToUpper())
            {
                case "MACP6-67_1EMPFMUNDW1B1":
                case "MACP6-67_1SCHESSTATE4B":
                case "MACP6-67_1EMPFMUNDW1CENGL":
                case "MACP6-67_1SCHESSTATE4CENGL":
                    // Set from whether the normalized key contains INSP, and passed only to the
                    // part and entry validators of this group.
                    isSectionInspection = m_Template.TPL_Key.Trim().ToUpper().Contains("INSP");
                    // Mandatory fields are checked first, and a gap stops further validation with
                    // success left false. The silent flag only reaches the per-type validators, so
                    // this warning is shown either way.
                    if (!e.AllMandatoryFieldsFilled)
                    {
                        MessageBox.Show("Es sind nicht alle Pflichtfelder ausgefüllt!", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (e.NextRequiredColumn != null)
                        {
                            // The first unfilled required column is marked to blink and the blink
                            // timer is created or set, drawing the user to that column.
                            this.AddBlinkingHeader(e.NextRequiredColumn);
                            TimerBlinkHeaders_Create_Set();
                        }
                    } 
                    else if (rType == typeof(NODE))
                    {
                        success = Validate_NODE_MACP6_LEVEL1(e, silent);
                    }
                    else if (rType == typeof(NODINSP))
                    {
                        success = Validate_NODINSP_MACP6_LEVEL1(e, silent);
                    }
                    else if (rType == typeof(NODPART))
                    {
                        success = Validate_NODPART_MACP6_LEVEL1(e, silent, isSectionInspection);
                    }
                    else if (rType == typeof(NODENTRY))
                    {
                        success = Validate_NODENTRY_MACP6_LEVEL1(e, silent, isSectionInspection);
                    }
                    else
                    {
                        // Record types without a validator in this group are accepted.
                        success = true;
                    }
                    break;

                case "MACP6-85_1EMPFMUNDW2B1":
                case "MACP6-85_1SCHESSTATE4SCHBW":
                    if (!e.AllMandatoryFieldsFilled)
                    {
                        MessageBox.Show("Es sind nicht alle Pflichtfelder ausgefüllt!", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (e.NextRequiredColumn != null)
                        {
                            this.AddBlinkingHeader(e.NextRequiredColumn);
                            TimerBlinkHeaders_Create_Set();
                        }
                    }
                    else if (rType == typeof(NODE))
                    {
                        // This group runs the level 2 validators for nodes and node inspections
                        // only.
                        success = Validate_NODE_MACP6_LEVEL2(e, silent);
                    }
                    else if (rType == typeof(NODINSP))
                    {
                        success = Validate_NODINSP_MACP6_LEVEL2(e, silent);
                    }
                    else
                    {
                        success = true;
                    }
                    break;




                case "MACP6-85_1EMPFMUNDW2CENGL":
                case "MACP6-85_1SCHESSTATE4CENGL":
                    if (!e.AllMandatoryFieldsFilled)
                    {
                        MessageBox.Show("Es sind nicht alle Pflichtfelder ausgefüllt!", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (e.NextRequiredColumn != null)
                        {
                            this.AddBlinkingHeader(e.NextRequiredColumn);
                            TimerBlinkHeaders_Create_Set();
                        }
                    }
                    else if (rType == typeof(SECTION))
                    {
                        // This group and the next both validate sections and section inspections,
                        // each with its own pair of validators.
                        success = Validate_SECTION_LACP6(e, silent);
                    }
                    else if (rType == typeof(SECINSP))
                    {
                        success = Validate_SECINSP_LACP6(e, silent);
                    }
                    else
                    {
                        success = true;
                    }
                    break;

                case "MACP6-9_1EMPFMUNDW3B3":
                case "MACP6-9_1SCHESSTATE5AB":
                case "MACP6-9_1EMPFMUNDW3CENGL":
                    if (!e.AllMandatoryFieldsFilled)
                    {
                        MessageBox.Show("Es sind nicht alle Pflichtfelder ausgefüllt!", TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (e.NextRequiredColumn != null)
                        {
                            this.AddBlinkingHeader(e.NextRequiredColumn);
                            TimerBlinkHeaders_Create_Set();
                        }
                    } 
                    else if (rType == typeof(SECTION))
                    {
                        success = Validate_SECTION_PACP6(e, silent);
                    }
                    else if (rType == typeof(SECINSP))
                    {
                        success = Validate_SECINSP_PACP6(e, silent);
                    }
                    else
                    {
                        success = true;
                    }
                    break;

                default:
                    // Template nicht gelistet, keine Prüfung!
                    success = true;
                    break;
            }
            #endregion

            return success;
        }

        /// <summary>
        /// Runs before grdEdit saves, and setting e.Cancel stops the save. When
        /// m_IgnoreValidationFailures is true, nothing is checked and the save goes ahead.
        /// </summary>
        private void grdEdit_BeforeSave(GridEdit.EditRecordEventArgs e)
        {

            if (m_IgnoreValidationFailures == true)
            {

            }
            else
            {
                bool success = false;
                GridContainer gc = null;

                // Gets the container of the paired entity type for the same project and parent
                // form, so a section is checked together with its inspection and a node with its
                // inspection. Other record types have no pair, and gc stays null.
                if (e.Record.GetType().Equals(typeof(SECTION)))
                {
                    gc = GetInstance(m_WCProject, typeof(SECINSP), this.ParentForm);
                }
                else if (e.Record.GetType().Equals(typeof(SECINSP)))
                {
                    gc = GetInstance(m_WCProject, typeof(SECTION), this.ParentForm);
                }
                else if (e.Record.GetType().Equals(typeof(NODE)))
                {
                    gc = GetInstance(m_WCProject, typeof(NODINSP), this.ParentForm);
                }
                else if (e.Record.GetType().Equals(typeof(NODINSP)))
                {
                    gc = GetInstance(m_WCProject, typeof(NODE), this.ParentForm);
                }

                // Validation is not silent here, so every warning reaches the user. A failure
                // starts the header blinking that the validators prepared.
                success = ValidateEditRecord(e, false);

                if (!success) StartBlinkHeaders();

                // The paired container is checked only after this record has passed. It receives
                // null arguments and builds them from its own edit state.
                if (success && gc != null)
                {
                    success = gc.ValidateEditRecord(null, false);
                    if (!success) StartBlinkHeaders();
                }


                if (!success)
                {
                    e.Cancel = true;
                }
            }
        }
        #region Validation

        #region Validations MACP6

        #region NODE
        /// <summary>
        /// Checks a node record against two rules. First, the column count, row count and remainder
        /// fields must all be set or all be empty. Second, at least one of the six cross-section
        /// flags must be true. Each failed rule adds a line to ret and marks its headers to blink.
        /// </summary>
        private bool Validate_NODE_MACP6_LEVEL1(GridEdit.EditRecordEventArgs e, bool silent = false)
        {
            bool success = false;
            string ret = "";

            GridColumn atbdH = e.AllColumns.Where(c => c.Header.Equals("ATBDH")).FirstOrDefault();
            GridColumn atbdV = e.AllColumns.Where(c => c.Header.Equals("ATBDV")).FirstOrDefault();
            GridColumn qs1 = e.AllColumns.Where(c => c.Header.Equals("QUERSCHN_1")).FirstOrDefault();
            GridColumn qs2 = e.AllColumns.Where(c => c.Header.Equals("QUERSCHN_2")).FirstOrDefault();
            GridColumn qs3 = e.AllColumns.Where(c => c.Header.Equals("QUERSCHN_3")).FirstOrDefault();
            GridColumn qs4 = e.AllColumns.Where(c => c.Header.Equals("QUERSCHN_4")).FirstOrDefault();
            GridColumn spalten = e.AllColumns.Where(c => c.Header.Equals("SPALTEN")).FirstOrDefault();
            GridColumn zeilen = e.AllColumns.Where(c => c.Header.Equals("ZEILEN")).FirstOrDefault();
            GridColumn rest = e.AllColumns.Where(c => c.Header.Equals("REST")).FirstOrDefault();

            // Uses the edited value when the cell changed and the stored value otherwise, so the
            // rules see the record as it would be saved.
            object atd = atbdH.ValueChanged ? atbdH.ValueNew : atbdH.ValueOriginal;
            object atw = atbdV.ValueChanged ? atbdV.ValueNew : atbdV.ValueOriginal;
            object qs1d = qs1.ValueChanged ? qs1.ValueNew : qs1.ValueOriginal;
            object qs2d = qs2.ValueChanged ? qs2.ValueNew : qs2.ValueOriginal;
            object qs3d = qs3.ValueChanged ? qs3.ValueNew : qs3.ValueOriginal;
            object qs4d = qs4.ValueChanged ? qs4.ValueNew : qs4.ValueOriginal;
            object sp = spalten.ValueChanged ? spalten.ValueNew : spalten.ValueOriginal;
            object ze = zeilen.ValueChanged ? zeilen.ValueNew : zeilen.ValueOriginal;
            object re = rest.ValueChanged ? rest.ValueNew : rest.ValueOriginal;

            // Database nulls in the flag columns become false, so the bool casts in the
            // cross-section check below can work on them.
            if (atd == DBNull.Value)
            {
                atd = false;
            }

            if (atw == DBNull.Value)
            {
                atw = false;
            }

            if (qs1d == DBNull.Value)
            {
                qs1d = false;
            }

            if (qs2d == DBNull.Value)
            {
                qs2d = false;
            }

            if (qs3d == DBNull.Value)
            {
                qs3d = false;
            }

            if (qs4d == DBNull.Value)
            {
                qs4d = false;
            }

            // Database nulls in the three count columns become null, so the all-or-none rule can
            // test them with plain null comparisons.
            if (sp == DBNull.Value)
            {
                sp = null;
            }

            if (ze == DBNull.Value)
            {
                ze = null;
            }

            if (re == DBNull.Value)
            {
                re = null;
            }

            if (sp != null || ze != null || re != null)
            {
                // The branches are chained, so at most one message is added, and all three headers
                // blink in every case. Example: columns 4 with rows and remainder empty gives the
                // column-count message. With all three fields set or all empty, no branch applies.
                if (sp != null && (ze == null || re == null))
                {
                    ret = ret + "Die Spalten-Anzahl wurde gesetzt. Bitte Zeilen-Anzahl und Rest-Abstand ebenso setzen!" + Environment.NewLine;
                    AddBlinkingHeader(spalten);
                    AddBlinkingHeader(zeilen);
                    AddBlinkingHeader(rest);
                    TimerBlinkHeaders_Create_Set();
                }

                else if (ze != null && (sp == null || re == null))
                {
                    ret = ret + "Die Zeilen-Anzahl wurde gesetzt. Bitte Spalten-Anzahl und Rest-Abstand ebenso setzen!" + Environment.NewLine;
                    AddBlinkingHeader(spalten);
                    AddBlinkingHeader(zeilen);
                    AddBlinkingHeader(rest);
                    TimerBlinkHeaders_Create_Set();
                }
                else if (re != null && (ze == null || sp == null))
                {
                    ret = ret + "Der Rest-Abstand wurde gesetzt. Bitte Zeilen und Spalten-Anzahl ebenso setzen!" + Environment.NewLine;
                    AddBlinkingHeader(spalten);
                    AddBlinkingHeader(zeilen);
                    AddBlinkingHeader(rest);
                    TimerBlinkHeaders_Create_Set();
                }
            }
            // Fires when every cross-section flag is false. Because DBNull already counts as
            // false, a record with no flags filled fails here.
            if ((bool)atd == false && (bool)atw == false && (bool)qs1d == false && (bool)qs2d == false && (bool)qs3d == false && (bool)qs4d == false)
            {
                ret = ret + "Kein Querschnitt angegeben!" + Environment.NewLine;
                AddBlinkingHeader(atbdH);
                AddBlinkingHeader(atbdV);
                AddBlinkingHeader(qs1);
                AddBlinkingHeader(qs2);
                AddBlinkingHeader(qs3);
                AddBlinkingHeader(qs4);
                TimerBlinkHeaders_Create_Set();
            }

            if (ret == "")
            {
                success = true;
            }
            else
            {
                // Drops the trailing newline and doubles the remaining ones, which puts a blank
                // line between messages. For example, two messages A and B, each ending in a
                // newline, become A, a blank line, then B.
                ret = ret.Substring(0, ret.Length - Environment.NewLine.Length);
                ret = ret.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);
                // With silent set, only the dialog is skipped; the headers were already marked to
                // blink above.
                if (!silent)
                {
                    MessageBox.Show(ret, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                success = false;
            }
            return success;
        }
        #endregion

        #region NODINSP
        /// <summary>
        /// Uses the same message collection and reporting steps as Validate_NODE_MACP6_LEVEL1, and
        /// returns true exactly when ret is empty.
        /// </summary>
        private bool Validate_NODINSP_MACP6_LEVEL1(GridEdit.EditRecordEventArgs e, bool silent = false)
        {
            bool success = false;
            string ret = "";

            if (ret == "")
            {
                success = true;
            }
            else
            {
                ret = ret.Substring(0, ret.Length - Environment.NewLine.Length);
                ret = ret.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);
                if (!silent)
                {
                    MessageBox.Show(ret, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                success = false;
            }
            return success;
        }
        #endregion

        #endregion

        #endregion
    }
}
