/*
 * These handlers serve a grid container that shows either section or node records or their
 * inspection records, which are linked in pairs (SECTION with SECINSP, NODE with NODINSP). Save
 * and Cancel from the edit context menu and from the edit buttons apply to the whole pair. The
 * other grid of the pair is looked up through GridContainer.GetInstance for the same project and
 * parent form. Saving goes parent first, then this grid, then the child, and stops at the first
 * parent-side failure. The list menu and list buttons forward to shared Execute methods, and a
 * context delete removes one linked record from the current observation.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Data.Objects.DataClasses;
using System.Data.Objects;

using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

using TORLATIX.Core;
using TORLATIX.WinCan;
using static TORLATIX.WinCan.Common;
using Environment = System.Environment;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Data.Extensions;
using static TORLATIX.WinCan.GridEdit;
using TORLATIX.WinCan.VX.Interfaces;
using TORLATIX.WinCan.VX.AssemblyAttributes;

using Application = TORLATIX.WinCan.Common.Application;

namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer : UserControl
    {
        #region "-> contextmenu edit"

        /// <summary>
        /// Checks that the three LACP6 distance columns of a section row are either all empty or
        /// all filled, and returns true when the row passes. The silent flag only suppresses the
        /// message box; the result is still false on error.
        /// </summary>
        private bool Validate_SECTION_LACP6(EditRecordEventArgs e, bool silent = false)
        {
            bool functionReturnValue = false;
            string strValidationError = "";

            // Each column is found by its MappingName among all columns of the edited record, so
            // renaming a mapping here or in the grid breaks the lookup.
            GridColumn columnLACP6_DIST = (from p in e.AllColumns where p.MappingName == "LACP6_DIST_NUMBER" select p).FirstOrDefault();
            GridColumn columnLACP6_FROM = (from p in e.AllColumns where p.MappingName == "LACP6_PIPE_LENGTH_FROM" select p).FirstOrDefault();
            GridColumn columnLACP6_TO = (from p in e.AllColumns where p.MappingName == "LACP6_PIPE_LENGTH_TO" select p).FirstOrDefault();

            object valueLACP6_DIST;
            // The value that counts is the edited one if the column changed, otherwise the stored
            // one, so a row is judged as it would look after saving.
            valueLACP6_DIST = columnLACP6_DIST.ValueChanged ? columnLACP6_DIST.ValueNew : columnLACP6_DIST.ValueOriginal;
            object valueLACP6_FROM;
            valueLACP6_FROM = columnLACP6_FROM.ValueChanged ? columnLACP6_FROM.ValueNew : columnLACP6_FROM.ValueOriginal;
            object valueLACP6_TO;
            valueLACP6_TO = columnLACP6_TO.ValueChanged ? columnLACP6_TO.ValueNew : columnLACP6_TO.ValueOriginal;

            // Database nulls arrive as DBNull.Value; turning them into null lets the single null
            // test below cover both kinds of empty.
            if (valueLACP6_DIST == DBNull.Value)
            {
                valueLACP6_DIST = null;
            }
            if (valueLACP6_FROM == DBNull.Value)
            {
                valueLACP6_FROM = null;
            }
            if (valueLACP6_TO == DBNull.Value)
            {
                valueLACP6_TO = null;
            }

            // A row with all three fields empty passes without any check. Otherwise the first
            // filled field in the order DIST, FROM, TO decides which message is shown. Example:
            // DIST=3, FROM=12.5, TO empty takes the first branch, because DIST is set and TO is
            // null.
            if (!(valueLACP6_DIST == null && valueLACP6_FROM == null && valueLACP6_TO == null))
            {
                // Only one of the three branches can run because they are chained with else-if, so
                // at most one message line is added per call.
                if (!(valueLACP6_DIST == null) && (valueLACP6_FROM == null || valueLACP6_TO == null))
                {
                    strValidationError = strValidationError + "Mit Distanzfeld \"LACP6_DIST_NUMBER\" muß auch \"LACP6_PIPE_LENGTH_FROM\" und \"LACP6_PIPE_LENGTH_TO\" gefüllt werden!" + Environment.NewLine;
                    // All three headers are queued for blinking, not only the empty ones, so the
                    // user sees the whole group that has to be filled together. The timer is set
                    // up after they are added.
                    AddBlinkingHeader(columnLACP6_DIST);
                    AddBlinkingHeader(columnLACP6_FROM);
                    AddBlinkingHeader(columnLACP6_TO);
                    TimerBlinkHeaders_Create_Set();
                }
                else if (!(valueLACP6_FROM == null) && (valueLACP6_DIST == null || valueLACP6_TO == null))
                {
                    strValidationError = strValidationError + "Mit Distanzfeld \"LACP6_PIPE_LENGTH_FROM\" muß auch \"LACP6_DIST_NUMBER\" und \"LACP6_PIPE_LENGTH_TO\" gefüllt werden!" + Environment.NewLine;
                    AddBlinkingHeader(columnLACP6_DIST);
                    AddBlinkingHeader(columnLACP6_FROM);
                    AddBlinkingHeader(columnLACP6_TO);
                    TimerBlinkHeaders_Create_Set();
                }
                else if (!(valueLACP6_TO == null) && (valueLACP6_DIST == null || valueLACP6_FROM == null))
                {
                    strValidationError = strValidationError + "Mit Distanzfeld \"LACP6_PIPE_LENGTH_TO\" muß auch \"LACP6_DIST_NUMBER\" und \"LACP6_PIPE_LENGTH_FROM\" gefüllt werden!" + Environment.NewLine;
                    AddBlinkingHeader(columnLACP6_DIST);
                    AddBlinkingHeader(columnLACP6_FROM);
                    AddBlinkingHeader(columnLACP6_TO);
                    TimerBlinkHeaders_Create_Set();
                }
            }

            if (strValidationError == "")
            {
                functionReturnValue = true;
            }
            else
            {
                // Each message ends with a newline, and the last one is cut off here. Any
                // remaining separators are then doubled so that several messages would appear as
                // separate paragraphs in the dialog.
                strValidationError = strValidationError.Substring(0, strValidationError.Length - Environment.NewLine.Length);
                strValidationError = strValidationError.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);
                if (!silent)
                {
                    MessageBox.Show(strValidationError, Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                functionReturnValue = false;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Has the same signature and the same way of turning collected errors into a result as
        /// Validate_SECTION_LACP6, for inspection rows.
        /// </summary>
        private bool Validate_SECINSP_LACP6(EditRecordEventArgs e, bool silent = false)
        {
            bool functionReturnValue = false;
            string strValidationError = "";

            // The error text is still empty at this point, so this branch is taken and the method
            // returns true.
            if (strValidationError == "")
            {
                functionReturnValue = true;
            }
            else
            {
                strValidationError = strValidationError.Substring(0, strValidationError.Length - Environment.NewLine.Length);
                strValidationError = strValidationError.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);
                if (!silent)
                {
                    MessageBox.Show(strValidationError, Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                functionReturnValue = false;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Cancels edits across the linked grids. When this grid shows inspections, the parent grid
        /// cancels first with cascade false, and this grid then cancels with cascade true. When
        /// this grid shows sections or nodes, it cancels with cascade false and then tells its
        /// inspection grid to cancel with cascade true.
        /// </summary>
        private void contextMenuEdit_Cancel_Click(object sender, EventArgs e)
        {
            bool cascade = false;
            if (m_DataType == typeof(SECINSP) || m_DataType == typeof(NODINSP))
            {
                GridContainer parent = null;
                if (m_DataType == typeof(SECINSP))
                {
                    parent = GridContainer.GetInstance(m_WCProject, typeof(SECTION), this.ParentForm);
                }
                else if (m_DataType == typeof(NODINSP))
                {
                    parent = GridContainer.GetInstance(m_WCProject, typeof(NODE), this.ParentForm);
                }
                parent.ExecuteCancel(false);
                cascade = true;
            }
            // For a SECTION or NODE grid, cascade is still false here, because only the inspection
            // branch above sets it.
            ExecuteCancel(cascade);
            cascade = true;
            if (m_DataType == typeof(SECTION) || m_DataType == typeof(NODE))
            {
                GridContainer child = null;
                if (m_DataType == typeof(SECTION))
                {
                    child = GridContainer.GetInstance(m_WCProject, typeof(SECINSP), this.ParentForm);
                }
                else if (m_DataType == typeof(NODE))
                {
                    child = GridContainer.GetInstance(m_WCProject, typeof(NODINSP), this.ParentForm);
                }
                // The child is always cancelled with cascade true, since it follows its parent's
                // cancel.
                child.ExecuteCancel(cascade);
                cascade = true;
            }
        }

        /// <summary>
        /// Saves the linked grids in dependency order: the parent section or node first, then this
        /// grid, then the child inspections.
        /// </summary>
        private void contextMenuEdit_Save_Click(object sender, EventArgs e)
        {
            // Leaving edit mode first writes the value still in the cell editor into the row, so
            // ExecuteSave sees the latest input.
            if (this.GridEdit.ActiveCell != null && this.GridEdit.ActiveCell.IsInEditMode == true)
            {
                this.GridEdit.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
            }
            if (m_DataType == typeof(SECINSP) || m_DataType == typeof(NODINSP))
            {
                GridContainer parent = null;
                if (m_DataType == typeof(SECINSP))
                {
                    parent = GridContainer.GetInstance(m_WCProject, typeof(SECTION), this.ParentForm);
                }
                else if (m_DataType == typeof(NODINSP))
                {
                    parent = GridContainer.GetInstance(m_WCProject, typeof(NODE), this.ParentForm);
                }
                // The parent grid may also hold an open cell editor, and it is closed the same way
                // before saving.
                if (parent.GridEdit.ActiveCell != null && parent.GridEdit.ActiveCell.IsInEditMode == true)
                {
                    parent.GridEdit.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
                }
                // If the parent fails to save, the handler returns, so no inspection is saved
                // against an unsaved parent.
                if (!parent.ExecuteSave(false, true))
                {
                    return;
                }
            }
            // If this grid fails to save, its child grid is left untouched.
            if (!ExecuteSave(false, true))
            {
                return;
            }
            if (m_DataType == typeof(SECTION) || m_DataType == typeof(NODE))
            {
                GridContainer child = null;
                if (m_DataType == typeof(SECTION))
                {
                    child = GridContainer.GetInstance(m_WCProject, typeof(SECINSP), this.ParentForm);
                }
                else if (m_DataType == typeof(NODE))
                {
                    child = GridContainer.GetInstance(m_WCProject, typeof(NODINSP), this.ParentForm);
                }
                if (child.GridEdit.ActiveCell != null && child.GridEdit.ActiveCell.IsInEditMode == true)
                {
                    child.GridEdit.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
                }
                // The child's save result is not checked, since nothing follows it.
                child.ExecuteSave(false, true);
            }
        }

        #endregion "-> contextmenu edit"

        #region "-> contextmenu list"

        /// <summary>
        /// The list context menu entries only forward to the shared Execute methods, which the list
        /// buttons further down also use.
        /// </summary>
        private void contextMenuList_New_Click(object sender, EventArgs e)
        {
            ExecuteNew();
        }

        private void contextMenuList_Wizard_Click(object sender, EventArgs e)
        {
            ExecuteWizard();
        }

        private void contextMenuList_Edit_Click(object sender, EventArgs e)
        {
            ExecuteEdit();
        }

        private void contextMenuList_Cut_Click(object sender, EventArgs e)
        {
            ExecuteCut();
        }

        private void contextMenuList_Copy_Click(object sender, EventArgs e)
        {
            ExecuteCopy();
        }

        private void contextMenuList_Paste_Click(object sender, EventArgs e)
        {
            ExecutePaste();
        }

        private void contextMenuList_Delete_Click(object sender, EventArgs e)
        {
            ExecuteDelete();
        }

        /// <summary>
        /// Removes one linked record from the current observation after the user confirms. The
        /// default button is the third one (Cancel), so pressing Enter does nothing, and only Yes
        /// goes ahead.
        /// </summary>
        private void contextMenuList_DeleteContext_Click(object sender, EventArgs e)
        {
            // Translation.Msg receives a class key, a method key and a message key, together with
            // German and English fallback texts that include the menu item's own text.
            if (MessageBox.Show(Translation.Msg(
                "TORLATIX.App.WinCan.VX.GridContainer",
                "contextMenuList_DeleteContext_Click",
                "Delete_Confirmation_Question",
                "Soll " + contextMenuList_DeleteContext.Text + " wirklich gelöscht werden?",
                "Do you really want to delete " + contextMenuList_DeleteContext.Text + "?" ),
                Application.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3)
                == DialogResult.Yes)
            {
                string ommType = "";
                // The menu item's Tag chooses what is deleted. The comparison is made in upper
                // case, so the Tag's casing does not matter, but a null Tag would fail on
                // ToString.
                switch (this.contextMenuList_DeleteContext.Tag.ToString().ToUpper())
                {
                    // The two measurement cases only record the OMM_TYPE to look for; the deletion
                    // itself happens after the switch.
                    case "SECOBSMM":
                        ommType = "SECOBSMM";
                        break;
                    case "NODOBSMM":
                        ommType = "NODOBSMM";
                        break;
                    // A lateral section link is removed on both sides. The referenced SECTION
                    // loses its OBJ_Section_REF, and the observation loses its
                    // OBS_LateralSection_REF. Both changes are then committed together.
                    case "LATERALSECTION":
                    case "OBS_LATERALSECTION_REF":
                        ommType = "";

                        // This branch casts CurrentObject to SECOBS, so it relies on the Tag being
                        // set this way only for section observations.
                        SECOBS secObs = (SECOBS)this.CurrentObject;
                        // The referenced section is found by matching its OBJ_PK against the
                        // reference key. If no section matches, only the observation side is
                        // cleared.
                        SECTION secRef = (from p in m_WCProject.UserDatabase.Entity.SECTION where p.OBJ_PK == secObs.OBS_LateralSection_REF select p).FirstOrDefault();

                        if (secRef != null)
                        {
                            secRef.OBJ_Section_REF = null;
                        }
                        secObs.OBS_LateralSection_REF = null;

                        m_WCProject.UserDatabase.Commit(true);

                        break;
                    default:
                        // do nothing
                        ommType = "";
                        break;
                }

                // The exact runtime type chooses between section and node observations. For the
                // lateral and default cases ommType is empty, so nothing more is deleted here.
                if (this.CurrentObject.GetType() == typeof(SECOBS))
                {
                    SECOBS secObs = (SECOBS)this.CurrentObject;
                    if (ommType != "")
                    {
                        // Only the first measurement record with the matching OMM_TYPE is deleted,
                        // and if there is none, nothing happens.
                        SECOBSMM deleteObject = secObs.SECOBSMM.Where(p => p.OMM_TYPE == ommType).FirstOrDefault();
                        if (deleteObject != null)
                        {
                            m_WCProject.DeleteObject(deleteObject, true);
                        }
                    }
                }
                else if (this.CurrentObject.GetType() == typeof(NODOBS))
                {
                    NODOBS nodObs = (NODOBS)this.CurrentObject;
                    if (ommType != "")
                    {
                        NODOBSMM deleteObject = nodObs.NODOBSMM.Where(p => p.OMM_TYPE == ommType).FirstOrDefault();
                        if (deleteObject != null)
                        {
                            m_WCProject.DeleteObject(deleteObject, true);
                        }
                    }
                }

                // Cached values are reset after every confirmed delete, whichever branch was
                // taken.
                ResetCachedValues();
            }
        }

        #endregion "-> contextmenu list"


        #region "-> list with edit buttons"


        /// <summary>
        /// Runs the same parent, self, child save sequence as contextMenuEdit_Save_Click, started
        /// from the edit button bar. Any change to the save order should be made in both places.
        /// </summary>
        private void cmdEditSave_Click(object sender, EventArgs e)
        {
            if (this.GridEdit.ActiveCell != null && this.GridEdit.ActiveCell.IsInEditMode == true)
            {
                this.GridEdit.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
            }
            if (m_DataType == typeof(SECINSP) || m_DataType == typeof(NODINSP))
            {
                GridContainer parent = null;
                if (m_DataType == typeof(SECINSP))
                {
                    parent = GridContainer.GetInstance(m_WCProject, typeof(SECTION), this.ParentForm);
                }
                else if (m_DataType == typeof(NODINSP))
                {
                    parent = GridContainer.GetInstance(m_WCProject, typeof(NODE), this.ParentForm);
                }
                if (parent.GridEdit.ActiveCell != null && parent.GridEdit.ActiveCell.IsInEditMode == true)
                {
                    parent.GridEdit.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
                }
                // A failed parent save stops the sequence before this grid or its child is saved.
                if (!parent.ExecuteSave(false, true))
                {
                    return;
                }
            }
            if (!ExecuteSave(false, true))
            {
                return;
            }
            if (m_DataType == typeof(SECTION) || m_DataType == typeof(NODE))
            {
                GridContainer child = null;
                if (m_DataType == typeof(SECTION))
                {
                    child = GridContainer.GetInstance(m_WCProject, typeof(SECINSP), this.ParentForm);
                }
                else if (m_DataType == typeof(NODE))
                {
                    child = GridContainer.GetInstance(m_WCProject, typeof(NODINSP), this.ParentForm);
                }
                if (child.GridEdit.ActiveCell != null && child.GridEdit.ActiveCell.IsInEditMode == true)
                {
                    child.GridEdit.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
                }
                child.ExecuteSave(false, true);
            }
        }

        /// <summary>
        /// Does the same as contextMenuEdit_Cancel_Click: a parent grid cancels with cascade false,
        /// and a grid that follows its parent or an inspection child grid cancels with cascade
        /// true.
        /// </summary>
        private void cmdEditCancel_Click(object sender, EventArgs e)
        {
            bool cascade = false;
            if (m_DataType == typeof(SECINSP) || m_DataType == typeof(NODINSP))
            {
                GridContainer parent = null;
                if (m_DataType == typeof(SECINSP))
                {
                    parent = GridContainer.GetInstance(m_WCProject, typeof(SECTION), this.ParentForm);
                }
                else if (m_DataType == typeof(NODINSP))
                {
                    parent = GridContainer.GetInstance(m_WCProject, typeof(NODE), this.ParentForm);
                }
                parent.ExecuteCancel(false);
                cascade = true;
            }
            ExecuteCancel(cascade);
            cascade = true;
            if (m_DataType == typeof(SECTION) || m_DataType == typeof(NODE))
            {
                GridContainer child = null;
                if (m_DataType == typeof(SECTION))
                {
                    child = GridContainer.GetInstance(m_WCProject, typeof(SECINSP), this.ParentForm);
                }
                else if (m_DataType == typeof(NODE))
                {
                    child = GridContainer.GetInstance(m_WCProject, typeof(NODINSP), this.ParentForm);
                }
                child.ExecuteCancel(cascade);
                cascade = true;
            }
        }

        #endregion "-> list with edit buttons"


        #region "-> list with list buttons"


        /// <summary>
        /// The list buttons forward to the same Execute methods as the list context menu, so both
        /// stay in step.
        /// </summary>
        private void cmdListNew_Click(object sender, EventArgs e)
        {
            ExecuteNew();
        }
        private void cmdListWizard_Click(object sender, EventArgs e)
        {
            ExecuteWizard();
        }
        private void cmdListEdit_Click(object sender, EventArgs e)
        {
            ExecuteEdit();
        }

        private void cmdListCut_Click(object sender, EventArgs e)
        {
            ExecuteCut();
        }

        private void cmdListCopy_Click(object sender, EventArgs e)
        {
            ExecuteCopy();
        }

        private void cmdListPaste_Click(object sender, EventArgs e)
        {
            ExecutePaste();
        }

        private void cmdListDelete_Click(object sender, EventArgs e)
        {
            ExecuteDelete();
        }


        #endregion "-> list with list buttons"
    }
}
