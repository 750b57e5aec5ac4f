/*
 * Handles grid and pipe-graphic events for the section form and reloads its section list.
 * Switching a section row to edit records each dock pane's visibility in m_DockPanelStates, keeps
 * the upper, lower and validation panes open, and makes sure the section has an inspection before
 * opening the inspection grid's editor. Function calls from the grids either validate the current
 * inspection on save or paste a copied section into m_WCProject by copying chosen SECTION
 * properties through reflection. RefreshSECList builds from, order-by and where strings from the
 * global VX filter or from a caller's query and hands them to GridSections.SetDataSource2, and
 * RefreshVxFilteredData wraps that call in a loading box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;

using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.Business;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core;
using Infragistics.Win.UltraWinEditors;
using TORLATIX.WinCan.SplashScreen;
using Infragistics.Win.UltraWinDock;
using TORLATIX.WinCan.Standards;
using TORLATIX.App.ValvaRia.VX;

namespace TORLATIX.App.WinCan.VX
{
    public partial class SectionForm : FormBase
    {
        #region Private Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Grid_SwitchToEdit(Object record, out Boolean cancelBeforeRowChange)
        {
            // The type is read before anything else, so a null record throws here before any pane
            // or lock handling happens.
            Type recordType = record.GetType();
            cancelBeforeRowChange = false;

            // Main-form functions are disabled only when at least one grid container's project
            // currently holds a project lock.
            GridContainer lockedContainer = m_GridContainers.Find(c => c.WCProject != null
                                                                    && c.WCProject.CurrentProjectLock.HasValue);
            if (lockedContainer != null)
            {
                Super.TheMainForm.DisableFunctions();
            }

            // ----- Verhalten, wenn Haltungsdaten bearbeitet werden sollen:
            // Zuerst alle Dockpanels bis auf die Validierung schließen
            // sicher stellen dass immer min. eine Inspektion vorhanden ist

            if (recordType.Equals(typeof(SECTION)))
            {
                // The snapshot is rebuilt on every switch, so it holds the visibility each pane
                // had just before this edit started.
                m_DockPanelStates.Clear();
                foreach (DockableControlPane pane in dockManager.ControlPanes)
                {
                    m_DockPanelStates.Add(pane, pane.IsVisible);
                    // Upper and lower panes are forced visible; every other pane is closed unless
                    // it hosts CurrentValidationPanel.
                    switch (pane.Key)
                    {
                        case UPPER_DOCK_PANEL_KEY:
                        case LOWER_DOCK_PANEL_KEY:
                            pane.Show();
                            break;
                        default:
                            if (pane.Control != CurrentValidationPanel)
                            {
                                pane.Close();
                            }
                            break;
                    }
                }
                // SEcInsp anlegen
                var section = (SECTION)record;
                // The inspection collection is loaded first so the count below sees stored
                // inspections and not an unloaded, empty collection.
                if (!section.SECINSP.IsLoaded)
                {
                    section.SECINSP.Load();
                }
                // A section with no inspection gets a new SECINSP, and the inspection grid is
                // requeried so the new row appears in it.
                if (section.SECINSP.Count < 1)
                {
                    var insp = (SECINSP)m_WCProject.NewObject(typeof(SECINSP), section, false);
                    GridInspections.SetDataSource(QueryDataForGrid(GridInspections));
                }
                // When the edited section is itself the new, unsaved record, the current
                // inspection is marked as the inspection grid's new record too.
                if (GridSections.m_TheNewRecord == GridSections.CurrentObject)
                {
                    GridInspections.m_TheNewRecord = GridInspections.CurrentObject;
                }
                GridInspections.ShowEdit();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Grid_FunctionCall(object sender, Functions.FunctionCallEventArgs e)
        {
            if (e.Function == null) { return; };

            // Only section or inspection save and section paste do any work; inspection paste and
            // the node cases do nothing.
            switch ((NamedFunctions)e.Function.Id)
            {
                case NamedFunctions.SECTION_Save:
                case NamedFunctions.INSPECTION_Save:
                    // Validation rules are picked by the current inspection's catalog and template
                    // references, and the result is stored on the observations grid for display.
                    var valRules = TORLATIX.WinCan.DataValidation.GetValidation(m_WCProject, ((SECINSP)CurrentInspection).INS_Catalog_REF.Value, ((SECINSP)CurrentInspection).INS_Template_REF.Value);
                    GridObservations.SetCurrentDataValidationResult(valRules.ValidateInspection((SECINSP)CurrentInspection));
                    break;
                case NamedFunctions.SECTION_Paste:
                    PasteSection((ClipboardLikeObject)e.Record);
                    break;
                case NamedFunctions.INSPECTION_Paste:
                    break;
                case NamedFunctions.NODE_Save:
                    break;
                case NamedFunctions.NODE_Paste:
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Grid_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            // The cell comes from the grid's ActiveCell and not from the event arguments.
            UltraGrid grid = (UltraGrid)sender;
            UltraGridCell cell = grid.ActiveCell;
            // This applies only to the AZKI column under a catalog whose country is "TUR". On OK
            // the dialog text is written to the current observation's OBS_Q3_Value and committed.
            // Cached grid values are then reset so the new text shows.
            if (cell.Column.Key == "AZKI" && CurrentCatalog.Catalog.Country == "TUR")
            {
                using (JointCounterDialog dlg = new JointCounterDialog())
                {
                    dlg.JointCounter = (String)cell.Value;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        String val = dlg.JointCounter;
                        SECOBS actObs = (SECOBS)GridObservations.CurrentObject;
                        actObs.OBS_Q3_Value = val;
                        m_WCProject.UserDatabase.Commit(true, null);
                        GridObservations.ResetCachedValues();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PasteSection(ClipboardLikeObject clipObject)
        {
            // Only SECTION content is pasted; any other type only reports a progress message. Null
            // content or a missing source-project reference ends the paste without a message.
            if (clipObject.ContentType.Equals(typeof(SECTION)))
            {
                if (clipObject.Content != null)
                {
                    if (clipObject.References.ContainsKey(typeof(WCProject)))
                    {
                        // The source project comes from the clipboard references, so a section can
                        // be pasted from another open project.
                        WCProject sourceProject = (WCProject)clipObject.References[typeof(WCProject)];
                        Section source = sourceProject.UserDatabase.Cast((SECTION)clipObject.Content);
                        // The target is a fresh SECTION in this form's project, and a note is
                        // appended to the memo of its first history entry.
                        Section target = m_WCProject.UserDatabase.Cast((SECTION)m_WCProject.NewObject(typeof(SECTION), null, false));
                        target.HISTORYS().First().H_Memo += " Erstellung durch das Einfügen eines Kopierten Objektes";
                        PropertyInfo[] pro = typeof(SECTION).GetProperties();
                        IEnumerable<PropertyInfo> temp = pro.Select(p => p);
                        // Start and end node references and texts are skipped, so the copy is not
                        // attached to any nodes. SCS and UPR references are copied only if a NODE
                        // with that key exists in the target database. Other properties are copied
                        // only when their name starts with "SEC_Q" (case-sensitive), and all
                        // remaining properties keep the new object's values.
                        foreach (PropertyInfo prop in temp)
                        {
                            switch (prop.Name.ToUpper())
                            {
                                case "SEC_BPK_REF":
                                case "SEC_BPKREF_TEXT":
                                case "SEC_BPT_REF":
                                case "SEC_BPT_TEXT":
                                case "SEC_EPK_REF":
                                case "SEC_EPKREF_TEXT":
                                case "SEC_EPT_REF":
                                case "SEC_EPT_TEXT":
                                    break;
                                case "SEC_SCS_REF":
                                case "SEC_UPR_REF":
                                    Guid? nodeRef = (Guid?)prop.GetValue(source.Data, null);
                                    if (nodeRef.HasValue)
                                    {
                                        NODE node = m_WCProject.UserDatabase.Entity.NODE.Where(p=> p.OBJ_PK.Equals(nodeRef.Value)).FirstOrDefault();
                                        if (node != null)
                                        {
                                            prop.SetValue(target.Data, prop.GetValue(source.Data, null), null);
                                        }
                                    }
                                    break;
                                default:
                                    if (prop.Name.StartsWith("SEC_Q"))
                                    {
                                        prop.SetValue(target.Data, prop.GetValue(source.Data, null), null);
                                    }
                                    break;
                            }
                        }
                        // Listeners are told about the new section; with Cut, the source is
                        // deleted from its own project after copying.
                        Messaging.SpreadMessage(this, Messages.OBJECTS_UPDATE, target.Data, typeof(SECTION));
                        if (clipObject.Cut)
                        {
                            sourceProject.UserDatabase.Delete(source);
                        }
                    }
                }
            }
            else
            {
                ProgressNotification.ProgressSimple(this, 0, "Paste {0} Content not supported!", new String[] { clipObject.ContentType.ToString() });
            }
        }

        #endregion

        #region VisualApplication

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DistanceChanged(Object sender, PIPEGRAPH.WCEventArgs e)
        {
            // Events raised for a different project are ignored.
            if (e.wcProject != m_WCProject)
                return;
            // The overload receives the section currently shown in the pipe graphic and the
            // observations grid.
            DistanceChanged(e,visualPipeNetwork.GetCurrentSection(),GridObservations);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ObservationSelect(Object sender, PIPEGRAPH.WCEventArgs e)
        {
            if (e.wcProject != m_WCProject)
                return;
            ObservationSelect(e, GridObservations, visualPipeNetwork);
        }

        #endregion

        #region Public Methods
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RefreshVxFilteredData()
        {
            base.RefreshVxFilteredData();

            try
            {
                // The loading box is closed in finally, so it goes away even if the refresh
                // throws.
                LoadingBoxGateway.Show(this);

                // The current inspection is cleared, and the empty query makes RefreshSECList take
                // the VX filter path.
                m_WCProject.ResetCurrentObject(typeof(SECINSP), false);
                RefreshSECList("");

                // If the reload leaves no rows, the pipe graphic is reset so it stops showing a
                // section that is no longer listed.
                if (GridSections.GridList.Rows.Count == 0)
                {
                    visualPipeNetwork.ResetGraphic();
                }
            }
            finally
            {
                LoadingBoxGateway.Close(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshSECList(String specQuery = "")
        {
            // "GroupOnly" resets only the group query and leaves the data grids and the data
            // source untouched.
            if (specQuery.Equals("GroupOnly"))
            {
                GridSections.ResetGroupQuery();
                return;
            }

            ResetDataGrids();

            try
            {
                m_WCProject.ResetCurrentObject(typeof(SECTION), false);
                // Defaults: all rows of SECTION, ordered by SEC_SETU, with no extra where part.
                String from = "SECTION";
                String orderby = "SEC_SETU";
                String where = "";
                if (specQuery == "")
                {
                    TORLATIX.Core.VX.LOGIC.VXFilter.VXFilter filter = TORLATIX.Core.VX.LOGIC.VXFilter.VXFilter.Instance;
                    // With an active filter, where receives the filter's SectionJoins, and any
                    // non-empty SectionConditions are appended to from after " WHERE ".
                    if (filter.IsFilerActive)
                    {
                        where = filter.SectionJoins;
                        if (filter.SectionConditions != "")
                        {
                            from = from + " WHERE " + filter.SectionConditions;
                        }
                    }
                }
                else
                {
                    // Keywords are found case-insensitively through ToUpper. The text after "ORDER
                    // BY" and one following character becomes orderby and is cut from the query,
                    // e.g. "... ORDER BY SEC_NAME" gives orderby "SEC_NAME".
                    if (specQuery.ToUpper().IndexOf("ORDER BY") >= 0)
                    {
                        orderby = specQuery.Substring(specQuery.ToUpper().IndexOf("ORDER BY") + 9).Trim();
                        specQuery = specQuery.Substring(0, specQuery.ToUpper().IndexOf("ORDER BY")).Trim();
                    }
                    // The text after the FROM keyword becomes the from string and is cut off,
                    // leaving only the part before FROM in specQuery.
                    if (specQuery.ToUpper().IndexOf("FROM") >= 0)
                    {
                        from = specQuery.Substring(specQuery.ToUpper().IndexOf("FROM") + 6).Trim();
                        specQuery = specQuery.Substring(0, specQuery.ToUpper().IndexOf("FROM")).Trim();
                    }
                    // A comma is prefixed and WHERE, where and Where are each replaced by a comma,
                    // so "WHERE X=1" becomes ",, X=1"; other spellings such as "wHeRe" stay
                    // unchanged.
                    if (specQuery.ToUpper().Contains("WHERE"))
                    {
                        where = ("," + specQuery).Replace("WHERE", ",").Replace("where", ",").Replace("Where", ",").Trim();
                    }
                    // A caller's query clears existing sort columns so the parsed order-by decides
                    // the row order.
                    GridSections.GridList.DisplayLayout.Bands[0].ResetSortedColumns();
                }
                GridSections.SetDataSource2(from, orderby, where);
            }
            catch (TORLATIXGeneralException torlatixEX)
            {
                ProgressNotification.ProgressException(this, torlatixEX);
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception e)
            {
                // Unexpected exceptions are wrapped as error 110 with a translated message before
                // they are reported.
                TORLATIXGeneralException torlatixEx = GenerateError("110",
                        Translation.Msg("TORLATIX.App.WinCan.VX.SectionForm", "ERROR110T", "MSG App SectionForm"),
                        e);
                ProgressNotification.ProgressException(this, torlatixEx);
            }

            // Grid states are updated after success and after every handled error alike.
            StateUpdateDataGrids();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshSECList(DataSet dsQuery)
        {
            // The data set is passed straight to the section grid's group query, with no reset or
            // requery.
            GridSections.ApplyGroupQuery(dsQuery);
        }
        #endregion
    }
}
