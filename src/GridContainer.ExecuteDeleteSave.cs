/*
 * Implements the delete, save and cancel commands of a grid-based list/edit control, plus the list
 * grid's right-click menu and keyboard shortcuts. A node cannot be deleted while undeleted
 * sections still reference it as their from- or to-node. Section and node observations are deleted
 * through a media dialog; other rows need a Yes/No/Cancel confirmation before the project deletes
 * the object. Saving first commits the edit grid, then ends any pending new main object, raises
 * OnFunctionCall and refreshes the list; cancelling discards the edits and ends the pending object
 * instead. m_TheNewRecord marks an add in progress and is cleared by both save and cancel.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.Net;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;

using Application = TORLATIX.WinCan.Common.Application;

namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer : UserControl
    {
        //Process functions
        public void ExecuteDelete()
        {
            // With no current object there is nothing to delete, and the function state is not
            // refreshed either.
            if (CurrentObject == null)
                return;

            var theObject = grdList.CurrentObject;

            if (theObject.GetType() == typeof(NODE))
            {
                string s = "";
                string e = "";

                 // Collects the keys of live (OBJ_Deleted null) non-ASP sections that start or end
                 // at this node, one key per line.
                 s = String.Join("\n", 
                            (from o in m_WCProject.UserDatabase.Entity.SECTION 
                                where o.OBJ_Deleted == null 
                                & o.OBJ_Type != "ASP" 
                                & (o.OBJ_FromNode_REF == ((NODE)theObject).OBJ_PK 
                                | o.OBJ_ToNode_REF == ((NODE)theObject).OBJ_PK)
                                    select o.OBJ_Key));

                 // Same query restricted to ASP-type sections, so the two kinds of reference are
                 // reported in separate lists.
                 e = String.Join("\n", 
                                (from o in m_WCProject.UserDatabase.Entity.SECTION 
                                    where o.OBJ_Deleted == null 
                                    & o.OBJ_Type == "ASP" 
                                    & (o.OBJ_FromNode_REF == ((NODE)theObject).OBJ_PK 
                                    | o.OBJ_ToNode_REF == ((NODE)theObject).OBJ_PK )
                                        select o.OBJ_Key));
                // Any remaining reference blocks the delete. An empty list is replaced by a
                // placeholder text for the message. Example: if only sections A and B reference
                // the node, s is "A\nB" and e becomes HStrayOnlyWinCanModule. The method then
                // returns without deleting or refreshing state.
                if (s.Trim() != "" || e.Trim() != "")
                {
                    if (s == "")
                        s = Translated.HStrayOnlyCableProtection;

                    if (e == "")
                        e = Translated.HStrayOnlyWinCanModule;
                    MessageBox.Show(Translated.QStrayObjectsFormat(s, e), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            //Delete media file dialog
            if (theObject.GetType().Equals(typeof(SECOBS)) || theObject.GetType().Equals(typeof(NODOBS)))
            {
                // Section and node observations are handed to DeleteMediaDialog, initialised with
                // the observation and project, instead of the plain confirmation box below.
                DeleteMediaDialog deleteDialog = new DeleteMediaDialog();

                deleteDialog.InitializeObservation(theObject, m_WCProject);

                deleteDialog.ShowDialog();

            }
            else 
            {

                // Cancel is the default button, so pressing Enter does not delete. Only an
                // explicit Yes proceeds.
                if (MessageBox.Show(Translated.QSureDeleteRecord, Application.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3) == DialogResult.Yes)
                {
                    if (theObject.GetType().Equals(typeof(SECOBS)))
                    {
                        SECOBS obs = (SECOBS)theObject;
                        ScanExInteraction.DeleteObservation(obs.OBS_PK);
                    }
                    else if (theObject.GetType().Equals(typeof(NODOBS)))
                    {
                        NODOBS obs = (NODOBS)theObject;
                        ScanExInteraction.DeleteObservation(obs.OBS_PK);
                    }
                    else if (theObject.GetType().Equals(typeof(LSOBS)))
                    {
                        // The observation is reported to ScanExInteraction by its primary key
                        // before the project deletes the entity itself.
                        LSOBS obs = (LSOBS)theObject;
                        ScanExInteraction.DeleteObservation(obs.OBS_PK);
                    }
                    // The wait cursor is shown only around the project deletion.
                    Cursor.Current = Cursors.WaitCursor;
                    m_WCProject.DeleteObject(theObject, true, false);
                    Cursor.Current = Cursors.Default;
                }

            }
            // Reached after the dialog, a confirmed delete or a declined confirmation, but not
            // after either early return above.
            UpdateFunctionState();
        }

        /// <summary>
        /// Deletes the observation with the given key from the current list by selecting it and
        /// reusing ExecuteDelete, so the same dialog path applies. The list's first item decides
        /// whether rows are treated as SECOBS or NODOBS. An empty list, an unmatched key or another
        /// row type deletes nothing, but the function state is still refreshed.
        /// </summary>
        public void ExecuteDelete(Guid observationPK)
        {
            var list = CurrentListObjects().ToList();
            
            if (list.Count > 0)
            {
                //Handle the deleting from within wincan 
                if (list.First().GetType().Equals(typeof(SECOBS)))
                {
                    // FirstOrDefault yields null when no observation in the list has this key.
                    EntityObject pic = list.Where(o => ((SECOBS)o).OBS_PK == observationPK).FirstOrDefault();
                    if (pic != null)
                    {
                        // ExecuteDelete reads grdList.CurrentObject, so selecting the row here is
                        // what makes it the deletion target.
                        grdList.CurrentObject = pic;
                        ExecuteDelete();
                    }
                }
                else if (list.First().GetType().Equals(typeof(NODOBS)))
                {
                    EntityObject pic = list.Where(o => ((NODOBS)o).OBS_PK == observationPK).FirstOrDefault();
                    if (pic != null)
                    {
                        grdList.CurrentObject = pic;
                        ExecuteDelete();
                    }
                }
            }
            UpdateFunctionState();

        }

        /// <summary>
        /// Returns false, with nothing else done, when the edit grid refuses its data; otherwise
        /// finishes the save and returns true.
        /// </summary>
        public bool ExecuteSave(bool ignoreValidationFailures = false, bool shouldUpdate = true)
        {
            // The flag is set only for the duration of grdEdit.UpdateData and reset on both
            // outcomes, so a later save validates normally unless asked again.
            m_IgnoreValidationFailures = ignoreValidationFailures;

            if (!grdEdit.UpdateData())
            {
                m_IgnoreValidationFailures = false;
                return false;
            }
            
            m_IgnoreValidationFailures = false;

            // For a newly added section only: when an OSD panel and communication object exist and
            // the device reports a combined connection, the distance dialog is opened with
            // WinCanCOMM.Values.Distance.
            if ((m_TheNewRecord != null) && (m_DataType == typeof(SECTION)))
            {
                if (Super.CurrentOSDPanel != null && Super.WinCanCOMM != null)
                {
                    if (Super.WinCanCOMM.GetDeviceConnectionStatusCombined() == true)
                    {
                        Super.WinCanCOMM.SetDistanceDlg(Super.TheMainForm, TORLATIX.WinCanCOMM_V4.WinCanCOMM.Values.Distance);
                    }
                }

            }
            
            // Called on every successful save, not only when a new record was added.
            m_WCProject.EndAddingNewMainObject_Save();

            if (OnFunctionCall != null)
            {
                // Record is the pending new record when an add is in progress, otherwise the edit
                // grid's current record, and IsNewRecord mirrors that. This must be built before
                // m_TheNewRecord is cleared below.
                var fcArgs = new Functions.FunctionCallEventArgs() {
                                    IsNewRecord = (m_TheNewRecord != null),
                                    Record = (m_TheNewRecord != null) ? m_TheNewRecord : grdEdit.CurrentRecord,
                                    Function = m_FunctionSave,
                                    ShouldUpdate = shouldUpdate
                };
                OnFunctionCall(this, fcArgs);
            }
            
            m_TheNewRecord = null;
            
            // With shouldUpdate false, the cached grid values are kept and the list is not
            // redisplayed.
            if (shouldUpdate)
            {
                // Cached values are reset before ShowList so the list is redrawn from the saved
                // data.
                grdList.ResetCachedValues();
                
                ShowList();
            
                // In edit-only mode the editor is shown again after the list refresh.
                if (m_EditOnly)
                {
                    ShowEdit();
                }
            }
            
            return true;
        }
        
        public void ExecuteCancel(bool suppressWarningMessage = false) {
            bool doCancel = true;

            // The warning appears only when it is not suppressed and the setting is on. Any answer
            // but Yes, including the default Cancel, keeps the edits.
            if (!suppressWarningMessage && UISettings.Current.GeneralSettings_WarnOnCancel)
            {
                    if (MessageBox.Show(Translated.QCancelChangesOnThisRecord, Application.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3) != DialogResult.Yes)
                    {
                        doCancel = false;
                    }
            }
            if (doCancel)
            {
                // The edits are discarded before the event is raised, so handlers see the record
                // after cancellation. IsNewRecord is reported as false even during an add.
                grdEdit.CancelData();
                
                Functions.FunctionCallEventArgs fcArgs = null;

                if (OnFunctionCall != null)
                {
                    fcArgs = new Functions.FunctionCallEventArgs()
                                        { IsNewRecord = false,
                                        Record = grdEdit.CurrentRecord,
                                        Function = m_FunctionCancel };
                    OnFunctionCall(this, fcArgs);
                }
                
                // The pending new record is dropped and the list shown before the project ends its
                // pending new main object.
                m_TheNewRecord = null;
                
                ShowList();
                m_WCProject.EndAddingNewMainObject_Cancel();
                
                if (m_EditOnly)
                {
                    ShowEdit();
                }
            }
            // Runs whether or not the user confirmed the cancel.
            UpdateFunctionState();
        }

        //Handlers
        private void grdList_MouseDown(object sender, MouseEventArgs e)
        {
            // The per-column delete item stays hidden unless one of the cases below enables it.
            bool bEnable = false;

            if (e.Button.Equals(MouseButtons.Right))
            {
                UIElement elem = this.grdList.UltraGrid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
                // Passing true lets GetContext search parent elements too. The result is null when
                // the click is not over a cell.
                UltraGridCell cell = (UltraGridCell)elem.GetContext(typeof(UltraGridCell), true);

                if (cell != null)
                {
                    // Activates the right-clicked row and focuses the grid before the checks
                    // below, which read CurrentObject.
                    var row = cell.Row;
                    if (row != null)
                        row.Activate();
                    this.grdList.Focus();

                    this.contextMenuList_DeleteContext.Image = this.contextMenuList_Delete.Image;
                    contextMenuList_DeleteContext.Text = Translated.QDeleteThisValueForAll(cell.Column.Header.Caption);
                    // Tag keeps the clicked column's key so the column can be identified once the
                    // menu item is chosen.
                    contextMenuList_DeleteContext.Tag = cell.Column.Key;

                    // Keys are compared in upper case, so the match ignores case. The item is
                    // enabled only when the current object has something to delete in that column.
                    // Example: right-clicking V_OBS_Picture1 on a NODOBS whose V_OBS_Picture1 is
                    // not true leaves it hidden.
                    switch (cell.Column.Key.ToUpper())
                    {
                        case "OBS_LATERALSECTION_REF":
                            // The lateral reference column swaps in its own menu text and enables
                            // the item only when a reference is set.
                            if (((SECOBS)CurrentObject).OBS_LateralSection_REF != null)
                            {
                                contextMenuList_DeleteContext.Text = Translated.QDeleteLateralReferenceForAll(cell.Column.Header.Caption);
                                bEnable = true;
                            }
                            break;
                        case "V_OBS_CLIP"://MEDIA
                            // The clip and picture cases enable the item only when the current row
                            // is a SECOBS or NODOBS with that flag true.
                            if (CurrentObject.GetType() == typeof(SECOBS))
                            {
                                if (((SECOBS)CurrentObject).V_OBS_Clip == true)
                                {
                                    bEnable = true;
                                }
                            }
                            else if (CurrentObject.GetType() == typeof(NODOBS))
                            {
                                if (((NODOBS)CurrentObject).V_OBS_Clip == true)
                                {
                                    bEnable = true;
                                }
                            }
                            break;
                        case "V_OBS_PICTURE1":
                            if (CurrentObject.GetType() == typeof(SECOBS))
                            {
                                if (((SECOBS)CurrentObject).V_OBS_Picture1 == true)
                                {
                                    bEnable = true;
                                }
                            }
                            else if (CurrentObject.GetType() == typeof(NODOBS))
                            {
                                if (((NODOBS)CurrentObject).V_OBS_Picture1 == true)
                                {
                                    bEnable = true;
                                }
                            }
                            break;
                        case "V_OBS_PICTURE2":
                            if (CurrentObject.GetType() == typeof(SECOBS))
                            {
                                if (((SECOBS)CurrentObject).V_OBS_Picture2 == true)
                                {
                                    bEnable = true;
                                }
                            }
                            else if (CurrentObject.GetType() == typeof(NODOBS))
                            {
                                if (((NODOBS)CurrentObject).V_OBS_Picture2 == true)
                                {
                                    bEnable = true;
                                }
                            }
                            break;
                    }
                }

                // The separator follows the item's visibility. The menu opens for every right
                // click, even off any cell.
                this.contextMenuList_DeleteContext.Visible = bEnable;
                this.contextMenuList_DeleteContext_Separator.Visible = bEnable;
                this.contextMenuList.Show(this.grdList, e.Location);
            }
        }

        private void grdList_DoubleClickRow(object sender, DoubleClickRowEventArgs e) {
        }

        private void grdList_KeyDown(object sender, KeyEventArgs e) {
            // Shortcuts are handled only while VXKeyMode is ENABLED; otherwise keys reach the grid
            // unchanged.
            if (Net.Net.VXKeyMode == Net.Net.LicMode.ENABLED)
            {
                // Translates the key event into a registered action. Actions that are handled set
                // Handled and SuppressKeyPress so the grid does not also process the key.
                switch (UISettings.Current.CheckKeyboardEntryMapping(e))
                {
                    case UISettings.RegisteredKeyActions.New:
                        ExecuteNew();
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    case UISettings.RegisteredKeyActions.Delete:
                        // Delete acts only for the Delete key itself and only when the active cell
                        // is not being edited, so the key still edits cell text.
                        if (e.KeyCode == Keys.Delete)
                        {
                            if ((GridList.ActiveCell != null) && (!GridList.ActiveCell.IsInEditMode))
                            {
                                ExecuteDelete();
                                e.Handled = true;
                                e.SuppressKeyPress = true;
                            }
                        }
                        break;
                    case UISettings.RegisteredKeyActions.Edit:
                        // In list-only mode the Edit shortcut is left to the grid.
                        if (!m_ListOnly)
                        {
                            ShowEdit();
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                        }
                        break;
                }
                
            }
        }


    }
}
