/*
 * Copies an observation catalog between the editor's in-memory CatalogBase tables and a
 * caller-supplied DataSet, in both directions. ExportCatalog walks a fixed list of schema tables
 * in order and passes each to ExportTable, which filters, sorts and copies rows column by column,
 * optionally encrypting selected text columns, and then writes a summary text into the first
 * catalog row. ImportCatalog clears the editor, pulls the same tables in the same order through
 * ImportTable, and then refreshes the form's schema fields, grids and statistics. Both directions
 * record per-table failures in a bit mask with one bit per table, and the table order and bit
 * values match between export and import.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor
    {
        #region methods

        /// <summary>
        /// Fills targetDataSet, whose tables must already carry the wanted columns, from
        /// CatalogBase; catalogName receives the editor's CatalogName only when the export actually
        /// runs. The result is always true: table failures only choose between the OK and NOK log
        /// entries.
        /// </summary>
        public bool ExportCatalog(DataSet targetDataSet, int version, out string catalogName, bool encrypt = true)
        {
            // One bit per table, set when ExportTable reports a failure for it, e.g. ParamInfo
            // failing gives 0x1 and Observation failing adds 0x800.
            int errors = 0;
            catalogName = null;

            // With no catalog or no target, nothing is written, catalogName stays null and the
            // method still returns true.
            if (CatalogBase != null && targetDataSet != null)
            {
                // update outstanding changes
                UpdateEditor();

                // Receives each table's copied-row total, but every call overwrites it and the
                // totals used below are read from the target tables instead.
                int count = 0;
                // Summary text that ends up in the comment column of the first exported catalog
                // row.
                string tableCommentSchema = "-------------------------\nTot aantal tabellen: 33";
                if(version > 3)
                {
                    tableCommentSchema += "\n==> extentie tabel: WIN_OBS_LOG_IDS";
                    // DataColumnCollection.Add throws if a column with this name already exists,
                    // so for versions above 3 the target catalog table must arrive without the
                    // comment column.
                    targetDataSet.Tables[CatalogBase.Schema.ObservationCatalog.TableName].Columns.Add(
                        new DataColumn(CatalogBase.Schema.ObservationCatalog.CommentTable, typeof(string)));
                    // Forcing encrypt off makes every table and the summary text plain for these
                    // versions, whatever the caller asked for.
                    encrypt = false;
                }

                // The table order here is the same as in ImportCatalog, and each table has its own
                // bit, so a failure mask can be read the same way on both sides.
                if (!ExportTable(targetDataSet, CatalogBase.Schema.ParamInfo.TableName, encrypt, 
                    out count)) errors |= 0x00000001;
                
                if (!ExportTable(targetDataSet, CatalogBase.Schema.ObservationCatalog.TableName, encrypt,
                    out count)) errors |= 0x00000004;
                
                if (!ExportTable(targetDataSet, CatalogBase.Schema.ObservationTypes.TableName, encrypt,
                    out count)) errors |= 0x00000008;
                // string.Concat turns the row count into text, e.g. 12 exported types give "12";
                // Replace changes the text only where the token is present.
                tableCommentSchema = tableCommentSchema.Replace("@<eoi>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.ObservationTypes.TableName].Rows.Count));

                if (!ExportTable(targetDataSet, CatalogBase.Schema.ObservationGroups.TableName, encrypt, 
                    out count)) errors |= 0x00000010;
                tableCommentSchema = tableCommentSchema.Replace("@<eog>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.ObservationGroups.TableName].Rows.Count));
                
                if (!ExportTable(targetDataSet, CatalogBase.Schema.Question.TableName, encrypt, 
                    out count)) errors |= 0x00000020;
                if (!ExportTable(targetDataSet, CatalogBase.Schema.Answers.TableName, encrypt,
                    out count)) errors |= 0x00000040;
                tableCommentSchema = tableCommentSchema.Replace("@<eoa>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.Answers.TableName].Rows.Count));
                if (!ExportTable(targetDataSet, CatalogBase.Schema.Connections.TableName, encrypt,
                    out count)) errors |= 0x00000080;
                tableCommentSchema = tableCommentSchema.Replace("@<eoc>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.Connections.TableName].Rows.Count));

                if (!ExportTable(targetDataSet, CatalogBase.Schema.Conditions.TableName, encrypt,
                    out count)) errors |= 0x00000100;
                tableCommentSchema = tableCommentSchema.Replace("@<eoc>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.Conditions.TableName].Rows.Count));
                if (!ExportTable(targetDataSet, CatalogBase.Schema.UserLabels.TableName, encrypt,
                    out count)) errors |= 0x00000200;
                tableCommentSchema = tableCommentSchema.Replace("@<eoul>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.UserLabels.TableName].Rows.Count));

                if (!ExportTable(targetDataSet, CatalogBase.Schema.UserActions.TableName, encrypt,
                    out count)) errors |= 0x00000400;
                tableCommentSchema = tableCommentSchema.Replace("@<eoua>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.UserActions.TableName].Rows.Count));

                // Observation rows are copied ordered by QuestionId and then AnswerNo instead of
                // in source order.
                if (!ExportTable(targetDataSet, CatalogBase.Schema.Observation.TableName, encrypt, 
                    out count, "QuestionId,AnswerNo")) errors |= 0x00000800;
                tableCommentSchema = tableCommentSchema.Replace("@<eop>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.Observation.TableName].Rows.Count));

                if (!ExportTable(targetDataSet, CatalogBase.Schema.DropDown.TableName, encrypt,
                    out count)) errors |= 0x00001000;

                if (!ExportTable(targetDataSet, CatalogBase.Schema.ConnectionTagLog.TableName, encrypt,
                    out count)) errors |= 0x00002000;
                tableCommentSchema = tableCommentSchema.Replace("@<eol>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.ConnectionTagLog.TableName].Rows.Count));
                
                if (!ExportTable(targetDataSet, CatalogBase.Schema.GradeProfile.TableName, encrypt,
                    out count)) errors |= 0x00004000;
                tableCommentSchema = tableCommentSchema.Replace("@<eog>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.GradeProfile.TableName].Rows.Count));

                if (!ExportTable(targetDataSet, CatalogBase.Schema.Localization.TableName, encrypt,
                    out count)) errors |= 0x00008000;
                tableCommentSchema = tableCommentSchema.Replace("@<eol>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.Localization.TableName].Rows.Count));
                
                if (!ExportTable(targetDataSet, CatalogBase.Schema.LocalizedStrings.TableName, encrypt,
                    out count)) errors |= 0x00010000;
                tableCommentSchema = tableCommentSchema.Replace("@<eols>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.LocalizedStrings.TableName].Rows.Count));
                
                if (!ExportTable(targetDataSet, CatalogBase.Schema.SneltoetsCatalog.TableName, encrypt,
                    out count)) errors |= 0x00020000;
                tableCommentSchema = tableCommentSchema.Replace("@<eosc>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.SneltoetsCatalog.TableName].Rows.Count));
                
                if (!ExportTable(targetDataSet, CatalogBase.Schema.SneltoetsCatalogTranslation.TableName, encrypt,
                    out count)) errors |= 0x00040000;
                tableCommentSchema = tableCommentSchema.Replace("@<eocs>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.SneltoetsCatalogTranslation.TableName].Rows.Count));
                
                if (!ExportTable(targetDataSet, CatalogBase.Schema.SneltoetsReplay.TableName, encrypt,
                    out count)) errors |= 0x00080000;
                tableCommentSchema = tableCommentSchema.Replace("@<eor>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.SneltoetsReplay.TableName].Rows.Count));

                if (!ExportTable(targetDataSet, CatalogBase.Schema.LineData.TableName, encrypt,
                    out count)) errors |= 0x00100000;
                tableCommentSchema = tableCommentSchema.Replace("@<eod>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.LineData.TableName].Rows.Count));
                
                if (!ExportTable(targetDataSet, CatalogBase.Schema.ConnectionData.TableName, encrypt,
                    out count)) errors |= 0x00200000;
                tableCommentSchema = tableCommentSchema.Replace("@<eocd>@", string.Concat(
                    targetDataSet.Tables[CatalogBase.Schema.ConnectionData.TableName].Rows.Count));

                ShowProgress("", -1);
                tableCommentSchema = tableCommentSchema.Replace("@<msg1>@", "-------------------------");

                // Rows[0] needs at least one exported catalog row; with none, the indexer throws
                // and, since this code is outside any try, the exception leaves ExportCatalog.
                // ExportTable skips the comment column, so this is the only place it gets a value.
                if (encrypt) targetDataSet.Tables[CatalogBase.Schema.ObservationCatalog.TableName].Rows[0][
                    CatalogBase.Schema.ObservationCatalog.CommentTable] = TORLATIX.Core.CatalogCrypto.EnCrypt(tableCommentSchema);
                else targetDataSet.Tables[CatalogBase.Schema.ObservationCatalog.TableName].Rows[0][
                    CatalogBase.Schema.ObservationCatalog.CommentTable] = tableCommentSchema;
                // Marks the catalog table's rows as unchanged after the comment is written, so the
                // comment does not show up as a pending modification.
                targetDataSet.Tables[CatalogBase.Schema.ObservationCatalog.TableName].AcceptChanges();

                ShowProgress("", -1);

                // Logging is optional; when on, one entry per export records whether any table bit
                // was set.
                if (m_loggingExports)
                {
                    if(errors == 0) editor_CreateLog(this, "Export " + CatalogName + " completed",
                        "Export", "OK", "Output contains no errors");
                    else editor_CreateLog(this, "Export " + CatalogName + " completed",
                        "Export", "NOK", "Output contains errors");
                }
                // Set last, so an exception thrown above leaves catalogName null.
                catalogName = CatalogName;
            }

            return true;
        }

        /// <summary>
        /// Copies rows of one CatalogBase table into the target table of the same name, using the
        /// target's columns as the template. Returns false only if an exception was reported
        /// through ShowError; constraint and argument errors when adding a row are dropped without
        /// changing the result.
        /// </summary>
        private bool ExportTable(DataSet targetDataSet, string table, bool encrypt, out int count, string sourceSort = null)
        {
            bool errorless = true;
            // Counts only rows actually added to the target, not rows read or skipped.
            count = 0;

            ShowProgress(table, 0);
            try 
            {
                // A missing target table gives null here, so the next line throws; the outer catch
                // reports it and the method returns false.
                var targetTable = targetDataSet.Tables[table];
                var tableColumns = targetTable.Columns.Cast<DataColumn>().ToArray();

                // A target table with no columns gets no rows and still counts as success.
                if (tableColumns.Length > 0)
                {
                    string catalogFilter = null;
                    // Unless deleted items are being shown, rows are limited to those not marked
                    // deleted, using the prefix of the first column's name up to and including its
                    // first underscore; e.g. a first column "OC_Id" gives "(OC_Deleted IS NULL) ".
                    // With no underscore, IndexOf returns -1, the prefix is empty and the filter
                    // becomes "(Deleted IS NULL) ". ParamInfo and AccThresholdPerItem are never
                    // filtered.
                    if (!m_viewDeletedShow && table != CatalogBase.Schema.ParamInfo.TableName && 
                        table != CatalogBase.Schema.AccThresholdPerItem.TableName)
                        catalogFilter = "(" + tableColumns[0].ColumnName.Substring(0, 
                            tableColumns[0].ColumnName.IndexOf('_') + 1) + "Deleted IS NULL) ";
                    
                    // A null filter selects every row, and a null sort keeps the source's own
                    // order.
                    var sourceRows = CatalogBase.Tables[table].Select(catalogFilter, sourceSort);
                    // Progress steps once every increment rows; e.g. 1000 rows give an increment
                    // of 10, so the reported value climbs to 100, while 40 rows give an increment
                    // of 1 and the value climbs to 40.
                    int increment = sourceRows.Length >= 100 ? sourceRows.Length / 100 : 1, progress = 0;

                    foreach (DataRow row2 in sourceRows)
                    {
                        // Only rows whose first column holds a GUID are copied; DBNull becomes an
                        // empty string and fails the parse, so such rows are skipped.
                        if (Guid.TryParse(string.Concat(row2[
                            tableColumns[0].ColumnName]), out Guid dontskip))
                        {
                            // The new row starts with the target's column defaults, which remain
                            // in any column skipped below, and it joins the table only at
                            // Rows.Add.
                            DataRow newRow = targetTable.NewRow();
                            try
                            {
                                foreach (var column in tableColumns)
                                {
                                    try
                                    {
                                        // These columns are never copied; their target values come
                                        // from the target table's own defaults or, for the comment
                                        // column, from ExportCatalog.
                                        switch (column.ColumnName)
                                        {   // auto number fields
                                            case (CatalogBase.Schema.ObservationCatalog.LogId): continue;
                                            case (CatalogBase.Schema.ObservationCatalog.CommentTable): continue;
                                            case (CatalogBase.Schema.ObservationCatalog.PictInfo): continue;
                                            case (CatalogBase.Schema.LocalizedStrings.Modified): continue;
                                        }

                                        // Suffix match, so every column whose name ends with this
                                        // constant is skipped, whatever its prefix.
                                        if (column.ColumnName.EndsWith(CatalogBase.Schema.ObservationCatalog.
                                            QuestionOrderNo)) continue;

                                        object value = row2[column.ColumnName];
                                        // The column name is upper-cased before matching, so these
                                        // cases match only if the constants themselves are
                                        // upper-case; DBNull values are never encrypted.
                                        if (encrypt && value != DBNull.Value) switch (
                                            column.ColumnName.ToUpper())
                                            {
                                                // QuestionId keeps its raw value even when the
                                                // export is encrypted.
                                                case (CatalogBase.Schema.ObservationCatalog.QuestionId): break;
                                                case (CatalogBase.Schema.ObservationCatalog.QuestionNo):
                                                case (CatalogBase.Schema.ObservationCatalog.QuestionInput):
                                                case (CatalogBase.Schema.ObservationCatalog.QuestionInfo):
                                                case (CatalogBase.Schema.ObservationCatalog.QuestionOrder):
                                                case (CatalogBase.Schema.ObservationCatalog.PictId):
                                                case (CatalogBase.Schema.ObservationCatalog.AnswerNo):
                                                case (CatalogBase.Schema.ObservationCatalog.AnswerShortCode):
                                                case (CatalogBase.Schema.ObservationCatalog.AnswerDescription):
                                                case (CatalogBase.Schema.ObservationCatalog.AnswerDescriptionShort):
                                                case (CatalogBase.Schema.ObservationCatalog.Direction):
                                                case (CatalogBase.Schema.ObservationCatalog.Material):
                                                case (CatalogBase.Schema.ObservationCatalog.MaterialOld):
                                                case (CatalogBase.Schema.ObservationCatalog.VCode):
                                                case (CatalogBase.Schema.ObservationCatalog.ECode):
                                                case (CatalogBase.Schema.ObservationCatalog.OTInfo):
                                                case (CatalogBase.Schema.ObservationCatalog.OGInfo):
                                                    // Non-string values are turned into text first, e.g.
                                                    // the number 5 becomes "5" before encryption, so the
                                                    // target column must accept the encrypted string.
                                                    value = TORLATIX.Core.CatalogCrypto.EnCrypt(string.Concat(value));
                                                    break;
                                            }
                                        // Assigning by name to the target row can throw on a type
                                        // mismatch; that is handled per column below.
                                        newRow[column.ColumnName] = value;
                                    }
                                    catch (Exception e)
                                    {
                                        // A failing column marks the table as failed but does not
                                        // stop the row: the remaining columns are still copied and
                                        // the row is still added.
                                        errorless = false;
                                        ShowError(e, "TORLATIX.App.WinCan.VX.CONTENT_EDITORS." +
                                            "ObservationCatalogEditor", "Exception");
                                    }
                                }
                                // count rises only when Add succeeds, so rows rejected below are
                                // not counted.
                                targetTable.Rows.Add(newRow); count++;                        
                            }
                            catch (System.Data.InvalidConstraintException) { }
                            catch (System.ArgumentException a)
                            {
                                // filter add identical key error message
                                if (0 > a.Message.IndexOf("already belongs to this DataTable",
                                    StringComparison.OrdinalIgnoreCase)) 
                                { }
                            }
                            catch (Exception e)
                            {
                                // Any other failure while building or adding the row marks the
                                // table as failed and moves on to the next source row.
                                errorless = false;
                                ShowError(e, "TORLATIX.App.WinCan.VX.CONTENT_EDITORS." +
                                    "ObservationCatalogEditor", "Exception");
                            }
                        }
                        // Runs for every source row, including rows skipped by the GUID test, so
                        // progress tracks rows read rather than rows added.
                        ShowProgress(table, ++progress / increment);
                    }
                    // Marks all added rows as unchanged so the target holds a clean snapshot.
                    targetTable.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                // Failures outside the row loop, such as a missing source or target table or a bad
                // filter, end the copy for this table.
                errorless = false;
                ShowError(e, "TORLATIX.App.WinCan.VX.CONTENT_EDITORS." +
                    "ObservationCatalogEditor", "Exception");
            }
            // Reported whatever the outcome, so each table finishes its progress at 100.
            ShowProgress(table, 100);
            return errorless;
        }

        /// <summary>
        /// Replaces the editor's contents with the tables in sourceDataSet and refreshes the form.
        /// Returns true when every table imported without failure, and also when the catalog or
        /// source is missing, since errors then stays zero.
        /// </summary>
        public bool ImportCatalog(DataSet sourceDataSet, bool decrypt = true, 
            string sourceFilePath = "")
        {
            int errors = 0;
            if (CatalogBase != null && sourceDataSet != null)
            {
                // Clearing first means a partial import leaves only what was read from this
                // source.
                ClearEditor();
                // decrypt is passed by reference, so a change made while importing one table
                // carries over to every table imported after it.
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.ParamInfo.TableName, 
                    ref decrypt)) errors |= 0x00000001;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.ObservationCatalog.TableName, 
                    ref decrypt)) errors |= 0x00000004;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.ObservationTypes.TableName, 
                    ref decrypt)) errors |= 0x00000008;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.ObservationGroups.TableName, 
                    ref decrypt)) errors |= 0x00000010;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.Question.TableName, 
                    ref decrypt)) errors |= 0x00000020;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.Answers.TableName, 
                    ref decrypt)) errors |= 0x00000040;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.Connections.TableName, 
                    ref decrypt)) errors |= 0x00000080;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.Conditions.TableName, 
                    ref decrypt)) errors |= 0x00000100;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.UserLabels.TableName, 
                    ref decrypt)) errors |= 0x00000200;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.UserActions.TableName, 
                    ref decrypt)) errors |= 0x00000400;
                // Observation rows are read in the same QuestionId, AnswerNo order used on export.
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.Observation.TableName, 
                    ref decrypt, "QuestionId,AnswerNo")) errors |= 0x00000800;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.DropDown.TableName, 
                    ref decrypt)) errors |= 0x00001000;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.ConnectionTagLog.TableName, 
                    ref decrypt)) errors |= 0x00002000;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.GradeProfile.TableName, 
                    ref decrypt)) errors |= 0x00004000;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.Localization.TableName, 
                    ref decrypt)) errors |= 0x00008000;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.LocalizedStrings.TableName, 
                    ref decrypt)) errors |= 0x00010000;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.SneltoetsCatalog.TableName, 
                    ref decrypt)) errors |= 0x00020000;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.SneltoetsCatalogTranslation.TableName, 
                    ref decrypt)) errors |= 0x00040000;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.SneltoetsReplay.TableName, 
                    ref decrypt)) errors |= 0x00080000;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.LineData.TableName, 
                    ref decrypt)) errors |= 0x00100000;
                if (!ImportTable(sourceDataSet, CatalogBase.Schema.ConnectionData.TableName, 
                    ref decrypt)) errors |= 0x00200000;
                ShowProgress("", -1);

                // statistics
                int catalogs = CatalogBase.CatalogCount;
                int profiles = CatalogBase.ProfileCount;

                // Index 0 requires Version() to return at least one entry; its version, date and
                // memo fill the schema fields below.
                TORLATIX.WinCan.Standards.CatalogVersion version = CatalogBase.Version()[0];
                textFileName.Text = sourceFilePath;
                // Shows the full path of the default schema file under the catalog's schema
                // folder.
                textSchemaFileName.Text = Path.Combine(CatalogBase.SchemaPath, 
                    CatalogBase.DefaultSchema);
                textSchemaVersion.Text = version.Version;
                textSchemaDate.Text = version.Date.ToShortDateString();
                // The memo is stored with a separator in place of line breaks, which is turned
                // back into line breaks for display.
                textSchemaMemo.Text = version.Memo.Replace(
                    CatalogBase.Schema.Settings.Separator, CatalogBase.Schema.Settings.LineBreak);
                AppendPARAM(true);
                AppendCATPRO();
                // Calls the tab handler directly so the page for the current tab is refreshed with
                // the new data.
                tabCatalog_SelectedIndexChanged(tabCatalog, new EventArgs());
                editorCatalog.Requery();
                m_catalogCols[8].Input.ExpandBitMask(false);
                
                Statistics();
                BindLogAndTrash();

                // Both flags are set only after all tables and views are loaded, even if some
                // tables failed.
                m_loadFromXML = true;
                CatalogLoaded = true;
            }

            // A single failed table is enough to return false; which table failed is visible only
            // in the bit mask, which is not returned.
            return errors == 0;
        }

        #endregion
    }
}
