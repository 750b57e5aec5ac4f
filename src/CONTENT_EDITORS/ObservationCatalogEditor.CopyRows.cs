/*
 * Handles the size buttons and formula input buttons of the rating editors, and duplicates catalog
 * rows together with their dependent rows. The four size handlers share m_editorRatSize as a
 * toggle, where 0 means none and 1 to 4 select the pressed editor; SizeScoreTab runs after each
 * change. The input-button handler opens a code-mask or formula dialog and writes the confirmed
 * text back into a rating input. The copy methods form a chain: CopyProfile creates a new profile
 * and catalog row, then copies list classes (with their list items) and columns; CopyCodeClass
 * copies base codes, whose parameters and extension rows are copied in turn. Each copy method
 * brackets its work with ShowProgress(text, 0) and ShowProgress("", -1), and counts a caught
 * exception in m_copyErrCounter instead of rethrowing it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.WinCan;
using TORLATIX.WinCan.UI;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        // ********************************************************************
        // ********************** RATING CUSTOM EVENT HANDLERS ****************

        private void editorRating_ToolStripButtonClick(object sender, ToolStripButton button)
        {
            // Only the size button of editorRating acts; other toolbar buttons are ignored here.
            if (button == editorRating.toolButtonSize)
            {
                // Pressing the button again restores the default: with m_editorRatSize at 1 it
                // becomes 0, and from any other value (for example 3) it becomes 1, so switching
                // directly from one editor to another takes one click.
                if (m_editorRatSize == 1) m_editorRatSize = 0;
                else m_editorRatSize = 1;

                // Called on every toggle so the layout can follow the new m_editorRatSize value.
                SizeScoreTab();
            }
        }

        /// <summary>
        /// Same toggle as editorRating's size button, using the value 2 for editorRatObj.
        /// </summary>
        private void editorRatObj_ToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorRatObj.toolButtonSize)
            {
                if (m_editorRatSize == 2) m_editorRatSize = 0;
                else m_editorRatSize = 2;

                SizeScoreTab();
            }
        }

        /// <summary>
        /// Same toggle using the value 3 for editorRatOvr.
        /// </summary>
        private void editorRatOvr_ToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorRatOvr.toolButtonSize)
            {
                if (m_editorRatSize == 3) m_editorRatSize = 0;
                else m_editorRatSize = 3;

                SizeScoreTab();
            }
        }

        /// <summary>
        /// Same toggle using the value 4 for editorRatParam.
        /// </summary>
        private void editorRatParam_ToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorRatParam.toolButtonSize)
            {
                if (m_editorRatSize == 4) m_editorRatSize = 0;
                else m_editorRatSize = 4;

                SizeScoreTab();
            }
        }

        /// <summary>
        /// Chooses a dialog from the name of the input whose button was pressed; an input with any
        /// other name does nothing. In every branch the dialog receives the catalog data set, the
        /// profile row currently selected in editorProfile, and the rating row being edited.
        /// Results are written back only when the dialog returns OK.
        /// </summary>
        private void editorRating_OnInputButtonClick(object sender, BaseInput input, DataRow row)
        {
            // CodeMask editor button pressed -> open editor produce codemask
            if (input.Name == "FORMULA_TEXT_MASK")
            {
                CatalogEditorEditCodeMask dlg = new CatalogEditorEditCodeMask("Kennzahlenkatalog: Kódmaszk");
                dlg.CatalogBase = this.CatalogBase;
                dlg.CurrentProfile = editorProfile.CurrentRow;
                dlg.RatingFormula = row;
                if (dlg.ShowDialog(ShowMode.PARENT_FORM_CENTER, PresetMode.STANDARD, ProgramConfig) == DialogResult.OK)
                {
                    // The code mask goes into the input at index 6 of m_ratingCols, not into the
                    // input that was clicked, so this depends on the fixed order of m_ratingCols.
                    m_ratingCols[6].Input.Text = dlg.textTextCodeMask.Text;
                    editorRating.Update();
                }
            }


            // Formula editor button pressed -> open editor produce grade and score expressions
            else if (input.Name == "FORMULA_GRADE" || input.Name == "FORMULA_SCORE")
            {
                CatalogEditorEditFormula dlg = new CatalogEditorEditFormula("Kennzahlenkatalog: Formel");
                dlg.CatalogBase = this.CatalogBase;
                dlg.CurrentProfile = editorProfile.CurrentRow;
                dlg.RatingFormula = row;
                if (dlg.ShowDialog(ShowMode.ASSIGNED_SCREEN_CENTER, PresetMode.STANDARD, ProgramConfig) == DialogResult.OK)
                {
                    // Both formulas come back from one dialog and go into the inputs at indexes 9
                    // and 10, whichever of the two buttons was pressed.
                    m_ratingCols[9].Input.Text = dlg.textGradeFormula.Text;
                    m_ratingCols[10].Input.Text = dlg.textScoreFormula.Text;
                    editorRating.Update();
                }
            }


            // Formula editor button pressed -> open editor produce object, overall or parameter expressions
            else if (input.Name == "FORMULA_OBJ" || input.Name == "FORMULA_OVR" || input.Name == "FORMULA_PARAM")
            {
                CatalogEditorEditFormula dlg = new CatalogEditorEditFormula("Kennzahlenkatalog: Formel");
                dlg.CatalogBase = this.CatalogBase;
                dlg.CurrentProfile = editorProfile.CurrentRow;
                dlg.RatingFormula = row;
                if (dlg.ShowDialog(ShowMode.CENTER_OWNER_CENTER, PresetMode.STANDARD, ProgramConfig) == DialogResult.OK)
                {
                    // The result goes into the clicked input itself. All three secondary rating
                    // editors are then updated because this input may belong to any one of them.
                    input.Text = dlg.textFormula.Text;
                    editorRatObj.Update();
                    editorRatOvr.Update();
                    editorRatParam.Update();
                }
            }
        }

        // ********************** END RATING CUSTOM EVENT HANDLERS ************
        // ********************************************************************




        #region COPY/RESTORE HANDLERS
        /// <summary>
        /// Copy selected profile and its childs.
        /// </summary>
        /// <param name="cpx">The row of profile to duplicate.</param>
        void CopyProfile(DataRow cpx)
        {
            // If either value is null, nothing is copied and no progress is shown.
            if ((cpx != null) && (m_currentCatalog != null))
            {
                ShowProgress("Profiltabelle duplizieren", 0);

                try
                {
                    // The old GUID is kept so that the child rows of the source profile can be
                    // found by their PROFILE_GUID_REF after the copy has received a new GUID.
                    object oldProfileGuid = cpx["PROFILE_GUID"];
                    object newProfileGuid = System.Guid.NewGuid();


                    // create new profile row and copy/set all contents
                    DataRow profile = this.CatalogBase.Tables["CODE_CATALOG_PROFILES"].NewRow();
                    // Cloning the value array copies every column of the source row. The identity,
                    // link, time and name fields are then overwritten so the copy does not collide
                    // with the original.
                    profile.ItemArray = (object[])cpx.ItemArray.Clone();
                    profile["PROFILE_GUID"] = newProfileGuid;
                    profile["PROFILE_ID_REF"] = Guid.NewGuid();
                    // The catalog link is set to the same new GUID as PROFILE_GUID, which matches
                    // the PROFILE_GUID of the catalog row created below.
                    profile["PROFILE_CAT_LINK_REF"] = newProfileGuid;
                    profile["PROFILE_SAVE_TIME"] = editorProfile.TimeStamp();
                    // The current save time comes from the editor's TimeStamp, while the old save
                    // time is set to the local clock.
                    profile["PROFILE_SAVE_TIME_OLD"] = DateTime.Now;
                    profile["PROFILE_NAME"] = "Kopie von " + cpx["PROFILE_NAME"];


                    // create new catalog row and copy/set all contents
                    DataRow catalog = this.CatalogBase.Tables["CODE_CATALOG"].NewRow();
                    // The catalog row is built field by field rather than cloned. Its name,
                    // description and file fields are taken from the new profile row, so it also
                    // carries the "Kopie von" prefix.
                    catalog["PROFILE_GUID"] = newProfileGuid;
                    catalog["PROFILE_NAME"] = profile["PROFILE_NAME"];
                    catalog["CATALOG_NAME"] = profile["CATALOG_NAME"];
                    catalog["CATALOG_DESCRIPTION"] = profile["CATALOG_DESCRIPTION"];
                    catalog["PROFILE_FILENAME"] = profile["PROFILE_FILENAME"];
                    catalog["PROFILE_SAVE_TIME_OLD"] = profile["PROFILE_SAVE_TIME_OLD"];
                    catalog["MAJOR_VERSION"] = profile["MAJOR_VERSION"];
                    catalog["MAX_INT_SIZE"] = this.editorProfile.MaxInt("MAX_INT_SIZE");
                    catalog["WIN_VERSION"] = this.editorProfile.SysData();
                    catalog["USER_NAME"] = System.DBNull.Value;
                    catalog["SAVE_TIME"] = this.editorProfile.TimeStamp();
                    // The catalog row is added before the profile row. AcceptChanges directly
                    // after each Add marks the new row Unchanged rather than Added in the
                    // DataTable's row-state tracking.
                    this.CatalogBase.Tables["CODE_CATALOG"].Rows.Add(catalog);
                    this.CatalogBase.Tables["CODE_CATALOG"].AcceptChanges();
                    this.CatalogBase.Tables["CODE_CATALOG_PROFILES"].Rows.Add(profile);
                    this.CatalogBase.Tables["CODE_CATALOG_PROFILES"].AcceptChanges();

                    // Runs once both new rows are in their tables and before any child row is
                    // copied.
                    Statistics();
                    AppendCATPRO();


                    // for all list classes of profile
                    DataRow[] listClasses = this.CatalogBase.Tables["CODE_LIST_CLASS"].Select("PROFILE_GUID_REF = '" + oldProfileGuid + "'");
                    foreach (DataRow listClass in listClasses)
                    {
                        // The catalog row is passed as the parent. CopyListClass reads only
                        // PROFILE_GUID from it, and that equals newProfileGuid, the same value the
                        // new profile row holds.
                        CopyListClass(listClass, catalog);
                    }


                    // for all columns of profile
                    DataRow[] columns = this.CatalogBase.Tables["CODE_COLUMN"].Select("PROFILE_GUID_REF = '" + oldProfileGuid + "'");
                    foreach (DataRow column in columns)
                    {
                        CopyColumn(column, catalog);
                    }
                }
                catch (System.Exception)
                {
                    m_copyErrCounter++;
                }

                // Reached after success and after a caught failure alike, because the catch does
                // not rethrow.
                ShowProgress("", -1);
            }
        }

        /// <summary>
        /// Copy selected list class and its childs.
        /// </summary>
        /// <param name="listClass">The row of list class to duplicate.</param>
        void CopyListClass(DataRow listClass, DataRow profile)
        {
            // The parent row only supplies PROFILE_GUID. With a null argument nothing is copied
            // and the error counter is not changed.
            if ((listClass != null) && (profile != null))
            {
                ShowProgress("Listentabelle duplizieren", 0);

                try
                {
                    object oldListClassGuid = listClass["LIST_CLASS_ID"];
                    object newListClassGuid = System.Guid.NewGuid();


                    // create new list class row and copy/set all contents
                    DataRow newListClass = CatalogBase.Tables["CODE_LIST_CLASS"].NewRow();
                    newListClass.ItemArray = (object[])listClass.ItemArray.Clone();
                    newListClass["LIST_CLASS_ID"] = newListClassGuid;
                    // The copy is attached to the new profile through its GUID. All other cloned
                    // fields stay as in the source list class.
                    newListClass["PROFILE_GUID_REF"] = profile["PROFILE_GUID"];
                    newListClass["TIMESTAMP_LIST_CLASS"] = this.editorListClass.TimeStamp();
                    CatalogBase.Tables["CODE_LIST_CLASS"].Rows.Add(newListClass);
                    CatalogBase.Tables["CODE_LIST_CLASS"].AcceptChanges();


                    // for all list items of list class
                    DataRow[] listItems = CatalogBase.Tables["CODE_LIST_ITEM"].Select("LIST_CLASS_REF = '" + oldListClassGuid + "'");
                    foreach (DataRow listItem in listItems)
                    {
                        CopyListItem(listItem, newListClass);
                    }
                }
                catch (System.Exception)
                {
                    m_copyErrCounter++;
                }

                ShowProgress("", -1);
            }
        }

        /// <summary>
        /// Copy selected list item.
        /// </summary>
        /// <param name="listItem">The row of list item to duplicate.</param>
        void CopyListItem(DataRow listItem, DataRow listClass)
        {
            // Leaf of the list-class branch: it copies one row and has no children to follow.
            if ((listItem != null) && (listClass != null))
            {
                ShowProgress("Listeneintrag duplizieren", 0);

                try
                {
                    object oldListItemGuid = listItem["LIST_ITEM_ID"];
                    object newListItemGuid = System.Guid.NewGuid();


                    // create new list item row and copy/set all contents
                    DataRow newListItem = CatalogBase.Tables["CODE_LIST_ITEM"].NewRow();
                    newListItem.ItemArray = (object[])listItem.ItemArray.Clone();
                    newListItem["LIST_ITEM_ID"] = newListItemGuid;
                    // The item is linked to the new list class row's LIST_CLASS_ID, which
                    // CopyListClass has just set to a fresh GUID.
                    newListItem["LIST_CLASS_REF"] = listClass["LIST_CLASS_ID"];
                    newListItem["TIMESTAMP_LIST_ITEM"] = this.editorListItem.TimeStamp();
                    CatalogBase.Tables["CODE_LIST_ITEM"].Rows.Add(newListItem);
                    CatalogBase.Tables["CODE_LIST_ITEM"].AcceptChanges();
                }
                catch (System.Exception)
                {
                    m_copyErrCounter++;
                }

                ShowProgress("", -1);
            }
        }

        /// <summary>
        /// Copy selected column.
        /// </summary>
        /// <param name="column">The row of column to duplicate.</param>
        void CopyColumn(DataRow column, DataRow profile)
        {
            // Leaf copy of a single column row. It has no dependent rows to follow.
            if ((column != null) && (profile != null))
            {
                ShowProgress("Spalte duplizieren", 0);

                try
                {
                    object oldColumnGuid = column["COLUMN_ID"];
                    object newColumnGuid = System.Guid.NewGuid();


                    // create new column row and copy/set all contents
                    DataRow newColumn = CatalogBase.Tables["CODE_COLUMN"].NewRow();
                    newColumn.ItemArray = (object[])column.ItemArray.Clone();
                    newColumn["COLUMN_ID"] = newColumnGuid;
                    // Only the profile link, id and timestamp differ from the source column.
                    newColumn["PROFILE_GUID_REF"] = profile["PROFILE_GUID"];
                    newColumn["TIMESTAMP_COLUMN"] = this.editorColumn.TimeStamp();
                    CatalogBase.Tables["CODE_COLUMN"].Rows.Add(newColumn);
                    CatalogBase.Tables["CODE_COLUMN"].AcceptChanges();
                }
                catch (System.Exception)
                {
                    m_copyErrCounter++;
                }

                ShowProgress("", -1);
            }
        }

        /// <summary>
        /// Copy selected code class and its childs.
        /// </summary>
        /// <param name="codeClass">The row of code class to duplicate.</param>
        void CopyCodeClass(DataRow codeClass, DataRow catalog)
        {
            // The catalog row supplies the PROFILE_GUID written into the new code class and passed
            // down to every base code and extension copied beneath it.
            if ((codeClass != null) && (catalog != null))
            {
                ShowProgress("Codetabelle duplizieren", 0);

                try
                {
                    object oldCodeClassGuid = codeClass["CODE_CLASS_ID"];
                    object newCodeClassGuid = System.Guid.NewGuid();


                    // create new code class row and copy/set all contents
                    DataRow newCodeClass = CatalogBase.Tables["CODE_CLASS"].NewRow();
                    newCodeClass.ItemArray = (object[])codeClass.ItemArray.Clone();
                    newCodeClass["CODE_CLASS_ID"] = newCodeClassGuid;
                    newCodeClass["PROFILE_GUID_REF"] = catalog["PROFILE_GUID"];
                    newCodeClass["TIMESTAMP_CODE_CLASS"] = this.editorObsClass.TimeStamp();
                    CatalogBase.Tables["CODE_CLASS"].Rows.Add(newCodeClass);
                    CatalogBase.Tables["CODE_CLASS"].AcceptChanges();

                    
                    // for all base codes of code class
                    DataRow[] baseCodes = CatalogBase.Tables["CODE_BASE"].Select("CODE_CLASS_REF = '" + oldCodeClassGuid + "'");
                    foreach (DataRow baseCode in baseCodes)
                    {
                        // Each base code is attached to the new code class and to the same catalog
                        // row.
                        CopyBaseCode(baseCode, newCodeClass, catalog);
                    }
                }
                catch (System.Exception)
                {
                    m_copyErrCounter++;
                }

                ShowProgress("", -1);
            }
        }

        /// <summary>
        /// Copy selected base code and its childs.
        /// </summary>
        /// <param name="baseCode">The row of base code to duplicate.</param>
        void CopyBaseCode(DataRow baseCode, DataRow codeClass, DataRow catalog)
        {
            // All three rows are required: the new code class for CODE_CLASS_REF and the catalog
            // for PROFILE_GUID_REF.
            if ((baseCode != null) && (codeClass != null) && (catalog != null))
            {
                ShowProgress("Code duplizieren", 0);

                try
                {
                    object oldBaseCode = baseCode["CODE_BASE_ID"];
                    object newBaseCode = System.Guid.NewGuid();


                    // create new base code row and copy/set all contents
                    DataRow newBaseCodeRow = CatalogBase.Tables["CODE_BASE"].NewRow();
                    newBaseCodeRow.ItemArray = (object[])baseCode.ItemArray.Clone();
                    newBaseCodeRow["CODE_BASE_ID"] = newBaseCode;
                    // The copy points to the new code class and the new profile; its remaining
                    // fields come from the clone.
                    newBaseCodeRow["CODE_CLASS_REF"] = codeClass["CODE_CLASS_ID"];
                    newBaseCodeRow["PROFILE_GUID_REF"] = catalog["PROFILE_GUID"];
                    newBaseCodeRow["TIMESTAMP_CODE_BASE"] = this.editorObsBC.TimeStamp();
                    CatalogBase.Tables["CODE_BASE"].Rows.Add(newBaseCodeRow);
                    CatalogBase.Tables["CODE_BASE"].AcceptChanges();


                    // copy parameters of base code
                    CopyBaseCodeParam(baseCode, newBaseCodeRow, catalog);


                    // for all extensions 1 of base code
                    DataRow[] extension1s = CatalogBase.Tables["CODE_EXT1"].Select("CODE_BASE_REF = '" + oldBaseCode + "'");
                    foreach (DataRow extension1 in extension1s)
                    {
                        CopyExtension1(extension1, newBaseCodeRow, catalog);
                    }
                }
                catch (System.Exception)
                {
                    m_copyErrCounter++;
                }

                ShowProgress("", -1);
            }
        }

        /// <summary>
        /// Copy selected extension1 and its childs.
        /// </summary>
        /// <param name="extension1">The row of extension1 to duplicate.</param>
        void CopyExtension1(DataRow extension1, DataRow baseCode, DataRow catalog)
        {
            // Besides the source extension, this needs the new base code row and the catalog row,
            // whose ids are written into the copy.
            if ((extension1 != null) && (baseCode != null) && (catalog != null))
            {
                ShowProgress("Code duplizieren", 0);

                try
                {
                    object oldExtension = extension1["CODE_EXT1_ID"];
                    object newExtension = System.Guid.NewGuid();


                    // create new extension 1 row and copy/set all contents
                    DataRow newExt1 = CatalogBase.Tables["CODE_EXT1"].NewRow();
                    newExt1.ItemArray = (object[])extension1.ItemArray.Clone();
                    newExt1["CODE_EXT1_ID"] = newExtension;
                    // The copy is linked to the new base code's CODE_BASE_ID and to the new
                    // profile GUID.
                    newExt1["CODE_BASE_REF"] = baseCode["CODE_BASE_ID"];
                    newExt1["PROFILE_GUID_REF"] = catalog["PROFILE_GUID"];
                    newExt1["TIMESTAMP_CODE_EXT1"] = this.editorObsExt1.TimeStamp();
                    CatalogBase.Tables["CODE_EXT1"].Rows.Add(newExt1);
                    CatalogBase.Tables["CODE_EXT1"].AcceptChanges();


                    // copy parameters of extension 1
                    CopyCharExtParam(extension1, newExt1, catalog);


                    // for all extensions 2 of extension 1
                    DataRow[] extension2s = this.CatalogBase.Tables["CODE_EXT1"].Select("CODE_PARENT_EXT_REF = '" + oldExtension + "'");
                    foreach (DataRow extension2 in extension2s)
                    {
                        // Each nested extension is copied under newExt1, with the new base code
                        // and catalog passed along for its references.
                        CopyExtension2(extension2, newExt1, baseCode, catalog);
                    }
                }
                catch (System.Exception)
                {
                    m_copyErrCounter++;
                }

                ShowProgress("", -1);
            }
        }
        #endregion COPY/RESTORE HANDLERS
    }
}
