/*
 * Copies catalog content from another catalog database, described by a CATDIR record, into the
 * tables of the editor's current CatalogBase. CopyCatalog and CopyComponent both build a
 * connection from the record, load a separate CatalogBase by the record's key, and then call
 * CopyTable once per table, OR-ing a distinct bit into an error mask for each table that reports
 * failure. Two shared fields, set before any copying, steer CopyTable: m_catalogReplacement
 * redirects a catalog reference to the currently selected catalog, and m_keyReplacement collects
 * old-to-new keys while cloning. Because tables copied later can only be remapped to keys recorded
 * by earlier ones, the order of the CopyTable calls matters. CheckCatalogAndProfiles separately
 * compares copied catalog and profile rows with records of the same key in a target database and
 * reports mismatches as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORLATIX.Core.CS;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Plugin;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        #region Copy

        /// <summary>
        /// Both copy methods return true only when every attempted table copied without error. A
        /// load failure skips all copying and sets 0x02, so it returns false; a missing
        /// CatalogBase skips all copying and leaves the result at zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CopyCatalog(CATDIR catalogDirectory, bool clone = true)
        {
            // Each failing step sets its own bit, so the mask shows which tables failed; for
            // example, failures in Parfi and Styles leave 0x08 | 0x4000 = 0x4008, and any nonzero
            // value makes the method return false.
            int runtimeErrors = 0x00;

            if (CatalogBase != null)
            {
                // ClearEditor runs before the source is loaded, so it has already run when the
                // load below fails and nothing is copied.
                ClearEditor();

                TORLATIX.Data.ConnectionInfo conn = new TORLATIX.Data.ConnectionInfo();
                conn.DatabaseTypeText = catalogDirectory.CDIR_DatabaseType;
                // CDIR_Authentication is read through .Value, so a record without an
                // authentication value throws InvalidOperationException here, outside any catch in
                // this method.
                conn.Authentication = (TORLATIX.Data.AuthenticationType)catalogDirectory.CDIR_Authentication.Value;
                conn.ServerOrPath = catalogDirectory.CDIR_ServerOrPath;
                conn.Service = catalogDirectory.CDIR_Service;
                conn.DatabaseName = catalogDirectory.CDIR_Database;
                conn.UserName = catalogDirectory.CDIR_User;
                // The stored password is decrypted only when present; otherwise conn.Password
                // keeps its default.
                if (!string.IsNullOrEmpty(catalogDirectory.CDIR_Password))
                    conn.Password = TORLATIX.Core.Core.CryptoLib.DecryptString(catalogDirectory.CDIR_Password, null);
                conn.Options = catalogDirectory.CDIR_DatabaseOption;
                var manager = new TORLATIX.Data.DataConnector(conn);
                // The connection string built by the connector is written back so that
                // newBase.CatalogServer below carries the complete string rather than its separate
                // parts.
                conn.ConnectionString = manager.Connection.ConnectionString;
                var database = new CatalogDatabase(new TORLATIX.Data.DataConnector(manager, @"WinCan", true), false);
                var newBase = new TORLATIX.WinCan.Standards.CatalogBase();
                // Rows are read from this separate newBase and added to this.CatalogBase by
                // CopyTable.
                InitializeCatalogBase(newBase);

                string catalogKey = catalogDirectory.CDIR_Key;
                newBase.CatalogServer = conn.ConnectionString;
                newBase.CatalogDatabase = database;

                // Tables are copied only when the source loads by key; otherwise bit 0x02 is set
                // and no table, view or log is touched.
                if (newBase.LoadFromDatabase(catalogKey))
                {
                    // A null catalog replacement keeps each row's own catalog reference, and the
                    // key map starts empty on every call, so keys cloned by an earlier import are
                    // not reused.
                    m_catalogReplacement = null;
                    m_keyReplacement = new Dictionary<Guid, Guid>();

                    // Catalog, Parfi, Param and UR_Param are copied without clone and keep their
                    // source values; keys are recorded in the map only by cloned tables, and only
                    // for tables copied earlier in this sequence.
                    if (!CopyTable(newBase, @"Catalog", @"CAT"))
                        runtimeErrors |= 0x01;

                    if (!CopyTable(newBase, @"Catpro", @"CAT", clone))
                        runtimeErrors |= 0x04;

                    if (!CopyTable(newBase, @"Parfi", @"PFI"))
                        runtimeErrors |= 0x08;

                    if (!CopyTable(newBase, @"Parfipi", @"PFI", clone))
                        runtimeErrors |= 0x10;

                    if (!CopyTable(newBase, @"Parpb", @"PAR", clone))
                        runtimeErrors |= 0x20;

                    if (!CopyTable(newBase, @"Paruse", @"PRU", clone))
                        runtimeErrors |= 0x40;

                    if (!CopyTable(newBase, @"Param", @"PAR"))
                        runtimeErrors |= 0x80;

                    if (!CopyTable(newBase, @"UR_Param", @"PARAM"))
                        runtimeErrors |= 0x100;

                    if (!CopyTable(newBase, @"UR_Format", @"FOR", clone))
                        runtimeErrors |= 0x200;

                    if (!CopyTable(newBase, @"UR_FormDet", @"DEF", clone))
                        runtimeErrors |= 0x400;

                    // UR_Class is the only table read in a fixed order, sorted by CLA_Code
                    // ascending, so its rows are added to the target in code order.
                    if (!CopyTable(newBase, @"UR_Class", @"CLS", clone, "CLA_Code ASC"))
                        runtimeErrors |= 0x800;

                    if (!CopyTable(newBase, @"UR_ClassDet", @"DEF", clone))
                        runtimeErrors |= 0x1000;

                    if (!CopyTable(newBase, @"UR_Copie", @"USE", clone))
                        runtimeErrors |= 0x2000;

                    if (!CopyTable(newBase, @"Styles", @"STY", clone))
                        runtimeErrors |= 0x4000;

                    if (!CopyTable(newBase, @"StanCode", @"COD", clone))
                        runtimeErrors |= 0x8000;

                    if (!CopyTable(newBase, @"StanDefect", @"DEF", clone))
                        runtimeErrors |= 0x10000;

                    if (!CopyTable(newBase, @"Inspection", @"INS", clone))
                        runtimeErrors |= 0x20000;

                    if (!CopyTable(newBase, @"InspectionPARPB", @"PRI", clone))
                        runtimeErrors |= 0x40000;

                    if (!CopyTable(newBase, @"InspectionPARPBValues", @"BVA", clone))
                        runtimeErrors |= 0x80000;

                    if (!CopyTable(newBase, @"InspectionPhrase", @"IPHR", clone))
                        runtimeErrors |= 0x100000;

                    if (!CopyTable(newBase, @"InspectionPhraseDetails", @"DET", clone))
                        runtimeErrors |= 0x200000;

                    ShowProgress("", -1);

                    int catalogCount = CatalogBase.CatalogCount;
                    int profileCount = CatalogBase.ProfileCount;
                    // Only the first entry returned by Version() supplies the schema version, date
                    // and memo shown on the form.
                    TORLATIX.WinCan.Standards.CatalogVersion schemaVersion = CatalogBase.Version()[0];
                    textFileName.Text = DefaultCatalogInfo.ToString();
                    textSchemaFileName.Text = System.IO.Path.Combine(CatalogBase.SchemaPath, CatalogBase.DefaultSchema);
                    textSchemaVersion.Text = schemaVersion.Version;
                    textSchemaDate.Text = schemaVersion.Date.ToShortDateString();
                    // Line breaks in the memo become spaces so it reads as a single line.
                    textSchemaMemo.Text = schemaVersion.Memo.Replace("\n", " ");

                    AppendPARAM(true);

                    AppendCATPRO();

                    tabCatalog_SelectedIndexChanged(tabCatalog, new EventArgs());
                    editorCatalog.Requery(null);
                    m_catalogCols[8].Input.ExpandBitMask(false);

                    Statistics();
                    BindLogAndTrash();

                    // Both branches log the same message; only the last argument differs, "Stub"
                    // when every table copied and "Fault" when any bit is set.
                    if (m_loggingNewItems)
                    {
                        if (runtimeErrors == 0x00)
                            editor_CreateLog(this, "Kataloguntersuchung " + CatalogName + " wurde importiert.", "TORLATIX.WinCan.CATALOG", "AQ_UR_Import", "Stub");
                        else
                            editor_CreateLog(this, "Kataloguntersuchung " + CatalogName + " wurde importiert.", "TORLATIX.WinCan.CATALOG", "AQ_UR_Import", "Fault");
                    }

                    // CatalogLoaded is set after any successful load, even when some tables
                    // failed, so it does not mean the copy was complete.
                    CatalogLoaded = true;
                }
                else
                    runtimeErrors |= 0x02;
            }

            return (runtimeErrors == 0x00);
        }

        /// <summary>
        /// Copies one group of tables from the source into the currently selected catalog without
        /// calling ClearEditor: component 0x01 copies the four InspectionPARPB and phrase tables,
        /// 0x02 copies UR_ClassDet, and any other value copies nothing yet still refreshes, logs
        /// and returns true once the source loads. Every table here is cloned, and the error bits
        /// match those CopyCatalog uses for the same tables.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CopyComponent(CATDIR catalogDirectory, int component)
        {
            int runtimeErrors = 0x00;

            if (CatalogBase != null)
            {
                TORLATIX.Data.ConnectionInfo conn = new TORLATIX.Data.ConnectionInfo();
                conn.DatabaseTypeText = catalogDirectory.CDIR_DatabaseType;
                conn.Authentication = (TORLATIX.Data.AuthenticationType)catalogDirectory.CDIR_Authentication.Value;
                conn.ServerOrPath = catalogDirectory.CDIR_ServerOrPath;
                conn.Service = catalogDirectory.CDIR_Service;
                conn.DatabaseName = catalogDirectory.CDIR_Database;
                conn.UserName = catalogDirectory.CDIR_User;
                if (!string.IsNullOrEmpty(catalogDirectory.CDIR_Password))
                    conn.Password = TORLATIX.Core.Core.CryptoLib.DecryptString(catalogDirectory.CDIR_Password, null);
                conn.Options = catalogDirectory.CDIR_DatabaseOption;
                var manager = new TORLATIX.Data.DataConnector(conn);
                conn.ConnectionString = manager.Connection.ConnectionString;
                var database = new CatalogDatabase(new TORLATIX.Data.DataConnector(manager, @"WinCan", true), false);
                var newBase = new TORLATIX.WinCan.Standards.CatalogBase();
                InitializeCatalogBase(newBase);

                string catalogKey = catalogDirectory.CDIR_Key;
                newBase.CatalogServer = conn.ConnectionString;
                newBase.CatalogDatabase = database;

                if (newBase.LoadFromDatabase(catalogKey))
                {
                    // With the replacement set to the selected catalog's primary key, CopyTable
                    // writes that key into its guarded column for every copied row; the cast
                    // throws if the current catalog row holds no Guid there.
                    m_catalogReplacement = new Guid?((Guid)m_currentCatalog[CONST.CAT_PK_CatalogID]);
                    // Without a key map, cloned rows still get new keys, but these are not
                    // recorded and reference values are copied unchanged.
                    m_keyReplacement = null;

                    if (component == 0x01)
                    {
                        if (!CopyTable(newBase, @"InspectionPARPB", @"PRI", true))
                            runtimeErrors |= 0x40000;

                        if (!CopyTable(newBase, @"InspectionPARPBValues", @"BVA", true))
                            runtimeErrors |= 0x80000;

                        if (!CopyTable(newBase, @"InspectionPhrase", @"IPHR", true))
                            runtimeErrors |= 0x100000;

                        if (!CopyTable(newBase, @"InspectionPhraseDetails", @"DET", true))
                            runtimeErrors |= 0x200000;
                    }
                    else if (component == 0x02)
                    {
                        if (!CopyTable(newBase, @"UR_ClassDet", @"DEF", true))
                            runtimeErrors |= 0x1000;
                    }

                    ShowProgress("", -1);

                    tabCatalog_SelectedIndexChanged(tabCatalog, new EventArgs());
                    Statistics();

                    // Logging mirrors CopyCatalog, but CatalogLoaded is not set here.
                    if (m_loggingNewItems)
                    {
                        if (runtimeErrors == 0x00)
                            editor_CreateLog(this, "Kataloguntersuchung " + CatalogName + " wurde importiert.", "TORLATIX.WinCan.CATALOG", "AQ_UR_Import", "Stub");
                        else
                            editor_CreateLog(this, "Kataloguntersuchung " + CatalogName + " wurde importiert.", "TORLATIX.WinCan.CATALOG", "AQ_UR_Import", "Fault");
                    }
                }
                else
                    runtimeErrors |= 0x02;
            }

            return (runtimeErrors == 0x00);
        }

        /// <summary>
        /// Adds a copy of each selected source row to the same-named table of this.CatalogBase and
        /// returns false when any error was caught. An error on one column is shown and the row is
        /// still added with its other columns; an error outside the column loop, such as a table
        /// missing from either base, stops the rest of that table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CopyTable(TORLATIX.WinCan.Standards.CatalogBase sourceBase, string table, string prefix, bool clone = false, string sourceSort = null)
        {
            bool success = true;

            ShowProgress(table, 0);

            try
            {
                DataTable sourceTable = sourceBase.Tables[table];
                DataTable targetTable = this.CatalogBase.Tables[table];
                // Target columns drive the copy, so a column found only in the source is ignored,
                // and one absent from the source raises an error for that column alone.
                DataColumn[] columns = targetTable.Columns.Cast<DataColumn>().ToArray();
                string filter = null;

                // Catalog and Paruse are read with no filter, so all their rows are taken; the
                // other tables use a filter built from prefix.
                if (table != @"Catalog" && table != @"Paruse")
                    filter = "" + prefix + "";

                DataRow[] source = sourceTable.Select(filter, sourceSort);
                // steps is the number of rows per progress point: with 500 rows it is 5, so row
                // 500 reports 500 / 5 = 100; below 100 rows it is 1 and the count itself is
                // reported.
                int steps = source.Length >= 100 ? source.Length / 100 : 0x01;
                int catalogCount = 0x00;

                foreach (DataRow row in source)
                {
                    Guid pkValue;
                    // The second target column is parsed as the row's key, and rows whose value
                    // there is not a Guid are skipped without counting as an error.
                    if (Guid.TryParse(string.Concat(row[columns[1].ColumnName]), out pkValue))
                    {
                        var newRow = targetTable.NewRow();

                        foreach (DataColumn column in columns)
                        {
                            try
                            {
                                // For Paruse and StanCode only columns with the table's own prefix
                                // are copied; the rest keep the new row's defaults.
                                if ((table == @"Paruse") && !column.ColumnName.StartsWith(@"PRU"))
                                    continue;

                                if ((table == @"StanCode") && !column.ColumnName.StartsWith(@"COD"))
                                    continue;

                                if (column.ColumnName == "")
                                    continue;

                                if (column.ColumnName == "")
                                    continue;

                                // When m_catalogReplacement is set, which only CopyComponent does,
                                // this column gets the current catalog's key in place of the
                                // source value.
                                if (column.ColumnName.EndsWith("") && m_catalogReplacement != null)
                                {
                                    newRow[column.ColumnName] = m_catalogReplacement;
                                    continue;
                                }

                                var value = row[column.ColumnName];

                                // Without clone the source value is copied as it is, keys
                                // included.
                                if (clone)
                                {
                                    if (column.ColumnName.EndsWith(""))
                                    {
                                        // Each cloned row gets a fresh Guid, and with a map
                                        // present the parsed source key is mapped to it;
                                        // Dictionary.Add throws on a key already mapped, which the
                                        // column catch reports as a failure.
                                        value = Guid.NewGuid();

                                        if (m_keyReplacement != null)
                                            m_keyReplacement.Add(pkValue, (Guid)value);
                                    }
                                    else if (m_keyReplacement != null && value != System.DBNull.Value && (column.ColumnName.EndsWith("") || column.ColumnName.EndsWith("")))
                                    {
                                        // References to rows not cloned earlier in this import
                                        // keep their source value.
                                        if (m_keyReplacement.ContainsKey((Guid)value))
                                            value = m_keyReplacement[(Guid)value];
                                    }
                                    else if (column.ColumnName.EndsWith(""))
                                    {
                                        // In clone mode this column is set to 1 instead of the
                                        // source value.
                                        value = 0x01;
                                    }
                                }

                                newRow[column.ColumnName] = value;
                            }
                            catch (Exception ex)
                            {
                                success = false;
                                ShowError(ex, @"TORLATIX.App.WinCan.VX.CONTENT_EDITORS.ObservationCatalogEditor", "");
                            }
                        }

                        // The row is added even after a column error, so it may be incomplete.
                        targetTable.Rows.Add(newRow);

                        // Pre-increment makes the first copied row count as 1.
                        ShowProgress(table, ++catalogCount / steps);
                    }
                }
            }
            catch (Exception ex)
            {
                success = false;
                ShowError(ex, @"TORLATIX.App.WinCan.VX.CONTENT_EDITORS.ObservationCatalogEditor", "");
            }

            // 100 is reported even after a caught error.
            ShowProgress(table, 100);

            return success;
        }

        /// <summary>
        /// Returns one line for each Catpro or Parpb row whose counterpart with the same key in
        /// targetDatabase has a different type, each line giving the source and target values
        /// separated by " / ". Rows with no counterpart are ignored, and the result is empty when
        /// nothing differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string CheckCatalogAndProfiles(CatalogDatabase targetDatabase)
        {
            var specifics = new StringBuilder();

            foreach (DataRow row in CatalogBase.Tables[@"Catpro"].Select())
            {
                // The cast needs a Guid in the key column; a DBNull there throws, and nothing here
                // catches it.
                var catalog = targetDatabase.FindCatalogByPK((Guid)row[CONST.CAT_PK_CatalogID]);

                if (BaseObjects.IsFound(catalog))
                {
                    // Five source fields are joined with no separator, and string.Concat turns
                    // DBNull into empty text, so the joined strings are compared, not field by
                    // field.
                    var sourceType = string.Concat(row[CONST.CAT_CAT_BaseType], row[CONST.CAT_CAT_SpecType],
                        row[CONST.CAT_CAT_Country], row[CONST.CAT_CAT_Language], row[CONST.CAT_CAT_Object]);

                    // Null target properties add nothing to the joined string, just as DBNull adds
                    // nothing on the source side.
                    var targetType = catalog.Data.CAT_BaseType + catalog.Data.CAT_CustomType + catalog.Data.CAT_Country 
                        + catalog.Data.CAT_Language + catalog.Data.CAT_ObjectType;
                    
                    // The comparison ignores case, so "de" and "DE" count as equal.
                    if (sourceType.ToUpper() != targetType.ToUpper())
                        specifics.Append(@"Katalog " + sourceType + @" / " + targetType + "\n");
                }
            }

            foreach (DataRow row in CatalogBase.Tables[@"Parpb"].Select())
            {
                // Profiles are looked up by a key read from each Parpb row and compared on
                // PRO_Format alone.
                var profile = targetDatabase.FindCatProByPK((Guid)row[""]);

                if (BaseObjects.IsFound(profile))
                {
                    var sourceType = string.Concat(row[""]);
                    var targetType = profile.Data.PRO_Format;

                    if (sourceType.ToUpper() != targetType.ToUpper())
                        specifics.Append(@"Profil " + sourceType + @" / " + targetType + "\n");
                }
            }

            return specifics.ToString();
        }

        #endregion
    }
}
