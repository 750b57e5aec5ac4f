/*
 * Adds missing columns to two catalog tables and fills them from the first matching row of a
 * related table, empties the editor's info fields, and runs a catalog check that writes a protocol
 * file. AppendPARAM and AppendCATPRO both add their columns through AppendColumn before copying
 * values, and both end with AcceptChanges. CheckCatalog opens the protocol writer in the shared
 * m_textWriter field, runs three checks in a fixed order, then closes the writer and sets the
 * field back to null.
 */
namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    using TORLATIX.WinCan.Master;
    using TORLATIX.WinCan.Standards;
    using Infragistics.Win;
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    public partial class ObservationCatalogEditor : UserControl
    {
        /// <summary>
        /// When all is false, only PARAM rows with no ValidTo_M and an approve state of
        /// 'freigegeben' or 'zur Freigabe' are filled; when true, no row filter is applied.
        /// </summary>
        private void AppendPARAM(bool all)
        {
            // AppendColumn adds a column only if it is absent, so a second call neither throws nor
            // changes the type of an existing column.
            AppendColumn("PARAM", "ApplyID", typeof(Guid));
            AppendColumn("PARAM", "SubsystemObjectID", typeof(Guid));
            AppendColumn("PARAM", "AssignedSection_T", typeof(string));
            AppendColumn("PARAM", "ParameterClass_T", typeof(string));
            AppendColumn("PARAM", "ParameterClassExt_T", typeof(string));
            AppendColumn("PARAM", "ParameterScope_T", typeof(string));
            AppendColumn("PARAM", "ParameterName_T", typeof(string));
            AppendColumn("PARAM", "PascoeColumnName_T", typeof(string));
            AppendColumn("PARAM", "ShortName_T", typeof(string));
            AppendColumn("PARAM", "FullDescription_T", typeof(string));
            AppendColumn("PARAM", "MassAccess_L", typeof(long));
            AppendColumn("PARAM", "UnitRepresentation_T", typeof(string));
            AppendColumn("PARAM", "Decimals_S", typeof(int));
            AppendColumn("PARAM", "DecimalShift_R", typeof(decimal));
            AppendColumn("PARAM", "ValidFrom_M", typeof(DateTime));
            AppendColumn("PARAM", "ValidTo_M", typeof(DateTime));
            AppendColumn("PARAM", "ModifyCounter_S", typeof(int));

            string where = (all) ? "" : "(ValidTo_M IS NULL) AND ((ApproveState_T = 'freigegeben') OR (ApproveState_T = 'zur Freigabe'))";

            foreach (DataRow paramRow in CatalogBase.Tables["PARAM"].Select(where))
            {
                // Single quotes in the name are doubled so the filter expression stays valid; for
                // example O'Neil becomes 'O''Neil'. Only current COLUMN rows, those with ValidTo_M
                // unset, can match.
                DataRow[] colrow = CatalogBase.Tables["COLUMN"].Select("(PascoeColumnName_T = '" + Convert.ToString(paramRow["PascoeColumnName_T"]).Replace("'", "''") + "') AND (ValidTo_M IS NULL)");
                // When several COLUMN rows match, only the first is copied; a PARAM row with no
                // match keeps its current values in the new columns.
                if (colrow.Length > 0)
                {
                    paramRow["ApplyID"] = colrow[0]["ApplyID"];
                    paramRow["SubsystemObjectID"] = colrow[0]["SubsystemObjectID"];
                    paramRow["AssignedSection_T"] = colrow[0]["AssignedSection_T"];
                    paramRow["ParameterClass_T"] = colrow[0]["ParameterClass_T"];
                    paramRow["ParameterClassExt_T"] = colrow[0]["ParameterClassExt_T"];
                    paramRow["ParameterScope_T"] = colrow[0]["ParameterScope_T"];
                    paramRow["ParameterName_T"] = colrow[0]["ParameterName_T"];
                    // The copied name equals the one used to find the row, so the match key does
                    // not change for later lookups.
                    paramRow["PascoeColumnName_T"] = colrow[0]["PascoeColumnName_T"];
                    paramRow["ShortName_T"] = colrow[0]["ShortName_T"];
                    paramRow["FullDescription_T"] = colrow[0]["FullDescription_T"];
                    paramRow["MassAccess_L"] = colrow[0]["MassAccess_L"];
                    paramRow["UnitRepresentation_T"] = colrow[0]["UnitRepresentation_T"];
                    paramRow["Decimals_S"] = colrow[0]["Decimals_S"];
                    paramRow["DecimalShift_R"] = colrow[0]["DecimalShift_R"];
                    paramRow["ValidFrom_M"] = colrow[0]["ValidFrom_M"];
                    paramRow["ValidTo_M"] = colrow[0]["ValidTo_M"];
                    paramRow["ModifyCounter_S"] = colrow[0]["ModifyCounter_S"];
                }
            }
            // Committing the copied values sets each row's state to unchanged, so DataSet change
            // tracking does not report them as edits.
            CatalogBase.Tables["PARAM"].AcceptChanges();
        }

        /// <summary>
        /// Every CATALOGPROFILE row is processed, with no validity or approval filter.
        /// </summary>
        private void AppendCATPRO()
        {
            AppendColumn("CATALOGPROFILE", "ApplyID", typeof(Guid));
            AppendColumn("CATALOGPROFILE", "SubSystemObjectID", typeof(Guid));
            AppendColumn("CATALOGPROFILE", "CatalogProfileObjectID", typeof(Guid));
            AppendColumn("CATALOGPROFILE", "Name_T", typeof(string));
            AppendColumn("CATALOGPROFILE", "Memo_T", typeof(string));
            AppendColumn("CATALOGPROFILE", "ApproveState_T", typeof(string));
            AppendColumn("CATALOGPROFILE", "RegisterDate_M", typeof(DateTime));
            AppendColumn("CATALOGPROFILE", "ValidFrom_M", typeof(DateTime));
            AppendColumn("CATALOGPROFILE", "ActualEditionDate_M", typeof(bool));
            AppendColumn("CATALOGPROFILE", "ModifyCounter_S", typeof(int));
            AppendColumn("CATALOGPROFILE", "RatingValue_R", typeof(decimal));
            AppendColumn("CATALOGPROFILE", "ValidTo_M", typeof(DateTime));
            AppendColumn("CATALOGPROFILE", "ExpirationDate_M", typeof(DateTime));
            AppendColumn("CATALOGPROFILE", "ManagementFlag_S", typeof(int));

            foreach (DataRow cpRow in CatalogBase.Tables["CATALOGPROFILE"].Select())
            {
                // The profile id is converted to text by string concatenation and quoted inside
                // the filter expression.
                DataRow[] rvRow = CatalogBase.Tables["CATALOGPROFILECUSTOMIZEDATA"].Select("CatalogProfileObjectID = '" + cpRow["CatalogProfileObjectID"] + "'");
                // Only the first matching customize-data row is used; profiles without one keep
                // their existing values.
                if (rvRow.Length > 0)
                {
                    cpRow["ApplyID"] = rvRow[0]["ApplyID"];
                    cpRow["SubSystemObjectID"] = rvRow[0]["SubSystemObjectID"];
                    cpRow["CatalogProfileObjectID"] = rvRow[0]["CatalogProfileObjectID"];
                    cpRow["Name_T"] = rvRow[0]["Name_T"];
                    cpRow["Memo_T"] = rvRow[0]["Memo_T"];
                    cpRow["ApproveState_T"] = rvRow[0]["ApproveState_T"];
                    cpRow["RegisterDate_M"] = rvRow[0]["RegisterDate_M"];
                    cpRow["ValidFrom_M"] = rvRow[0]["ValidFrom_M"];
                    cpRow["ActualEditionDate_M"] = rvRow[0]["ActualEditionDate_M"];
                    cpRow["ModifyCounter_S"] = rvRow[0]["ModifyCounter_S"];
                    cpRow["RatingValue_R"] = rvRow[0]["RatingValue_R"];
                    cpRow["ValidTo_M"] = rvRow[0]["ValidTo_M"];
                    cpRow["ExpirationDate_M"] = rvRow[0]["ExpirationDate_M"];
                    cpRow["ManagementFlag_S"] = rvRow[0]["ManagementFlag_S"];
                }
            }
            // Committing the copied values sets each row's state to unchanged, as in AppendPARAM.
            CatalogBase.Tables["CATALOGPROFILE"].AcceptChanges();
        }

        /// <summary>
        /// Any exception, for example when the named table does not exist, is caught and dropped,
        /// so the caller carries on even if the column was not added.
        /// </summary>
        private void AppendColumn(string tableName, string columnName, Type columnType)
        {
            try
            {
                DataTable t = CatalogBase.Tables[tableName];
                if (!t.Columns.Contains(columnName)) t.Columns.Add(columnName, columnType);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clears the editor first, then empties the file, schema and count text boxes.
        /// </summary>
        public void UnloadCatalog()
        {
            ClearEditor();

            textFileName.Text = null;
            textSchemaFileName.Text = null;
            textSchemaVersion.Text = null;
            textSchemaDate.Text = null;
            textSchemaMemo.Text = null;

            textNoOfCatalogs.Text = null;
            textNoOfProfiles.Text = null;
            textNoOfCodeClasses.Text = null;
            textNoOfBaseCodes.Text = null;
            textNoOfExtensions.Text = null;
            textNoOfListClasses.Text = null;
            textNoOfColumns.Text = null;
            textNoOfParameters.Text = null;
            textNoOfRatings.Text = null;
        }

        /// <summary>
        /// Returns true when at least one of the three checks returns a count above zero; returns
        /// false without creating a protocol file when no catalog is loaded.
        /// </summary>
        public bool CheckCatalog()
        {
            bool result = false;

            if ((CatalogLoaded) && (CatalogBase != null) && (m_currentCatalog != null))
            {

                // File.CreateText replaces any existing file at this path, so each check starts a
                // fresh protocol.
                m_textWriter = System.IO.File.CreateText(ProtocolFilePath);

                WriteProtocoll("Stammdatenkatalog: " + CatalogName + " (SubsystemMasterVersion = " + m_currentCatalog["SubsystemMasterVersion_T"]);
                WriteProtocoll("Prüfung vom: " + System.DateTime.Now.ToString());
                WriteProtocoll("");

                // All three checks always run, because setting result does not skip the later
                // checks; a positive count from any of them makes the result true.
                if (CheckParameters() > 0) result = true;
                if (CheckLists() > 0) result = true;
                if (CheckColumns() > 0) result = true;

                // The footer repeats the catalog name and version and records the time the check
                // ended.
                WriteProtocoll("");
                WriteProtocoll("Stammdatenkatalog: "+CatalogName + " (SubsystemMasterVersion = " + m_currentCatalog["SubsystemMasterVersion_T"]);
                WriteProtocoll("Prüfung beendet: " + System.DateTime.Now.ToString());

                ShowProgress("", -1);
                // Closing the writer flushes the protocol to disk; clearing the field means the
                // next CheckCatalog call opens a new writer.
                m_textWriter.Close();
                m_textWriter = null;
            }

            return result;
        }
    }
}
