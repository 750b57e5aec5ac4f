/*
 * Part of the observation catalog editor control: it imports catalog tables from an already loaded
 * DataSet or from an Excel workbook, exports the whole catalog to Excel, and sizes the editor
 * panes inside its split containers. Both importers copy rows cell by cell into the same-named
 * table of CatalogBase. They skip rows whose key column does not parse as a GUID, and they report
 * each failing cell through OnError without stopping. Progress goes out through OnUpdateProgress,
 * starting at 0 and ending at 100 for each table. ImportFromExcel clears the editor, imports a
 * fixed sequence of tables, then refreshes the schema fields and views and marks the catalog as
 * loaded. The Size*Tab methods read the m_editor*Size mode fields to share out pane widths, and
 * moving a splitter resets the matching mode to 0.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Core;
using TORLATIX.DataControl;
using TORLATIX.UI;
using TORLATIX.WinCan.Database.StandardDatabase;
using TORLATIX.WinCan.Data.CommonData;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.UI;
using TORLATIX.WinCan.WinFormsControls.WinFormControls;
using TORLATIX.Office;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        #region import
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean ImportTable(DataSet sourceDataSet, String table, ref Boolean decrypt, String sourceSort = null)
        {
            Boolean result = true;

            this.ShowProgress(table, 0);

            try
            {
                if (sourceDataSet.Tables.Contains(table))
                {
                    DataTable sourceTable = sourceDataSet.Tables[table];
                    Boolean hasRepNo = sourceTable.Columns.Contains("REPNO");
                    DataTable destinationTable = CatalogBase.Tables[table];
                    DataColumn[] sourceColumns = sourceTable.Columns.Cast<DataColumn>().ToArray();
                    // The sort expression is used only when the source has a REPNO column;
                    // otherwise rows keep their stored order.
                    DataRow[] sourceRows = sourceTable.Select(null, hasRepNo ? sourceSort : null);
                    // Progress is sent as rowNr / progressStep. For example, 500 rows give a step
                    // of 5, so the last row reports 500 / 5 = 100. With fewer than 100 rows the
                    // step is 1, so the raw row number is sent.
                    Int32 progressStep = sourceRows.Length >= 100 ? sourceRows.Length / 100 : 1;
                    Int32 rowNr = 0;

                    foreach (DataRow sourceRow in sourceRows)
                    {
                        Guid testGuid;
                        // In this DataSet variant the row key is the first column. Rows whose key
                        // is not a GUID are not copied, but they still advance the progress
                        // counter.
                        if (Guid.TryParse(sourceRow[sourceColumns[0].ColumnName].ToString(), out testGuid))
                        {
                            DataRow destinationRow = destinationTable.NewRow();

                            foreach (DataColumn sourceColumn in sourceColumns)
                            {
                                // Each cell has its own try block. A failing cell is reported and
                                // leaves result false, but the row is still added with the
                                // remaining values.
                                try
                                {
                                    Object value;
                                    // spezial coding (not changeable value)
                                    if (sourceColumn.ColumnName == "MASTERID") 
                                        continue;
                                    // spezial coding (CatalogCrypt included into current File)
                                    if (sourceColumn.ColumnName == "CODESET")
                                    {
                                        // The CODESET value is never written to the destination. A
                                        // value starting with "torlatix" clears the caller's decrypt
                                        // flag. That affects only the columns after CODESET in
                                        // this row, and every later row and every later table that
                                        // shares the same flag.
                                        value = sourceRow[sourceColumn.ColumnName];
                                        if (value.ToString().StartsWith("torlatix")) decrypt = false;
                                        continue;
                                    }
                                    // only encrypted values
                                    value = sourceRow[sourceColumn.ColumnName];
                                    // DBNull cells are never decrypted. Only the column names
                                    // listed below go through CatalogCrypto.DeCrypt, and every
                                    // other column is copied as it stands.
                                    if (decrypt && value != DBNull.Value)
                                    {
                                        switch (sourceColumn.ColumnName.ToUpper())
                                        {
                                            case "SIRNO":
                                            case "PROFNO":
                                            case "LENGTH":
                                            case "START":
                                            case "END":
                                            case "CLASOOPT":
                                            case "SCPOINT":
                                            case "SCORE":
                                            case "CNTCOUNT":
                                            case "SCORED":
                                            case "OVRCOUNT":
                                            case "OVRSCORED":
                                            case "PARTIAL":
                                            case "TOTAL":
                                            case "LKOTOT":
                                            case "LKNLEFT":
                                            case "LKNRIGHT":
                                            case "LKOLEFT":
                                            case "LKORIGHT":
                                            case "CLASSBONUS":
                                                value = TORLATIX.Core.CatalogCrypto.DeCrypt(value.ToString());
                                                break;
                                        }
                                    }
                                    destinationRow[sourceColumn.ColumnName] = value;
                                }
                                catch (Exception error)
                                {
                                    result = false;
                                    this.ShowError(error, "TORLATIX.App.WinCan.VX.CONTENT_EDITORS.ObservationCatalogEditor", "ImportTable");
                                }
                            }
                            // The row is added only after all of its columns are processed, so a
                            // row is never left half built inside the loop.
                            destinationTable.Rows.Add(destinationRow);
                        }
                        this.ShowProgress(table, ++rowNr / progressStep);
                    }
                    // AcceptChanges marks all imported rows as unchanged. If the outer catch fires
                    // first, this step is skipped and the rows already added keep their added
                    // state.
                    destinationTable.AcceptChanges();
                }
            }
            catch (Exception error)
            {
                result = false;
                this.ShowError(error, "TORLATIX.App.WinCan.VX.CONTENT_EDITORS.ObservationCatalogEditor", "ImportTable");
            }
            // Sent on success and on failure alike, so listeners always see each table finish.
            this.ShowProgress(table, 100);
            return result;
        }
        #endregion

        #region export
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean ExportToExcel(String targetFilePath)
        {
            Boolean result = false;
            if (this.CatalogLoaded && this.CatalogBase != null && !String.IsNullOrEmpty(targetFilePath))
            {
                OfficeLib optExcel = new OfficeLib();
                // A new OfficeLib is created for each call, and the entire CatalogBase is handed
                // over in one call.
                result = optExcel.ExportToExcel(this.CatalogBase, targetFilePath);
                // Logging happens only when m_loggingExports is set. Both outcomes log the same
                // message, but a failure uses the warning type and passes the export-error
                // resource text as the last argument.
                if (m_loggingExports)
                {
                    if (result)
                        this.editor_CreateLog(this, "observation catalog " + this.CatalogName + " exported", ProtocolLog.ProtocolActForward, ProtocolLog.ProtocolTypeCrystal, ProtocolLog.LogCatalogs);
                    else
                        this.editor_CreateLog(this, "observation catalog " + this.CatalogName + " exported", ProtocolLog.ProtocolActForward, ProtocolLog.ProtocolTypeWarning, Properties.Resources.ProtocolLogExportError);
                }

            }
            return result;
        }
        #endregion

        #region import
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean ImportFromExcel(String sourceFilePath)
        {
            // Despite its name, this holds bit flags rather than a count. Each table ORs in its
            // own bit on failure, so a failure in one table does not stop the ones after it.
            Int32 errorCount = 0;
            if (this.CatalogBase != null && !String.IsNullOrEmpty(sourceFilePath))
            {
                // bevor importing data
                this.ClearEditor();
                // start importing data
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogTrash.TABLENAME, null))
                    errorCount |= 0x1;
                // Tables are imported one after another in this fixed sequence, and each call
                // reopens the workbook through a new OfficeLib.
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogLogger.TABLENAME, null))
                    errorCount |= 0x4;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogHead.TABLENAME, null))
                    errorCount |= 0x8;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogCodeScore.TABLENAME, null))
                    errorCount |= 0x10;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogClass.TABLENAME, null))
                    errorCount |= 0x20;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogObject.TABLENAME, null))
                    errorCount |= 0x40;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogExtended.TABLENAME, null))
                    errorCount |= 0x80;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogOvalisation.TABLENAME, null))
                    errorCount |= 0x100;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogXypoint.TABLENAME, null))
                    errorCount |= 0x200;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogLink.TABLENAME, null))
                    errorCount |= 0x400;
                // Only the required-table import passes a sort. Its rows are ordered by REPNO when
                // that column exists in the sheet.
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogRequired.TABLENAME, "REPNO"))
                    errorCount |= 0x800;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogText.TABLENAME, null))
                    errorCount |= 0x1000;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogColumn.TABLENAME, null))
                    errorCount |= 0x2000;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogProcedure.TABLENAME, null))
                    errorCount |= 0x4000;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogEquipment.TABLENAME, null))
                    errorCount |= 0x10000;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogOperator.TABLENAME, null))
                    errorCount |= 0x20000;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.CatalogVehicle.TABLENAME, null))
                    errorCount |= 0x40000;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.RatingHead.TABLENAME, null))
                    errorCount |= 0x80000;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.RatingItem.TABLENAME, null))
                    errorCount |= 0x100000;
                if (!this.ImportTableFromExcel(sourceFilePath, NetProfile.RatingResult.TABLENAME, null))
                    errorCount |= 0x200000;
                // end importing data
                this.ShowProgress("", -1);

                // Everything from here on runs even when some tables failed. The editor is
                // refreshed and CatalogLoaded is set with whatever was imported.
                Int32 catalogCount = this.CatalogBase.CatalogCount;
                Int32 profileCount = this.CatalogBase.ProfileCount;
                // The first entry from Version() supplies the schema version, date and memo shown
                // below.
                CatalogVersion schemaProperty = this.CatalogBase.Version()[0];
                textFileName.Text = sourceFilePath;
                textSchemaFileName.Text = Path.Combine(CatalogBase.SchemaPath, CatalogBase.DefaultSchema);
                textSchemaVersion.Text = schemaProperty.Version;
                textSchemaDate.Text = schemaProperty.Date.ToShortDateString();
                // Each line feed in the memo becomes Environment.NewLine, so a multi-line memo
                // shows as separate lines in the text box.
                textSchemaMemo.Text = schemaProperty.Memo.Replace("\n", Environment.NewLine);

                AppendPARAM(true);
                AppendCATPRO();
                this.tabCatalog_SelectedIndexChanged(this.tabCatalog, new EventArgs());
                editorCatalog.Requery();
                m_catalogCols[8].Input.ExpandBitMask(false);
                Statistics();
                BindLogAndTrash();
                // Set last, after the views are refreshed. ExportToExcel refuses to run until this
                // flag is true.
                CatalogLoaded = true;
            }
            return (errorCount == 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean ImportTableFromExcel(String sourceFilePath, String table, String sourceSort = null)
        {
            Boolean result = true;

            this.ShowProgress(table, 0);

            try
            {
                OfficeLib optExcel = new OfficeLib();
                // A missing sheet or a file that cannot be read throws here and is handled by the
                // outer catch, which makes the whole table fail.
                DataTable sourceTable = optExcel.ImportFromExcel(sourceFilePath, table);
                Boolean hasRepNo = sourceTable.Columns.Contains("REPNO");
                DataTable destinationTable = CatalogBase.Tables[table];

                DataColumn[] sourceColumns = sourceTable.Columns.Cast<DataColumn>().ToArray();
                DataRow[] sourceRows = sourceTable.Select(null, hasRepNo ? sourceSort : null);

                Int32 progressStep = sourceRows.Length >= 100 ? sourceRows.Length / 100 : 1;
                Int32 rowNr = 0;

                foreach (DataRow sourceRow in sourceRows)
                {
                    Guid testGuid;
                    // In this Excel variant the row key is the second column. A sheet with fewer
                    // than two columns throws here, and the whole table fails.
                    if (Guid.TryParse(sourceRow[sourceColumns[1].ColumnName].ToString(), out testGuid))
                    {
                        DataRow destinationRow = destinationTable.NewRow();
                        foreach (DataColumn sourceColumn in sourceColumns)
                        {
                            // Sheet columns that have no counterpart in the destination table are
                            // ignored, so extra columns in the workbook do no harm.
                            if (destinationTable.Columns.Contains(sourceColumn.ColumnName))
                            {
                                try
                                {
                                    // MASTERID and CODESET are never copied from a workbook, and
                                    // unlike the DataSet importer this one does no decryption.
                                    if (sourceColumn.ColumnName == "MASTERID") continue;
                                    if (sourceColumn.ColumnName == "CODESET") continue;
                                    Object value = sourceRow[sourceColumn.ColumnName];
                                    // An empty cell becomes DBNull whatever the column type. For
                                    // example, an empty cell in an Int32 column is stored as null,
                                    // not as 0.
                                    if (value.ToString() == "") value = DBNull.Value;
                                    if (value != DBNull.Value)
                                    {
                                        // The conversion is chosen by the destination column's
                                        // type name. Types not listed here, such as String, pass
                                        // through unchanged.
                                        switch (destinationTable.Columns[sourceColumn.ColumnName].DataType.Name.ToUpper())
                                        {
                                            case "BOOLEAN": value = value.ToInt(0); break;
                                            case "BYTE": value = value.ToInt(0); break;
                                            case "UINT16": value = value.ToLong(0); break;
                                            case "INT32": value = value.ToDecimal(4, 0); break;
                                            case "DOUBLE": value = value.ToDouble(4, 0); break;
                                            case "SINGLE": value = (Single)value.ToDouble(4, 0); break;
                                            case "DECIMAL": value = value.ToDecimal(4, 0); break;
                                            case "DATETIME": value = value.ToDateTime(); break;
                                            case "GUID": value = value.ToGuid(); break;
                                        }
                                    }
                                    destinationRow[sourceColumn.ColumnName] = value;
                                }
                                catch (Exception error)
                                {
                                    result = false;
                                    this.ShowError(error, "TORLATIX.App.WinCan.VX.CONTENT_EDITORS.ObservationCatalogEditor", "ImportTable");
                                }
                            }
                        }
                        destinationTable.Rows.Add(destinationRow);
                    }
                    this.ShowProgress(table, ++rowNr / progressStep);
                }
                // As in ImportTable, rows added before an outer exception stay in their added
                // state because this AcceptChanges is skipped.
                destinationTable.AcceptChanges();
            }
            catch (Exception error)
            {
                result = false;
                this.ShowError(error, "TORLATIX.App.WinCan.VX.CONTENT_EDITORS.ObservationCatalogEditor", "ImportTable");
            }
            this.ShowProgress(table, 100);
            return result;
        }
        #endregion

        #region event
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowProgress(String text, Int32 value = 0)
        {
            if (OnUpdateProgress != null)
                OnUpdateProgress.Invoke(this, text, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowError(Exception error, String module = null, String method = null)
        {
            if (OnError != null)
                OnError.Invoke(this, error, module, method);
        }
        #endregion

        #region log
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteProtocoll(String text)
        {
            if (m_textWriter != null)
            {
                m_textWriter.WriteLine(text);
                m_textWriter.Flush();
            }
        }
        #endregion

        #region titel
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetTitleAndStyle()
        {
            if (this.Parent is Form)
            {
                String text = ("");
                if (m_currentCatalog != null)
                {
                    // CATALOGSTYLE is stored as a long, and 0 is used when ToLong cannot convert
                    // the value.
                    m_currentStyle = m_currentCatalog[tableCATALOG.COLUMNNAME.CATALOGSTYLE].ToLong(0);
                    text += (" " + m_currentCatalog[tableCATALOG.COLUMNNAME.CLIENTPATH]);

                    if (m_currentProfile != null)
                    {
                        text += (":" + m_currentProfile[tableCATALOGPROFILE.COLUMNNAME.OBSERVATIONDATE]);
                    }
                }
                ((Form)this.Parent).Text = (Properties.Resources.TextCatalogEditorLabel + text);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime TimeStamp()
        {
            // Returns local time, not UTC.
            return DateTime.Now;
        }
        #endregion

        #region layout control
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void splitCatalog_Resize(object sender, EventArgs e)
        {
            // The info panel gets a quarter of the splitter's width plus 25. For example, 800
            // pixels give a width of 225.
            Int32 width = splitCatalog.Width / 4;
            panelInfo1.Width = width + 25;
            panelInfo1.Width = width + 25;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void splitObservation_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moving the splitter by hand resets the mode to 0, the equal-width layout.
            m_editorObsSize = 0;
            this.SizeObservationTab();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SizeObservationTab()
        {
            Int32 width = splitObservation.Panel1.Width / 4;
            // Layout is suspended so that the width changes and the re-docking below are applied
            // in a single pass when ResumeLayout runs.
            splitObservation.Panel1.SuspendLayout();
            // aktives control nehmen aus bind-fähigkeit
            editorObsClass.Dock = DockStyle.None;
            // werte neu zuweisen
            if (m_editorObsSize == 1)
            {
                editorObsBC.Width = (width / 2);
                editorObsExt1.Width = (width / 2);
                editorObsExt2.Width = (width / 2);
            }
            else if (m_editorObsSize == 2)
            {
                editorObsBC.Width = width * 2;
                editorObsExt1.Width = (width / 2);
                editorObsExt2.Width = (width / 2);
            }
            else if (m_editorObsSize == 3)
            {
                editorObsBC.Width = (width / 2);
                editorObsExt1.Width = width * 2;
                editorObsExt2.Width = (width / 2);
            }
            else if (m_editorObsSize == 4)
            {
                editorObsBC.Width = (width / 2);
                editorObsExt1.Width = (width / 2);
                editorObsExt2.Width = width * 2;
            }
            else
            {
                editorObsBC.Width = width;
                editorObsExt1.Width = width;
                editorObsExt2.Width = width;
            }
            // aktives control wieder binden
            editorObsClass.Dock = DockStyle.Fill;
            splitObservation.Panel1.ResumeLayout(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void splitScoring_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // As with the observation tab, a manual splitter move resets the layout to equal
            // widths.
            m_editorRatSize = 0;
            SizeScoreTab();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SizeScoreTab()
        {
            Int32 width = splitScoring.Panel2.Width / 4;
            splitScoring.Panel2.SuspendLayout();
            editorRating.Dock = DockStyle.None;
            if (m_editorRatSize == 1)
            {
                editorRatObj.Width = (width / 2);
                editorRatOvr.Width = (width / 2);
                editorRatParam.Width = (width / 2);
            }
            else if (m_editorRatSize == 2)
            {
                editorRatObj.Width = width * 2;
                editorRatOvr.Width = (width / 2);
                editorRatParam.Width = (width / 2);
            }
            else if (m_editorRatSize == 3)
            {
                editorRatObj.Width = (width / 2);
                editorRatOvr.Width = width * 2;
                editorRatParam.Width = (width / 2);
            }
            else if (m_editorRatSize == 4)
            {
                editorRatObj.Width = (width / 2);
                editorRatOvr.Width = (width / 2);
                editorRatParam.Width = width * 2;
            }
            else
            {
                editorRatObj.Width = width;
                editorRatOvr.Width = width;
                editorRatParam.Width = width;
            }
            editorRating.Dock = DockStyle.Fill;
            splitScoring.Panel2.ResumeLayout(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void splitProfile_SplitterMoved(object sender, SplitterEventArgs e)
        {
            m_editorProfileSize = 0;
            SizeProfileTab();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SizeProfileTab()
        {
            Int32 width = splitProfileColumn.Width / 3;
            splitProfile.SuspendLayout();
            if (m_editorProfileSize == 1)
            {
                // The cast truncates, so a third of 301 gives (int)752.5, which is 752.
                splitProfileColumn.SplitterDistance = (int)(width * 2.5);
                editorDAT.Width = width * 2;
            }
            else if (m_editorProfileSize == 2)
            {
                splitProfileColumn.SplitterDistance = (int)(width * 2.5);
                editorDAT.Width = (width / 2);
            }
            else if (m_editorProfileSize == 3)
            {
                splitProfileColumn.SplitterDistance = width;
            }
            else
            {
                splitProfileColumn.SplitterDistance = (width * 2);
                editorDAT.Width = width;
            }
            splitProfile.ResumeLayout(true);
        }
        #endregion

    }
}
