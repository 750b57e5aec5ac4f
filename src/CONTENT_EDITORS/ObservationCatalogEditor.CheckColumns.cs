/*
 * Checks and maintains the catalog held in the in-memory DataSet CatalogBase. The column check
 * walks each column type group and the columns filed under it. For each column it compares which
 * of the fields unit, XML value, content value and parameter description are filled against rules
 * chosen by the column's parameter type, and writes and counts every mismatch in the protocol.
 * Other routines mark log rows as pending, delete trash entries in the catalog database and the
 * in-memory table, and run CleanDatabase in one of two modes. The last two push header and
 * sub-editor changes and register or refresh the catalog's directory entry in SystemDatabase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Core;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.WinFormsControls;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Data.UI;
using TORLATIX.Data.Classes;
using TORLATIX.Data;
using TORLATIX.WinCan.Master;
using TORLATIX.Office.Word;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    /// <summary>
    /// This user control is used to edit/visualize catalogs.
    /// </summary>
    public partial class ObservationCatalogEditor : UserControl
    {
        #region ADDITIONAL OPERATIONS

        /// <summary>
        /// Returns the number of problems written to the protocol, so 0 means the catalog passed.
        /// When an exception occurs, ShowError displays it and the count reached so far is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckColumns()
        {
            // A single column can add up to two to this total: one from the parameter type rules
            // and one from the list reference check further down.
            int result = 0;
            try
            {
                // The protocol opens with a translated heading followed by an empty line.
                this.WriteProtocoll(EditorsTranslator.translateText("LOG_CHECK_COLUMN_OVERVIEW"));
                this.WriteProtocoll("");
                // A null filter selects all column type rows, sorted by code, so the groups appear
                // in the protocol in code order.
                foreach (DataRow dr in this.CatalogBase.Tables[CatalogDatabase.TABLE_NAME_CAT_COLUMN_TYPE].Select(null, CatalogDatabase.COLUMN_NAME_CAT_COLUMN_TYPE_CODE))
                {
                    // This group value is the key used to filter the columns below. It is passed
                    // through SpecialFeatures.NoNull together with the column type table name.
                    string colTypeName = SpecialFeatures.NoNull(dr[CatalogDatabase.COLUMN_NAME_CAT_COLUMN_TYPE_GROUP], CatalogDatabase.TABLE_NAME_CAT_COLUMN_TYPE).ToString();
                    // The header names the group by its code and is written both before and after
                    // that group's columns.
                    string header = EditorsTranslator.LOG_COLUMN_GROUP + dr[CatalogDatabase.COLUMN_NAME_CAT_COLUMN_TYPE_CODE];

                    this.WriteProtocoll(header);
                    this.WriteProtocoll("");
                    // Single quotes are doubled so that a value such as O'Neil becomes 'O''Neil'
                    // and the filter expression still parses. The * and % characters keep their
                    // wildcard meaning inside a DataTable LIKE expression. Matching columns are
                    // processed in the order of their index.
                    foreach (DataRow drColumn in this.CatalogBase.Tables[CatalogDatabase.TABLE_NAME_CAT_COLUMN].Select("COLU_COTY_GROUP_REF LIKE '" + colTypeName.Replace("'", "''") + "'", CatalogDatabase.COLUMN_NAME_CAT_COLUMN_INDEX))
                    {
                        // The title is built from the second column of the row, chosen by position
                        // rather than by name. Reordering the table's columns therefore changes
                        // what is shown here.
                        string title = EditorsTranslator.LOG_COLUMN_NAME + drColumn[1];
                        ShowProgress(title, 0);

                        int intC = 1;
                        // Concatenating with an empty string turns DBNull into "", so the
                        // IsNullOrEmpty tests below treat database nulls and empty text the same
                        // way.
                        string code = "" + drColumn[CatalogDatabase.COLUMN_NAME_CAT_COLUMN_CODE];
                        string unit = "" + drColumn[CatalogDatabase.COLUMN_NAME_CAT_COLUMN_UNIT];
                        string xml = "" + drColumn[CatalogDatabase.COLUMN_NAME_CAT_COLUMN_XMLVALUE];
                        string param = "" + drColumn[CatalogDatabase.COLUMN_NAME_CAT_COLUMN_PARAMETER_TYPE];
                        string paraDesc = "" + drColumn[CatalogDatabase.COLUMN_NAME_CAT_COLUMN_PARAMETER_TYPE_DESCRIPTION];
                        string cont = "" + drColumn[CatalogDatabase.COLUMN_NAME_CAT_COLUMN_CONTENT_VALUE];

                        // Each parameter type allows only certain fields to be filled. One
                        // forbidden filled field is enough to count the column once, no matter how
                        // many fields break the rule.
                        switch (param)
                        {
                            #region CITY NO ########################################################
                            // For CITY_NO only the parameter description has to stay empty; unit,
                            // XML value and content may hold anything.
                            case "CITY_NO":
                                if (!string.IsNullOrEmpty(paraDesc))
                                {
                                    result += 1;
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CHECK_ERROR);
                                    // Every error entry has the same layout: a label followed by a
                                    // value, each pair separated by four spaces. The title line is
                                    // written before and after the entry to frame it.
                                    this.WriteProtocoll(EditorsTranslator.LOG_CODE + code + "    "
                                        + EditorsTranslator.LOG_TYPE + param + "    "
                                        + EditorsTranslator.LOG_XML_VALUE + xml + "    "
                                        + EditorsTranslator.LOG_UNIT + unit + "    "
                                        + EditorsTranslator.LOG_TEXT + paraDesc);
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll("");
                                }
                                break;
                            #endregion

                            #region CITY NO PLZ ####################################################
                            // For CITY_NO_PLZ both the unit and the parameter description have to
                            // be empty.
                            case "CITY_NO_PLZ":
                                if (!string.IsNullOrEmpty(unit) || !string.IsNullOrEmpty(paraDesc))
                                {
                                    result += 1;
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CHECK_ERROR);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CODE + code + "    "
                                        + EditorsTranslator.LOG_TYPE + param + "    "
                                        + EditorsTranslator.LOG_XML_VALUE + xml + "    "
                                        + EditorsTranslator.LOG_UNIT + unit + "    "
                                        + EditorsTranslator.LOG_TEXT + paraDesc);
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll("");
                                }
                                break;
                            #endregion

                            #region CITY NO PLZ FIX ################################################
                            // For CITY_NO_PLZ_FIX the XML value, the unit and the parameter
                            // description all have to be empty.
                            case "CITY_NO_PLZ_FIX":
                                if (!string.IsNullOrEmpty(xml) || !string.IsNullOrEmpty(unit) || !string.IsNullOrEmpty(paraDesc))
                                {
                                    result += 1;
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CHECK_ERROR);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CODE + code + "    "
                                        + EditorsTranslator.LOG_TYPE + param + "    "
                                        + EditorsTranslator.LOG_XML_VALUE + xml + "    "
                                        + EditorsTranslator.LOG_UNIT + unit + "    "
                                        + EditorsTranslator.LOG_TEXT + paraDesc);
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll("");
                                }
                                break;
                            #endregion

                            #region USER ########################################################
                            // USER and USER_COMP share one rule: unit, XML value, content and
                            // parameter description all have to be empty. For example, a unit of
                            // "m" alone adds one to the result.
                            case "USER":
                            case "USER_COMP":
                                if (!string.IsNullOrEmpty(unit) || !string.IsNullOrEmpty(xml) || !string.IsNullOrEmpty(cont) || !string.IsNullOrEmpty(paraDesc))
                                {
                                    result += 1;
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CHECK_ERROR);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CODE + code + "    "
                                        + EditorsTranslator.LOG_TYPE + param + "    "
                                        + EditorsTranslator.LOG_XML_VALUE + xml + "    "
                                        + EditorsTranslator.LOG_UNIT + unit + "    "
                                        + EditorsTranslator.LOG_TEXT + paraDesc);
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll("");
                                }
                                break;
                            #endregion

                            #region LENGTH_PRIMARY #######################################################
                            // This rule runs the other way round. LENGTH_PRIMARY requires a
                            // parameter description and is flagged only when it is empty, while
                            // the other fields are not checked.
                            case "LENGTH_PRIMARY":
                                if (string.IsNullOrEmpty(paraDesc))
                                {
                                    {
                                        result += 1;
                                        this.WriteProtocoll(title);
                                        this.WriteProtocoll(EditorsTranslator.LOG_CHECK_ERROR);
                                        this.WriteProtocoll(EditorsTranslator.LOG_CODE + code + "    "
                                            + EditorsTranslator.LOG_TYPE + param + "    "
                                            + EditorsTranslator.LOG_XML_VALUE + xml + "    "
                                            + EditorsTranslator.LOG_UNIT + unit + "    "
                                            + EditorsTranslator.LOG_TEXT + paraDesc);
                                        this.WriteProtocoll(title);
                                        this.WriteProtocoll("");
                                    }
                                }
                                break;
                            #endregion

                            #region LENGTH ########################################################
                            // The three length types have to leave XML value, content and
                            // parameter description empty. Only the unit may be filled.
                            case "LENGTH":
                            case "LENGTH_CALCULATED":
                            case "LENGTH_FACTOR":
                                if (!string.IsNullOrEmpty(xml) || !string.IsNullOrEmpty(cont) || !string.IsNullOrEmpty(paraDesc))
                                {
                                    result += 1;
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CHECK_ERROR);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CODE + code + "    "
                                        + EditorsTranslator.LOG_TYPE + param + "    "
                                        + EditorsTranslator.LOG_XML_VALUE + xml + "    "
                                        + EditorsTranslator.LOG_UNIT + unit + "    "
                                        + EditorsTranslator.LOG_TEXT + paraDesc);
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll("");
                                }
                                break;
                            #endregion

                            #region               ########################################################
                            // EVALUATED and PICTURE have to leave the XML value and the parameter
                            // description empty; unit and content may be filled.
                            case "EVALUATED":
                            case "PICTURE":
                                if (!string.IsNullOrEmpty(xml) || !string.IsNullOrEmpty(paraDesc))
                                {
                                    result += 1;
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CHECK_ERROR);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CODE + code + "    "
                                        + EditorsTranslator.LOG_TYPE + param + "    "
                                        + EditorsTranslator.LOG_XML_VALUE + xml + "    "
                                        + EditorsTranslator.LOG_UNIT + unit + "    "
                                        + EditorsTranslator.LOG_TEXT + paraDesc);
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll("");
                                }
                                break;
                            #endregion

                            #region               ########################################################
                            // These types follow the same rule as the length group: XML value,
                            // content and parameter description have to be empty. The type strings
                            // are matched exactly as written here.
                            case "HEIGHT_BRANCH":
                            case "HEIGHT_BRANCH_FIX":
                            case "NEW_LINE":
                            case "NEW_LINE_LENHT_CALCULATED":
                            case "NEW_LINE_LENHT_FIX":
                            case "NEW_LINE_LENHT_PRIMARY":
                            case "NO_OBSERVATION":
                                if (!string.IsNullOrEmpty(xml) || !string.IsNullOrEmpty(cont) || !string.IsNullOrEmpty(paraDesc))
                                {
                                    result += 1;
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CHECK_ERROR);
                                    this.WriteProtocoll(EditorsTranslator.LOG_CODE + code + "    "
                                        + EditorsTranslator.LOG_TYPE + param + "    "
                                        + EditorsTranslator.LOG_XML_VALUE + xml + "    "
                                        + EditorsTranslator.LOG_UNIT + unit + "    "
                                        + EditorsTranslator.LOG_TEXT + paraDesc);
                                    this.WriteProtocoll(title);
                                    this.WriteProtocoll("");
                                }
                                break;
                            #endregion

                            #region               ########################################################
                            // Any other parameter type, including an empty one, is counted as an
                            // error regardless of field contents. This entry omits the XML value
                            // and prints the description under the LOG_COLOR label.
                            default:
                                result += 1;
                                this.WriteProtocoll(title);
                                this.WriteProtocoll(EditorsTranslator.LOG_CHECK_ERROR);
                                this.WriteProtocoll(EditorsTranslator.LOG_CODE + code + "    "
                                    + EditorsTranslator.LOG_TYPE + param + "    "
                                    + EditorsTranslator.LOG_UNIT + unit + "    "
                                    + EditorsTranslator.LOG_COLOR + paraDesc);
                                this.WriteProtocoll(title);
                                this.WriteProtocoll("");
                                break;
                            #endregion
                        }

                        // This second check is independent of the switch. A column whose group
                        // reference is filled must name an existing code in the parameter type
                        // table.
                        if (!string.IsNullOrEmpty("" + drColumn[CatalogDatabase.COLUMN_NAME_CAT_COLUMN_GROUP_REF]))
                        {
                            // The reference has its quotes doubled in the same way as the group
                            // filter above before being placed in the LIKE expression.
                            DataRow[] drs = this.CatalogBase.Tables[CatalogDatabase.TABLE_NAME_CAT_COLUMN_PARAMETER_TYPE].Select(CatalogDatabase.COLUMN_NAME_CAT_COLUMN_PARAMETER_TYPE_CODE + " LIKE '" + ("" + drColumn[CatalogDatabase.COLUMN_NAME_CAT_COLUMN_GROUP_REF]).Replace("'", "''") + "'");
                            // DataTable.Select returns an empty array when nothing matches. Either
                            // an empty array or null counts as an unresolved list reference and
                            // adds one to the result.
                            if (drs == null || drs.Length == 0)
                            {
                                result += 1;
                                this.WriteProtocoll(title);
                                this.WriteProtocoll(EditorsTranslator.LOG_CHECK_ERROR);
                                this.WriteProtocoll(EditorsTranslator.LOG_LIST_ERROR + drColumn[CatalogDatabase.COLUMN_NAME_CAT_COLUMN_GROUP_REF]);
                                this.WriteProtocoll(title);
                                this.WriteProtocoll("");
                            }
                        }
                    }
                    // Repeating the group header and adding two empty lines closes off the group
                    // before the next one begins.
                    this.WriteProtocoll(header);
                    this.WriteProtocoll("");
                    this.WriteProtocoll("");
                }
            }
            catch (Exception ex) { this.ShowError(ex); }
            // The same counter is returned whether the loops completed or an exception ended them
            // early.
            return result;
        }

        /// <summary>
        /// Returns false if CatalogBase or the given database is null, or if any step throws.
        /// Otherwise it returns true after the log table's changes have been accepted. It does not
        /// delete log rows; it stamps them as pending.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteLog(CatalogDatabase catalogDatabase)
        {
            if (this.CatalogBase != null && catalogDatabase != null)
            {
                try
                {
                    // One timestamp is taken before the loop, so every row stamped in this call
                    // carries the same pending time.
                    DateTime dt = DateTime.Now;
                    // Each pass reads the first row of the log grid and handles the log row that
                    // its GUID reference points to.
                    while(this.ultraGridLog.Rows.Count > 0)
                    {
                       object value = this.ultraGridLog.Rows[0].Cells[CatalogDatabase.COLUMN_NAME_CAT_LOG_GUID_REF].Value;
                       // Rows.Find looks the value up by the table's primary key. A table without
                       // a primary key throws here, which makes the method return false.
                       DataRow row = this.CatalogBase.Tables[CatalogDatabase.TABLE_NAME_CAT_LOG].Rows.Find(value);
                       if (row != null)
                       {
                           row.BeginEdit();
                           row[BaseData.COLUMN_NAME_BASE_DATA_PENDING] = dt;
                           // The pending-by field takes the timestamp text provided by the profile
                           // editor.
                           row[BaseData.COLUMN_NAME_BASE_DATA_PENDING_BY] = this.editorProfile.TimeStamp();
                           row.EndEdit();
                           // Accepting the row right after EndEdit keeps the stamp from showing up
                           // as a pending change of the DataSet.
                           row.AcceptChanges();
                       }
                    }
                    // Accepting the whole table afterwards clears any change state that is still
                    // left on the log table.
                    this.CatalogBase.Tables[CatalogDatabase.TABLE_NAME_CAT_LOG].AcceptChanges();
                }
                catch (Exception) { return false; }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes trash entries one at a time, in both the catalog database and the in-memory
        /// trash table. It returns false on a null argument, a null CatalogBase or any exception,
        /// and true once the grid has no rows left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteTrash(CatalogDatabase catalogDatabase)
        {
            if (this.CatalogBase != null && catalogDatabase != null)
            {
                try
                {
                    while (this.ultraGridTrash.Rows.Count > 0)
                    {
                        // The first grid row is handled on every pass. The loop relies on the grid
                        // losing a row once the matching table row has been removed.
                        object value = this.ultraGridTrash.Rows[0].Cells[BaseData.COLUMN_NAME_BASE_DATA_GUID].Value;
                        // The cell value is turned into a GUID through its string form. Text that
                        // is not a GUID throws a FormatException, which ends the method with
                        // false.
                        CatTrash x = catalogDatabase.FindCatalogTrashByPK(new Guid("" + value));
                        if (BaseObjects.IsFound(x)) catalogDatabase.Delete(x);
                        // Each deletion is committed on its own, so entries removed before a later
                        // failure stay deleted in the database.
                        catalogDatabase.Commit(true, null);
                        DataRow row = this.CatalogBase.Tables[CatalogDatabase.TABLE_NAME_CAT_TRASH].Rows.Find(value);
                        // The in-memory row is removed separately from the database deletion, and
                        // only if Find locates it by its key.
                        if (row != null) this.CatalogBase.Tables[CatalogDatabase.TABLE_NAME_CAT_TRASH].Rows.Remove(row);
                        this.CatalogBase.Tables[CatalogDatabase.TABLE_NAME_CAT_TRASH].AcceptChanges();
                    }
                }
                catch (Exception) { return false; }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the connection info is valid and CleanDatabase, called with mode
        /// 0, returns null. Any other result gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteFinal(ConnectionInfo defaultCatalogInfo)
        {
            if (ConnectionInfo.IsValid(defaultCatalogInfo))
            {
                if (CatalogDatabase.CleanDatabase(0, defaultCatalogInfo) == null) return true;
            }
            return false;
        }

        /// <summary>
        /// Same as DeleteFinal but calls CleanDatabase with mode 1. It returns true only on a valid
        /// connection info and a null result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteUndo(ConnectionInfo defaultCatalogInfo)
        {
            if (ConnectionInfo.IsValid(defaultCatalogInfo))
            {
                if (CatalogDatabase.CleanDatabase(1, defaultCatalogInfo) == null) return true;
            }
            return false;
        }

        /// <summary>
        /// Stamps the catalog header with today's date and optionally raises its version. Then it
        /// calls Update on the catalog editor and on each sub-editor, in the fixed order shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateEditor()
        {
            // Slots 13 and 14 of m_catalogCols are each checked for an input control, so a missing
            // control skips only that step.
            if (this.m_catalogCols[13].Input != null)
            {
                this.m_catalogCols[13].Input.Value = DateTime.Today;
            }
            if (this.m_catalogCols[14].Input != null)
            {
                // The German prompt asks whether a new version should be counted automatically.
                // Only a Yes answer changes the version text.
                if (MessageBox.Show("Soll automatisch eine neue Version gezählt werden ?", "Versionsverwaltung",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The version text is replaced by what CoreLib.IncVersion returns for the
                    // current text and the arguments 0, 0, 1, 0.
                    this.m_catalogCols[14].Input.Text = CoreLib.IncVersion(this.m_catalogCols[14].Input.Text, 0, 0, 1, 0);
                }
            }
            // The catalog editor is flagged dirty right before its Update call, after the date and
            // version changes above.
            this.editorCatalog.IsDirty = true;
            this.editorCatalog.Update();
            // The parameter, code type and profile editors follow the catalog editor, and the
            // list, column, observation and rating editors come after them.
            this.editorParamType.Update();
            this.editorParameter.Update();
            this.editorCodeType.Update();
            this.editorProfile.Update();

            this.editorListClass.Update();
            this.editorListItem.Update();
            this.editorDAT.Update();
            this.editorColumn.Update();
            this.editorColumnList.Update();
            this.editorObsClass.Update();
            this.editorObsBC.Update();
            this.editorObsExt1.Update();
            this.editorObsExt2.Update();
            this.editorObsParam.Update();
            this.editorScoringClass.Update();
            this.editorRating.Update();
            this.editorRatObj.Update();
            this.editorRatOvr.Update();
            this.editorRatParam.Update();
        }

        /// <summary>
        /// If no Contents (file) exists for this catalog, a new entry is posted to the list. The new Catalog
        /// will be added to an existing workstation list and ready for transfer.
        /// </summary>
        /// <param name="targetDatabase">Target database, the catalog is contained in</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDirectory(CatalogDatabase targetDatabase)
        {
            // Only the first row of the directory table is used. An empty table leaves the method
            // without doing anything.
            DataRow[] rows = this.CatalogBase.Tables[CatalogDatabase.TABLE_NAME_CAT_DIR].Select();
            if (rows.Length > 0)
            {
                try
                {
                    // The directory row's GUID is the lookup key in the system database. A DBNull
                    // or non-GUID value fails the cast, and ShowError reports it.
                    CatalogDir dir = this.SystemDatabase.FindCatalogDirByPK((Guid)rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_GUID]);
                    if (!BaseObjects.IsFound(dir))
                    {
                        // A new directory entry is built from the row's origin, file name,
                        // version, description and language, together with CatalogName. The string
                        // casts throw when any of these fields hold DBNull.
                        dir = this.SystemDatabase.NewCatalogDir((string)rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_ORIGIN], (string)rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_FILENAME],
                            (string)rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_VERSION], (string)rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_DESC], (string)rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_LANG],
                            CatalogName, false);
                        if (BaseObjects.IsFound(dir)) throw new Exception(EditorsTranslator.translateText("ERROR_UNKNOWN_ORIGIN_AVAILABLE_INVALID"));
                        // The new entry gets the directory row's own GUID as its key, so the
                        // lookup above finds it on later calls.
                        dir.PrimaryKey = (Guid)rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_GUID];
                        // The creation date is copied only when the row holds one; otherwise the
                        // entry keeps whatever NewCatalogDir set.
                        if (rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_DATE] != DBNull.Value) dir.Data.CDIR_CreationDate = (DateTime)rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_DATE];
                        // The workstation ID and the target database's connection details are
                        // stored with the entry, so the entry carries where the catalog lives.
                        dir.Data.CDIR_Workstation_ID = TORLATIX.Core.Core.Application.WorkstationID;
                        dir.Data.CDIR_DatabaseType = targetDatabase.Connector.Information.DatabaseTypeText;
                        dir.Data.CDIR_Authentication = (int)targetDatabase.Connector.Information.Authentication;
                        dir.Data.CDIR_ServerOrPath = targetDatabase.Connector.Information.ServerOrPath;
                        dir.Data.CDIR_Service = targetDatabase.Connector.Information.Service;
                        dir.Data.CDIR_Database = targetDatabase.Connector.Information.DatabaseName;
                        dir.Data.CDIR_User = targetDatabase.Connector.Information.UserName;
                        // The password is stored in the form returned by CryptoLib.EncryptString,
                        // with null as the second argument.
                        dir.Data.CDIR_Password = CryptoLib.EncryptString(targetDatabase.Connector.Information.Password, null);
                        dir.Data.CDIR_Encrypted = targetDatabase.Connector.Information.Encrypted;
                        dir.Data.CDIR_DatabaseOption = targetDatabase.Connector.Information.Options;
                        // The reference GUID is set to the origin GUID reported by the target
                        // database.
                        dir.Data.CDIR_GUID_REF = targetDatabase.OriginGUID();
                        // A new entry is inserted and committed at once, before the shared field
                        // refresh below runs.
                        this.SystemDatabase.Insert(dir);
                        this.SystemDatabase.Commit(true, null);
                    }
                    // From here on, both new and existing entries are refreshed from the directory
                    // row, so version and description edits reach the system entry. Note that this
                    // version is read from the VERS column.
                    dir.Data.CDIR_Version = (string)rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_VERS];
                    dir.Data.CDIR_Description = (string)rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_DESC];
                    // The last-used date is copied only when the row holds one. The user name and
                    // the process text are set on every call.
                    if (rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_USED] != DBNull.Value) dir.Data.CDIR_LastUsed = (DateTime)rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_USED];
                    dir.Data.CDIR_LastUsedBy = TORLATIX.Core.Core.Application.UserName;
                    dir.Data.CDIR_LastProcess = "ObservationCatalogEditor";
                    // CoreLib.ToBool converts the installed flag from the row's raw value.
                    dir.Data.CDIR_Installed = CoreLib.ToBool(rows[0][CatalogDatabase.COLUMN_NAME_CAT_DIR_INSTALLED]);
                    dir.Data.CDIR_Visible = true;
                    dir.Data.CDIR_WebVisible = true;
                    dir.Data.CDIR_Usage = 15;
                    dir.Data.CDIR_Status = 0;
                    // The entry's Found state picks between Update and Insert, and the commit that
                    // follows writes the change to the system database.
                    if (dir.Found) this.SystemDatabase.Update(dir);
                    else this.SystemDatabase.Insert(dir);
                    this.SystemDatabase.Commit(true, null);
                }
                catch (Exception ex) { this.ShowError(ex); }

            }
        }

        #endregion
    }
}
