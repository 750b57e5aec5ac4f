/*
 * Provides the trash-bin handling and search navigation for the observation catalog editor
 * control, along with properties that wrap its backing fields. CatalogLoaded notifies
 * OnLoadedStatus on every set, and CatalogName is built from the first row of the
 * cat_trespipeheader table in CatalogBase. The undo handler reads the current trash grid row and
 * branches on its TypeCode. For a class entry it restores the matching row in the CatalogBase
 * table named by a TABLEDIR record. For a file entry it deletes the cat_trashbin record through
 * the loaded catalog connection and then from CatalogBase. TextSearchGo takes a search result row
 * and calls Find on nested sub-editors in order, going deeper only while each Find succeeds.
 */
using System;
using System.Linq;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : System.Windows.Forms.UserControl
    {
        public TORLATIX.Data.ConnectionInfo DefaultCatalogInfo
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_defaultCatatalogInfo; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_defaultCatatalogInfo = value; }
        }

        /// <summary>
        /// The FILE branch of the undo handler opens its database connection from this value, so it
        /// must be set before a file entry is undone.
        /// </summary>
        public TORLATIX.Data.ConnectionInfo LoadedCatalogInfo
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_loadedCatalogInfo; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_loadedCatalogInfo = value; }
        }

        /// <summary>
        /// The setter stores the value before notifying, so a handler that reads CatalogLoaded sees
        /// the new value. It notifies on every assignment, even when the value is unchanged.
        /// </summary>
        public bool CatalogLoaded
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_catalogLoaded; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_catalogLoaded = value;
                // OnLoadedStatus is a plain delegate property that may be unassigned, so it is
                // checked for null before being invoked.
                if (OnLoadedStatus != null)
                    OnLoadedStatus(this, m_catalogLoaded);
            }
        }

        public ObservationCatalogEditor_OnUpdateProgress OnUpdateProgress
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_onUpdateProgress; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_onUpdateProgress = value; }
        }

        /// <summary>
        /// This is invoked by the CatalogLoaded setter. Assigning it replaces any handler set
        /// before, because it is a delegate property and not an event.
        /// </summary>
        public ObservationCatalogEditor_OnLoadedStatus OnLoadedStatus
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_onLoadedStatus; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_onLoadedStatus = value; }
        }

        public TORLATIX.WinCan.CONTENT_EDITORS.BaseCatalogEditor_OnError OnError
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_onError; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_onError = value; }
        }

        /// <summary>
        /// Joins export time, operator name, catalog id, version and save time from the first
        /// header row with underscores. For example, "T1", DBNull, "7", "2" and "T2" give
        /// "T1__7_2_T2", because DBNull concatenates as empty text. It returns null when the table
        /// is missing or has no rows.
        /// </summary>
        public string CatalogName
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // editorCatalog.Update runs before the header table is read, on every get of this
                // property.
                editorCatalog.Update();
                if (CatalogBase.Tables.Contains("cat_trespipeheader"))
                {
                    // Select with no filter returns all rows of the table, and only the first one
                    // feeds the name.
                    System.Data.DataRow[] rows = CatalogBase.Tables["cat_trespipeheader"].Select();
                    if (rows.Length > 0)
                        return rows[0]["TH_ExportTime"] + "_" + rows[0]["TH_OperatorName"] + "_" +
                               rows[0]["TH_IdCatalog"] + "_" + rows[0]["TH_Version"] + "_" + rows[0]["TH_SaveTime"];
                }
                return null;
            }
        }

        public string ProtocolFilePath
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_protocolFilePath; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_protocolFilePath = value; }
        }

        public global::System.Windows.Forms.ToolStripMenuItem RemoveScoreClassMenuItem
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_removeScoreClassMenuItem; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_removeScoreClassMenuItem = value; }
        }
        /// <summary>
        /// Follows the designer dispose pattern: the components container is disposed only on an
        /// explicit Dispose call, and base.Dispose always runs afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Undoes the trash entry under the grid's current row. The action depends on the entry's
        /// TypeCode, and each branch first asks for confirmation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void contextMenuUndo_Click(global::System.Object sender, global::System.EventArgs e)
        {
            // Current is null when the grid's binding source has no current item, and in that case
            // the handler does nothing.
            System.Data.DataRowView row = (System.Data.DataRowView)ultraGridTrash.BindingSource.Current;
            if (row != null)
            {
                System.Object o_uuid = row.Row["OID"];
                // TypeCode and TableCode are cast directly to string, so these columns must hold
                // string values.
                System.String type = (System.String)row.Row["TypeCode"];
                System.String tableCode = (System.String)row.Row["TableCode"];
                System.Object o_table_uuid = row.Row["OID_Table"];
                System.Object o_tres_uuid = row.Row["OID_TRES"];
                System.Object o_prefix_uuid = row.Row["TDIR_prefix"];
                TORLATIX.WinCan.Data.EF.TABLEDIR TABLEDIR;
                System.String prefix;
                System.String filter;
                // The type is upper-cased before matching, so "class", "Class" and "CLASS" all
                // take the same branch.
                switch (type.ToUpper())
                {
                    case "CLASS":
                        if (System.Windows.Forms.MessageBox.Show("Class wurde gelöscht. Möchten Sie diesen Class wiederherstellen?", "Hinweis",
                                                                 System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) ==
                            System.Windows.Forms.DialogResult.Yes)
                        {
                            try
                            {
                                if (o_table_uuid != null)
                                {
                                    // The OID_Table value is turned into text and parsed as a
                                    // Guid, then used to look up one TABLEDIR record by its OID.
                                    // That record names the catalog table and the column prefix.
                                    TABLEDIR = this.SystemDatabase.TABLEDIRS("WHERE [OID]='" + new System.Guid(String.Concat(o_table_uuid)) + "'", "",0,0).FirstOrDefault();
                                    // A non-empty target prefix wins over the original one. For
                                    // example, a target of "" and an original of "OH" give prefix
                                    // "OH".
                                    prefix = String.IsNullOrEmpty(TABLEDIR.TDIR_TargetPrefix)
                                                 ? TABLEDIR.TDIR_OriginalPrefix
                                                 : TABLEDIR.TDIR_TargetPrefix;
                                    // With prefix "OH", the filter becomes OH_UUID = '<guid>',
                                    // where the guid comes from OID_TRES in its default hyphenated
                                    // form.
                                    filter = prefix + "_UUID = '" + new System.Guid(String.Concat(o_tres_uuid)) + "'";
                                    // The restore only happens when CatalogBase holds a table
                                    // whose name equals the TDIR_Key of the record.
                                    if (CatalogBase.Tables.Contains(TABLEDIR.TDIR_Key))
                                    {
                                        System.Data.DataRow[] rows = this.CatalogBase.Tables[TABLEDIR.TDIR_Key].Select(filter);
                                        if ((rows != null) && (rows.Length > 0))
                                        {
                                            // The dialog receives the same table, prefix and
                                            // filter, so it works on the rows that were just
                                            // selected.
                                            TORLATIX.WinCan.UI.CatalogEditorUndoDelete dlg = new TORLATIX.WinCan.UI.CatalogEditorUndoDelete("Objekte");
                                            dlg.CatalogBase = this.CatalogBase;
                                            dlg.Table = TABLEDIR.TDIR_Key;
                                            dlg.Prefix = prefix;
                                            dlg.Filter = filter;
                                            if (dlg.ShowDialog(default(TORLATIX.Core.UI.ShowMode), default(TORLATIX.Core.UI.PresetMode), this.ProgramConfig) == System.Windows.Forms.DialogResult.OK)
                                            {
                                                // Only the first matching row is changed. Clearing
                                                // the prefixed DeleteTime column removes the
                                                // deletion mark, and TransferTime is set to the
                                                // current local time.
                                                rows[0][prefix + "_DeleteTime"] = System.DBNull.Value;
                                                rows[0][prefix + "_TransferTime"] = System.DateTime.Now;
                                                // AcceptChanges marks the edited row as Unchanged in
                                                // the in-memory table, so its row state no longer
                                                // shows it as modified.
                                                this.CatalogBase.Tables[TABLEDIR.TDIR_Key].AcceptChanges();
                                                this.editor_CreateLog(this, "Die Anweisung zur Wiedeherstellung der Dateien wurden im Tabelle '" + TABLEDIR.TDIR_Key + "' in Katalog eingefügt.", "Rückgängig machen",
                                                                      "Truhe",
                                                                      "Die Wiederherstellung in der Tabelle wurde erfolgreich durchgeführt.");
                                            }

                                        }
                                        else
                                            System.Windows.Forms.MessageBox.Show("Fehler bei Wiederherstellung. Die zugehörigen Dateien sind bereits nicht vorhanden.", "Hinweis",
                                                                                 System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                    }
                                }
                            }
                            catch (global::System.Exception)
                            {

                            }
                        }
                        break;
                    // Removes the file's record from the trash bin, both in the catalog database
                    // and in the in-memory cat_trashbin table.
                    case "FILE":
                        if (System.Windows.Forms.MessageBox.Show("Die Datei wird aus Truhe entfernt und kann nun gelöscht werden. Fortfahren?", "Hinweis",
                                                                 System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) ==
                            System.Windows.Forms.DialogResult.Yes)
                        {
                            TORLATIX.Data.ConnectionInfo conInfo = LoadedCatalogInfo;
                            // The branch runs only when LoadedCatalogInfo passes
                            // ConnectionInfo.IsValid.
                            if (TORLATIX.Data.ConnectionInfo.IsValid(conInfo))
                            {
                                // The outer connector is disposed when the using block ends. The
                                // connector built on it for cat_trashbin is handed to the
                                // CatalogDatabase context.
                                using (TORLATIX.Data.DataConnector conn = new TORLATIX.Data.DataConnector(conInfo))
                                {
                                    TORLATIX.WinCan.Database.CatalogDatabase context = new TORLATIX.WinCan.Database.CatalogDatabase(new TORLATIX.Data.DataConnector(conn, "cat_trashbin", true), false);
                                    // The trash record is looked up by its primary key, which is
                                    // the row's OID parsed as a Guid.
                                    TORLATIX.WinCan.Business.CatTrash ct = (TORLATIX.WinCan.Business.CatTrash)context.FindCatalogTrashByPK(new System.Guid(String.Concat(o_uuid)));
                                    // Delete and Commit run only when IsFound reports a match, so
                                    // a record that is already gone skips the database step. The
                                    // local row is still removed after that.
                                    if (TORLATIX.WinCan.Business.BaseObjects.IsFound(ct))
                                    {
                                        context.Delete(ct, 1);
                                        context.Commit(true, null);
                                    }
                                    conn.Close();
                                    // Rows.Find searches by the table's primary key, so
                                    // cat_trashbin in CatalogBase needs a primary key defined.
                                    // Removing the row takes the entry out of the data behind the
                                    // trash grid.
                                    System.Data.DataRow row_trash = CatalogBase.Tables["cat_trashbin"].Rows.Find(o_uuid);
                                    if (row_trash != null)
                                        CatalogBase.Tables["cat_trashbin"].Rows.Remove(row_trash);
                                    CatalogBase.Tables["cat_trashbin"].AcceptChanges();
                                }
                            }
                        }
                        break;
                    case "VIDEO":
                        if (System.Windows.Forms.MessageBox.Show("Ein Video-Stream wurde aus Truhe gelöscht. Möchten Sie einzelne Video wiederherstellen?", "Hinweis",
                                                                 System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information) ==
                            System.Windows.Forms.DialogResult.Yes)
                        {

                        }
                        break;
                    case "IMAGE":
                        if (System.Windows.Forms.MessageBox.Show("Ein Foto wurde aus Truhe gelöscht. Möchten Sie einzelne Foto wiederherstellen?", "Hinweis",
                                                                 System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                        {

                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Reads the same columns from the current trash grid row as the undo handler, then shows a
        /// confirmation message chosen by the upper-cased TypeCode.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void contextMenuDelete_Click(global::System.Object sender, global::System.EventArgs e)
        {
            System.Data.DataRowView row = (System.Data.DataRowView)ultraGridTrash.BindingSource.Current;
            if (row != null)
            {
                System.String tableCode = (System.String)row.Row["TableCode"];
                System.String type = (System.String)row.Row["TypeCode"];
                System.Object o_table_uuid = row.Row["OID_Table"];
                System.Object o_forgn_uuid = row.Row["OID_TRES"];
                System.Object o_prefix_uuid = row.Row["TDIR_prefix"];
                switch (type.ToUpper())
                {
                    case "CLASS":
                        if (System.Windows.Forms.MessageBox.Show("Der ausgewählte Class wird permanent gelöscht. Fortfahren?", "Hinweis",
                                                                 System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {

                        }
                        break;
                    case "FILE":
                        if (System.Windows.Forms.MessageBox.Show("Die ausgewählte Datei wird SOFORT ENTGÜLTIG gelöscht. Fortfahren?", "Hinweis",
                                                                 System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {

                        }
                        break;
                    case "VIDEO":
                        if (System.Windows.Forms.MessageBox.Show("Ein Video-Stream wurde aus Truhe gelöscht. Möchten Sie einzelne Video DAUERHAFT löschen?", "Hinweis",
                                                                 System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                        {

                        }
                        break;
                    case "IMAGE":
                        if (System.Windows.Forms.MessageBox.Show("Ein Foto wurde aus Truhe gelöscht. Möchten Sie einzelne Foto DAUERHAFT löschen?", "Hinweis",
                                                                 System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                        {

                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Hands the newly current parameter row to the three observation sub-editors, so all of
        /// them refer to the same row.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void editorObsParam_OnCurrentChanged(global::System.Object sender, System.Data.DataRow row)
        {
            editorObsBC.ObsParameter = row;
            editorObsExt1.ObsParameter = row;
            editorObsExt2.ObsParameter = row;
        }

        /// <summary>
        /// Moves the sub-editors to the records of a search result row. The EK_Value code selects
        /// the chain of editors to use. Each level is searched only if the editor is initialized
        /// and the Find at the level above returned true.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void TextSearchGo(System.Data.DataRow row)
        {
            if (row != null)
            {
                // A DBNull or an unlisted code matches no case, so nothing is searched.
                System.String Value_ObsID = global::System.Convert.ToString(row["EK_Value"]);
                switch (Value_ObsID)
                {
                    case "01":
                        // Break leaves the whole switch, so an uninitialized editor stops the
                        // chain at that level.
                        if (!editorObsClass.IsInitialized)
                            break;
                        editorObsClass.Find("EK_ObsIDVal", row["OH_ObsIDVal"]);
                        break;
                    case "02":
                        if (!editorObsClass.IsInitialized)
                            break;
                        // The observation class must be found first. Only then is editorObsBC
                        // searched by OH_UUID.
                        if (editorObsClass.Find("EK_ObsIDVal", row["OH_ObsIDVal"]))
                        {
                            if (!editorObsBC.IsInitialized)
                                break;
                            editorObsBC.Find("OH_UUID", row["OH_UUID"]);
                        }
                        break;
                    // These three codes share a four-level chain. First the class is matched by
                    // OH_ObsIDVal, then editorObsBC by OH_UUID, then editorObsExt1 by OP_UUID, and
                    // last editorObsExt2 by OP_OH_SourceOID.
                    case "07":
                    case "11":
                    case "17":
                        if (!editorObsClass.IsInitialized)
                            break;
                        if (editorObsClass.Find("EK_ObsIDVal", row["OH_ObsIDVal"]))
                        {
                            if (!editorObsBC.IsInitialized)
                                break;
                            if (editorObsBC.Find("OH_UUID", row["OH_UUID"]))
                            {
                                if (!editorObsExt1.IsInitialized)
                                    break;
                                if (editorObsExt1.Find("OP_UUID", row["OP_UUID"]))
                                {
                                    if (!editorObsExt2.IsInitialized)
                                        break;
                                    // A DBNull source OID ends the chain before editorObsExt2 is
                                    // searched.
                                    if (row["OP_OH_SourceOID"] == global::System.DBNull.Value) break;
                                    editorObsExt2.Find("OP_UUID", row["OP_OH_SourceOID"]);
                                }
                            }
                        }
                        break;
                    case "12":
                        if (!editorParameter.IsInitialized)
                            break;
                        // The result's OH_UUID is matched against the ODA_UUID column of the
                        // parameter editor.
                        editorParameter.Find("ODA_UUID", row["OH_UUID"]);
                        break;
                    case "18":
                        if (!editorColumn.IsInitialized)
                            break;
                        // The result's OH_UUID is matched against the CAC_OH_UUID column of the
                        // column editor.
                        editorColumn.Find("CAC_OH_UUID", row["OH_UUID"]);
                        break;
                    case "19":
                        if (!editorListClass.IsInitialized)
                            break;
                        editorListClass.Find("CAL_UUID", row["OH_UUID"]);
                        break;
                    // The same OH_UUID first locates the list class by CAL_UUID and then the list
                    // item by CALI_CAL_OH_Source. The item is searched only if the class was
                    // found.
                    case "20":
                        if (!editorListClass.IsInitialized)
                            break;
                        if (editorListClass.Find("CAL_UUID", row["OH_UUID"]))
                        {
                            if (!editorListItem.IsInitialized)
                                break;
                            editorListItem.Find("CALI_CAL_OH_Source", row["OH_UUID"]);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Passes the flag unchanged to editorRating, which does the work.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveScoreClass(bool remove)
        {
            editorRating.RemoveScoreClass(remove);
        }
        /// <summary>
        /// Forwards the foreign key and parent value raised by the parameter editor to
        /// CheckColumnIDDuplicates.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void editorObsParam_OnPX_ColumnID(global::System.Object sender, string foreignKey, object parentValue)
        {
            CheckColumnIDDuplicates(foreignKey, parentValue);
        }
    }
}
