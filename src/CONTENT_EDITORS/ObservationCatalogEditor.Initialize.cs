/*
 * Sets up a composite catalog editor and its many sub-editors. It hides tool buttons, reads
 * delete, logging, view, placeholder and loading options from ProgramConfig, and pushes one shared
 * set of values to each listed sub-editor. It also prepares the CatalogBase and the default
 * connection, wires error handling, resets all cached state, and binds the log and trash grids to
 * filtered tables. InitializeSettings sets EnforceConstraints only when CatalogBase already
 * exists, so InitializeCatalogBase is meant to run first. BindLogAndTrash depends on the view
 * flags read by InitializeSettings and on m_currentCatalog. ClearEditor calls CatalogBase.Clear(),
 * so CatalogBase must be non-null by then.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Tech.CS;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.WinCan.Standards;
using static TORLATIX.WinCan.Standards.CONST;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.WinCan.UI;
using TORLATIX.Core.UI.CONTROLS;
using TORLATIX.Data.UI;
using RESOURCEPOOL = TORLATIX.Core.UI.RESOURCEPOOL;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        #region Public methods

        /// <summary>
        /// Configures each sub-editor's toolbar once, after construction. The numeric arguments to
        /// HideToolButtons are passed through unchanged and differ per editor, so copy the exact
        /// value when adding an editor. editorCatalog is not touched here.
        /// </summary>
        public void InitializeEditors()
        {
            // Load current ToolButtons
            tabCatalog_SelectedIndexChanged(this.tabCatalog, new EventArgs());
            // Observation Parameters
            editorParameter.HideToolButtons(13);
            editorParameter.HideAppendix(); // Hide Appendix
            // Observation Parameter Types
            editorParamType.HideToolButtons(13);
            editorParamType.HideAppendix(); // Hide Appendix
            // Observation Code Types
            editorCodeType.HideToolButtons(13);
            editorCodeType.HideAppendix(); // Hide Appendix
            // Observation JNR Profiles
            editorProfile.HideToolButtons(5);
            editorProfile.HideAppendix(); // Hide Appendix
            // Dynamic List Classes
            editorListClass.HideToolButtons(5);
            editorListClass.HideAppendix(); // Hide Appendix
            // Dynamic List Definitions
            editorListItem.HideToolButtons(13);
            editorListItem.HideAppendix(); // Hide Appendix
            // Observation quantity/limit defs 
            editorDAT.HideToolButtons(12);
            editorDAT.HideAppendix(); // Hide Appendix
            // Observation column definitions
            editorColumn.HideToolButtons(12);
            editorColumn.HideAppendix(); // Hide Appendix
            // Observation column definitions (ListID)
            editorColumnList.HideToolButtons(12);
            editorColumnList.HideAppendix(); // Hide Appendix
            // Observation catalog lists
            editorObsClass.HideToolButtons(4);
            editorObsClass.HideAppendix(); // Hide Appendix
            // Observation base code catalog
            editorObsBC.HideToolButtons(0); // Hide None      
            editorObsExt1.HideToolButtons(0); // Hide None
            editorObsExt2.HideToolButtons(0); // Hide None
            // editorObsExt2 receives the host's own m_paramXCols reference, so it works on the
            // same column set that ClearEditor later resets (index 21, 22 and 24 entries).
            editorObsExt2.ParamXCols = m_paramXCols;
            // Binds the host's AppendPARAM method as a callback, letting editorObsExt2 trigger
            // parameter appending in this control with a bool argument.
            editorObsExt2.AppendPARAM = new Action<bool>(AppendPARAM);
            // Observation parameters
            editorObsParam.HideToolButtons(41);
            editorObsParam.HideAppendix(); // Hide Appendix
            // Replaces the image of the include tool button with the 16x16 accept icon and sets
            // its caption, so the button reads as include/exclude for this editor.
            editorObsParam.ChangeToolIcon(RESOURCEPOOL.ImageResources.toolButtonInclImg, RESOURCEPOOL.ImageResources.ToolStripIcon16x16(RESOURCEPOOL.ImageResources.NAME.accept), "Include /Exclude Parameter");
            // Adding is switched off for the parameter editor, leaving the include/exclude button
            // as its way to change the selection.
            editorObsParam.toolButtonAdd.Enabled = false;
            // Scoring classes
            editorScoringClass.HideToolButtons(63);
            editorScoringClass.HideAppendix(); // Hide Appendix
            // Rating parameters
            editorRating.HideToolButtons(12);
            editorRating.HideAppendix(); // Hide Appendix
            // Rating object
            editorRatObj.HideToolButtons(12);
            editorRatObj.HideAppendix(); // Hide Appendix
            // Rating overall
            editorRatOvr.HideToolButtons(12);
            editorRatOvr.HideAppendix(); // Hide Appendix
            // Rating parameters
            editorRatParam.HideToolButtons(12);
            editorRatParam.HideAppendix(); // Hide Appendix
        }

        /// <summary>
        /// Reads the editor options from ProgramConfig and hands the resulting thirteen flags to
        /// nineteen sub-editors. editorCatalog is not among them. When ProgramConfig is null,
        /// nothing runs: the m_ fields keep whatever values they held and no sub-editor receives
        /// settings.
        /// </summary>
        public void InitializeSettings()
        {
            if (this.ProgramConfig != null)
            {
                // Delete/Import
                object[] values = this.ProgramConfig.Get(HydClassesLib.GetObsCatalogEditorConfig, LoggingAndEditingLib.DeleteImportLogging, null, true, true, false);
                // These three flags are reset before reading, because the lines below only ever
                // set them to true. A shorter array therefore leaves them false.
                m_deleteAllItems = m_deleteNewItems = m_deleteDisabled = false;
                // Delete/Import array layout: index 0 disables deleting, 1 allows deleting new
                // items, 2 allows deleting all items, and 3 means delete immediately.
                if (values.Length > 0 && TORLATIX.Core.Core.CoreLib.ToBool(values[0])) m_deleteDisabled = true;
                if (values.Length > 1 && TORLATIX.Core.Core.CoreLib.ToBool(values[1])) m_deleteNewItems = true;
                if (values.Length > 2 && TORLATIX.Core.Core.CoreLib.ToBool(values[2])) m_deleteAllItems = true;
                if (values.Length > 3) m_deleteImmediately = TORLATIX.Core.Core.CoreLib.ToBool(values[3]);
                else m_deleteImmediately = false;
                // A disabled delete overrides the other delete options. For example, values {true,
                // true, false, true} first give disabled=true, new=true and immediately=true. This
                // block then forces new, all and immediately back to false.
                if (m_deleteDisabled == true)
                {
                    m_deleteImmediately = m_deleteAllItems = m_deleteNewItems = false;
                }
                // Logging
                values = this.ProgramConfig.Get(HydClassesLib.GetObsCatalogEditorConfig, LoggingAndEditingLib.Logging, null, true, true, false);
                // Logging array layout: disabled, new items, deleted items, added profiles, save,
                // exports. When an entry is missing, the deleted-items, save and exports entries
                // default to true, and the others default to false. So an empty array enables
                // exactly those three.
                if (values.Length > 0) m_loggingDisabled = TORLATIX.Core.Core.CoreLib.ToBool(values[0]);
                else m_loggingDisabled = false;
                if (values.Length > 1) m_loggingNewItems = TORLATIX.Core.Core.CoreLib.ToBool(values[1]);
                else m_loggingNewItems = false;
                if (values.Length > 2) m_loggingDeletedItems = TORLATIX.Core.Core.CoreLib.ToBool(values[2]);
                else m_loggingDeletedItems = true;
                if (values.Length > 3) m_loggingAddedProfiles = TORLATIX.Core.Core.CoreLib.ToBool(values[3]);
                else m_loggingAddedProfiles = false;
                if (values.Length > 4) m_loggingSave = TORLATIX.Core.Core.CoreLib.ToBool(values[4]);
                else m_loggingSave = true;
                if (values.Length > 5) m_loggingExports = TORLATIX.Core.Core.CoreLib.ToBool(values[5]);
                else m_loggingExports = true;
                // Disabling logging clears all five specific logging flags, whatever the array
                // held.
                if (m_loggingDisabled == true)
                {
                    m_loggingNewItems = m_loggingDeletedItems = m_loggingAddedProfiles = m_loggingSave = m_loggingExports = false;
                }
                // View config
                values = this.ProgramConfig.Get(HydClassesLib.GetObsCatalogEditorConfig, LoggingAndEditingLib.ViewConfig, null, true, true, false);
                // View array layout: index 0 shows all log rows and index 1 shows all trash rows.
                // Index 3, not index 2, is read for showing deleted items, and index 2 is never
                // read here.
                if (values.Length > 0) m_viewLogShowAll = TORLATIX.Core.Core.CoreLib.ToBool(values[0]);
                else m_viewLogShowAll = false;
                if (values.Length > 1) m_viewTrashShowAll = TORLATIX.Core.Core.CoreLib.ToBool(values[1]);
                else m_viewTrashShowAll = false;
                if (values.Length > 3) m_viewDeletedShow = TORLATIX.Core.Core.CoreLib.ToBool(values[3]);
                else m_viewDeletedShow = false;
                // Placeholders config
                values = this.ProgramConfig.Get(HydClassesLib.GetObsCatalogEditorConfig, LoggingAndEditingLib.PlaceholderConfig, null, true, true, false);
                // Both placeholder options default to true when the array is too short, so an
                // absent setting keeps automatic append and delete of placeholders on.
                if (values.Length > 0) m_autoAppendPH = TORLATIX.Core.Core.CoreLib.ToBool(values[0]);
                else m_autoAppendPH = true;
                if (values.Length > 1) m_autoDeletePH = TORLATIX.Core.Core.CoreLib.ToBool(values[1]);
                else m_autoDeletePH = true;
                // Loading config
                values = this.ProgramConfig.Get(HydClassesLib.GetObsCatalogEditorConfig, LoggingAndEditingLib.LoadingConfig, null, true, true, false);
                // Constraint enforcement defaults to false. It is copied to CatalogBase only if
                // one exists at this point; otherwise it is kept just in m_loadEnforceConstraints.
                if (values.Length > 0) m_loadEnforceConstraints = TORLATIX.Core.Core.CoreLib.ToBool(values[0]);
                else m_loadEnforceConstraints = false;
                if (this.CatalogBase != null) this.CatalogBase.EnforceConstraints = m_loadEnforceConstraints;
                // Every sub-editor gets the same argument list in the same order. If a parameter
                // is added, each of these calls must change in step.
                editorParameter.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorParamType.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorCodeType.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorProfile.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorListClass.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorListItem.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorDAT.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorColumn.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorColumnList.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorObsClass.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorObsBC.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorObsExt1.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorObsExt2.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorObsParam.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorScoringClass.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorRating.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorRatObj.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorRatOvr.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
                editorRatParam.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow);
            }
        }

        /// <summary>
        /// Picks the connection info for the default catalog. A SQL Server CE 4.0 ConnectionInfo is
        /// created only when none is set. That fallback survives only when ProgramConfig is null.
        /// </summary>
        public void InitializeDefaultCatalogConnection()
        {
            if (this.DefaultCatalogInfo == null) this.DefaultCatalogInfo = new ConnectionInfo(DatabaseType.SqlServerCE40);
            if (this.ProgramConfig != null)
            {
                // With a config present, the value loaded from the "DefaultCatalogConnection"
                // entry replaces any existing or fallback connection info.
                this.DefaultCatalogInfo = LoginProperties.LoadFromConfig(this.ProgramConfig, "DefaultCatalogConnection");
            }
        }

        /// <summary>
        /// Applies this control's catalog, schema and memo paths and its default schema to a
        /// catalog object, enables DisableEmptyRows, and loads the schema. With a null argument, a
        /// new CatalogBase is created and stored in this.CatalogBase. Otherwise the caller's
        /// instance is configured in place.
        /// </summary>
        public void InitializeCatalogBase(CatalogBase catalogBase)
        {
            if (catalogBase == null)
            {
                this.CatalogBase = new CatalogBase();
                this.CatalogBase.CatalogPath = this.CatalogPath;
                this.CatalogBase.SchemaPath = this.SchemaPath;
                this.CatalogBase.MemoPath = this.MemoPath;
                this.CatalogBase.DefaultSchema = this.DefaultSchema;
                this.CatalogBase.DisableEmptyRows = true;
                // LoadSchema runs last, after the paths and DefaultSchema are assigned.
                this.CatalogBase.LoadSchema();
            }
            else
            {
                catalogBase.CatalogPath = this.CatalogPath;
                catalogBase.SchemaPath = this.SchemaPath;
                catalogBase.MemoPath = this.MemoPath;
                catalogBase.DefaultSchema = this.DefaultSchema;
                catalogBase.DisableEmptyRows = true;
                // Same settings and load order as the new-instance branch.
                catalogBase.LoadSchema();
            }
        }

        /// <summary>
        /// Copies the host's current OnError value into twenty sub-editors, including
        /// editorCatalog. Each editor keeps the value read at call time, so OnError should be set
        /// before this runs. Replacing it later does not reach the sub-editors until this method is
        /// called again.
        /// </summary>
        public void InitializeErrorHandlers()
        {
            editorCatalog.OnError = this.OnError;
            editorParameter.OnError = this.OnError;
            editorParamType.OnError = this.OnError;
            editorCodeType.OnError = this.OnError;
            editorProfile.OnError = this.OnError;
            editorListClass.OnError = this.OnError;
            editorListItem.OnError = this.OnError;
            editorDAT.OnError = this.OnError;
            editorColumn.OnError = this.OnError;
            editorColumnList.OnError = this.OnError;
            editorObsClass.OnError = this.OnError;
            editorObsBC.OnError = this.OnError;
            editorObsExt1.OnError = this.OnError;
            editorObsExt2.OnError = this.OnError;
            editorObsParam.OnError = this.OnError;
            editorScoringClass.OnError = this.OnError;
            editorRating.OnError = this.OnError;
            editorRatObj.OnError = this.OnError;
            editorRatOvr.OnError = this.OnError;
            editorRatParam.OnError = this.OnError;
        }

        /// <summary>
        /// Returns the editor to an empty, unloaded state. It clears the catalog data, cached
        /// lookup lists, column sets, current selections and the sub-editors, then refreshes the
        /// title and reports an Empty action.
        /// </summary>
        public void ClearEditor()
        {
            // Resets the XML-load flag so the next load starts without it.
            m_loadFromXML = false;
            this.CatalogBase.Clear();
            // Each null-out below is paired with clearing a specific entry of a column collection.
            // The indexes must stay matched to the collections the lists were bound into.
            m_maskParamTypeFlag = null;
            m_paramCols[10].Clear();
            m_paramXCols[24].Clear();
            m_maskCodeTypeFlag = null;
            m_baseCodeCols[9].Clear();
            m_charExt1Cols[10].Clear();
            m_charExt2Cols[10].Clear();
            m_listColumnID = null;
            m_paramXCols[21].Clear();
            m_listListClassID = null;
            m_paramXCols[22].Clear();
            m_listDAT = null;
            m_columnCols[3].Clear();
            m_columnCols[26].Clear();
            m_listListClass = null;
            m_columnCols[25].Clear();
            m_listParamID = null;
            m_columnListCols[17].Clear();
            m_listNodePart = null;
            m_ratingCols[8].Clear();
            // All current-row references are dropped, so no later code works on rows from the
            // cleared CatalogBase.
            m_currentCatalog = null;
            m_currentCodeClass = null;
            m_currentBaseCode = null;
            m_currentCharExt1 = null;
            m_currentCharExt2 = null;
            m_currentProfile = null;
            m_currentListClass = null;
            m_currentDAT = null;
            m_currentColumn = null;
            m_currentColumnLC = null;
            m_currentScoreClass = null;
            editorCatalog.Clear();
            editorParameter.Clear();
            editorParamType.Clear();
            editorCodeType.Clear();
            editorProfile.Clear();
            editorListClass.Clear();
            editorListItem.Clear();
            editorColumn.Clear();
            editorColumnList.Clear();
            editorObsClass.Clear();
            editorObsBC.Clear();
            editorObsExt1.Clear();
            editorObsExt2.Clear();
            editorObsParam.Clear();
            editorScoringClass.Clear();
            editorRating.Clear();
            editorRatObj.Clear();
            editorRatOvr.Clear();
            editorRatParam.Clear();
            // Title and style are refreshed only after the data is gone, so they reflect the empty
            // state.
            SetTitleAndStyle();
            this.LoadedCatalogInfo = null;
            // Notifies any subscriber that the editor is now empty. The null check skips the call
            // when nothing is attached.
            if (OnDirty != null) OnDirty(this, TORLATIX.Core.UI.SHORTCUTKEYS.ShortcutKeys.ApAction.Empty);
            // CatalogLoaded is set to false as the final step, after every reset above.
            CatalogLoaded = false;
        }

        /// <summary>
        /// Binds the log and trash grids to their CatalogBase tables. Each grid gets a filter
        /// string and is sorted newest first by Created. Both filters are built the same way. The
        /// catalog clause is added when a catalog is current, and the station clause is added when
        /// the matching show-all flag is off and a workstation name is set.
        /// </summary>
        public void BindLogAndTrash()
        {
            String filter = "";
            if (m_currentCatalog != null)
            {
                // The catalog ID value from the current row is inserted without quotes. For ID 7,
                // the clause is QFilter("CatalogID") followed by =7.
                filter = filter + TORLATIX.Core.Core.CoreLib.QFilter(CatalogTable.CatalogID.ToString()) + "=" + m_currentCatalog[CatalogTable.ID.ToString()] + "";
            }
            // Single quotes in the station name are doubled so the name stays one string literal.
            // For example, station ST'1 with catalog 7 gives QFilter("CatalogID")=7 AND
            // QFilter("Station")='ST''1'. With no current catalog and show-all on, the filter
            // stays an empty string.
            if (!m_viewLogShowAll && !String.IsNullOrEmpty(this.WorkstationName)) filter = filter + (filter.Length > 0 ? " AND " : "") + TORLATIX.Core.Core.CoreLib.QFilter(CatalogTable.Station.ToString()) + "='" + this.WorkstationName.Replace("'", "''") + "'";
            ultraGridLog.DataSource = CatalogBase.Tables[CatalogTable.CatalogLog.ToString()];
            ultraGridLog.Filter = filter;
            ultraGridLog.Sort = "Created DESC";
            // Resetting the filter keeps the log clauses from leaking into the trash filter.
            filter = "";
            if (m_currentCatalog != null)
            {
                filter = filter + TORLATIX.Core.Core.CoreLib.QFilter(CatalogTable.CatalogID.ToString()) + "=" + m_currentCatalog[CatalogTable.ID.ToString()] + "";
            }
            // The trash grid uses m_viewTrashShowAll, so the log and trash views can be limited to
            // this station independently.
            if (!m_viewTrashShowAll && !String.IsNullOrEmpty(this.WorkstationName)) filter = filter + (filter.Length > 0 ? " AND " : "") + TORLATIX.Core.Core.CoreLib.QFilter(CatalogTable.Station.ToString()) + "='" + this.WorkstationName.Replace("'", "''") + "'";
            ultraGridTrash.DataSource = CatalogBase.Tables[CatalogTable.CatalogTrash.ToString()];
            ultraGridTrash.Filter = filter;
            ultraGridTrash.Sort = "Created DESC";
        }

        #endregion
    }
}
