/*
 * Copies the catalog held in the editor's in-memory CatalogBase DataSet into a target
 * CatalogDatabase, one table at a time. SaveCatalog may first ask the user to confirm when the
 * export check reports problems. It then calls SaveTable for a fixed sequence of tables and
 * records each failing table as one bit in a mask. After that it resets progress, updates the
 * directory, logs the outcome and writes CATLOG last. SaveTable matches each local row against the
 * target by primary key, using a lookup method found by reflection, and falls back to a
 * secondary-key search; CHANGENAME timestamps decide whether the row is deleted, updated or
 * inserted, and each row is committed or rolled back on its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Unfolding.Profiles;
using TORLATIX.Core.Core;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using System.Reflection;
using TORLATIX.WinCan.Reporting.Extension;
using TORLATIX.WinCan.Migration;
using TORLATIX.Net.Extensions;
using TORLATIX.WinCan.Imaging.UI;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : System.Windows.Forms.UserControl
    {
        #region Methods
        /// <summary>
        /// Speichert einen Katalog in die Arbeitsdatenbank
        /// </summary>
        public bool SaveCatalog(CatalogDatabase targetDatabase, bool fromExport, bool ignoreTimeStamps)
        {
            // Bit mask of failed tables, one bit per table. For example, failures in CATALOG (4)
            // and CODE (1024) give 1028. The method returns true only when no bit is set.
            int result = 0;

            // When CatalogBase or targetDatabase is null, nothing is written, result stays 0 and
            // the method returns true.
            if (CatalogBase != null && targetDatabase != null)
            {
                UpdateEditor();

                if (fromExport) //nachsehen, ob es hier Probleme geben könnte
                {
                    string prof;
                    // CheckCatalogAndProfiles returns text describing possible problems with the
                    // target. Only a non-empty result triggers the confirmation prompt.
                    if (!string.IsNullOrEmpty(prof = CheckCatalogAndProfiles(targetDatabase)))
                    {
                        // Answering No returns false before any table is written; Yes continues
                        // with the full save.
                        if (System.Windows.Forms.MessageBox.Show(Resources.B_HACH + prof + Resources.B_INTACH, Resources.B_FEHLER, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return false;
                    }
                }

                // Each call names a DataSet table, the VX_ column prefix and the name of a lookup
                // method on the target database. A false return sets that table's bit, and the
                // remaining tables are still processed.
                if (!SaveTable<CatVers>(targetDatabase, "CAT_VERS", "VX_", "FindPKCatVersByDataset", null, ignoreTimeStamps))
                    result |= 1;
                if (!SaveTable<CatTrash>(targetDatabase, "CAT_TRASH", "VX_", "FindPKCatTrashByDescr", null, ignoreTimeStamps))
                    result |= 2;
                if (!SaveTable<Catalog>(targetDatabase, "CATALOG", "VX_", "FindPKCatalogByName", null, ignoreTimeStamps))
                    result |= 4;
                if (!SaveTable<ParamType>(targetDatabase, "PARAM_TYPE", "VX_", "FindPKParamTypeByDescr", null, ignoreTimeStamps))
                    result |= 8;
                if (!SaveTable<CodeType>(targetDatabase, "CODE_TYPE", "VX_", "FindPKCodeTypeByName", null, ignoreTimeStamps))
                    result |= 16;
                if (!SaveTable<CatPro>(targetDatabase, "CAT_PRO", "VX_", "FindPKCatProByName", null, ignoreTimeStamps))
                    result |= 32;
                if (!SaveTable<CpX>(targetDatabase, "CPX", "VX_", "FindPKCpXByXKeyused", null, ignoreTimeStamps))
                    result |= 64;
                if (!SaveTable<ColumnType>(targetDatabase, "COLUMN_TYPE", "VX_", "FindPKColumnTypeByDescrEng", null, ignoreTimeStamps))
                    result |= 128;
                if (!SaveTable<DataArrayType>(targetDatabase, "DATA_ARRAY_T", "VX_", "FindPKDataArrayTypeByDa_Name", null, ignoreTimeStamps))
                    result |= 256;
                if (!SaveTable<@Class>(targetDatabase, "CLASS", "VX_", "FindPKClassByGlobalNr", null, ignoreTimeStamps))
                    result |= 512;
                if (!SaveTable<BaseCode>(targetDatabase, "CODE", "VX_", "FindPKCodeByCode", null, ignoreTimeStamps))
                    result |= 1024;
                // CHAR is the only table whose rows are read in a set order (COID); all other
                // tables pass no sort.
                if (!SaveTable<CharExt>(targetDatabase, "CHAR", "VX_", "FindPKCharExtByShortcut", "COID", ignoreTimeStamps))
                    result |= 2048;
                if (!SaveTable<Param>(targetDatabase, "PARAM", "VX_", "FindPKParamByShortcut", null, ignoreTimeStamps))
                    result |= 4096;
                if (!SaveTable<ListClass>(targetDatabase, "LIST_CLASS", "VX_", "FindPKListClassByShortcut", null, ignoreTimeStamps))
                    result |= 8192;
                if (!SaveTable<ListItem>(targetDatabase, "LIST_ITEM", "VX_", "FindPKListItemByListShort", null, ignoreTimeStamps))
                    result |= 16384;
                if (!SaveTable<ParamX>(targetDatabase, "PARAMX", "VX_", "FindPKParamXByXKeyused", null, ignoreTimeStamps))
                    result |= 32768;
                if (!SaveTable<Column>(targetDatabase, "COLUMN", "VX_", "FindPKColumnByShortcut", null, ignoreTimeStamps))
                    result |= 65536;
                if (!SaveTable<ClX>(targetDatabase, "CLX", "VX_", "FindPKClXByXKeyused", null, ignoreTimeStamps))
                    result |= 131072;
                if (!SaveTable<Rating>(targetDatabase, "RATING", "VX_", "FindPKRatingByShortcut", null, ignoreTimeStamps))
                    result |= 262144;
                if (!SaveTable<RatingObject>(targetDatabase, "RATING_OBJECT", "VX_", "FindPKRatingObjectByObjectDescription", null, ignoreTimeStamps))
                    result |= 524288;
                if (!SaveTable<RatingOverall>(targetDatabase, "RATING_OVERALL", "VX_", "FindPKRatingOverallByDescription", null, ignoreTimeStamps))
                    result |= 1048576;
                if (!SaveTable<RatingParam>(targetDatabase, "RATING_PARAM", "VX_", "FindPKRatingParamByShortcut", null, ignoreTimeStamps))
                    result |= 2097152;

                // Letzte ProgressBar Meldung zurücksetzen
                ShowProgress("", -1);
                UpdateDirectory(targetDatabase);

                // Logging happens only when m_loggingSave is set. Which message is written depends
                // solely on whether any table bit was set.
                if (m_loggingSave)
                {
                    if (result == 0) editor_CreateLog(this, "Catalog '" + CatalogName + "' has been successfully saved in Hystory database.", "info", "ExportProcess", "ConversionResult");
                    else editor_CreateLog(this, "Saving catalog '" + CatalogName + "' in Hystory database has been failed. Please try again.", "info", "ExportProcess", "ConversionResult");
                }
                
                //catLog needs to be last table saved
                SaveTable<CatLog>(targetDatabase, "CATLOG", "VX_", "FindPKCatLogByGuid");

                // The CATLOG call's return value is not added to the mask, so it does not affect
                // the result. Progress is reset again after it.
                ShowProgress("", -1);

                // OnDirty is raised with 2 after every save pass, including one where some tables
                // failed.
                if (OnDirty != null) OnDirty.Invoke(this, 2);
            }

            return result == 0;
        }

        /// <summary>
        /// Returns false if a column value could not be assigned, a commit failed for a reason
        /// other than a foreign key constraint, or an exception stopped the table. Exceptions are
        /// reported through ShowError and not rethrown.
        /// </summary>
        private bool SaveTable<T>(CatalogDatabase targetDatabase, string table, string prefix, string findPKMethod, string sourceSort = null, bool ignoreTimeStamps = false) where T : BaseObjects, new()
        {
            bool result = true;

            ShowProgress(table, 0);

            try
            {
                // The lookup method is resolved by name on the runtime type of targetDatabase. It
                // must be public and take a single Guid, because it is invoked with one argument.
                MethodInfo method = targetDatabase.GetType().GetMethod(findPKMethod);
                if (method == null) throw new Exception("MethodInfo could not be created for " + findPKMethod + "!");

                // The table's GUID comes from the table directory, matched by name without regard
                // to case. FirstOrDefault gives the default Guid when no entry matches.
                Guid tableGuid = WinCanData.TABLES.TABLEDIRList.Where(r => r.TableName.Equals(table, StringComparison.CurrentCultureIgnoreCase)).Select(r => r.VX_GUID).FirstOrDefault();

                // Column metadata is ordered by VX_ORDER, and columns[0] supplies each row's key,
                // so that column must hold the record GUID.
                VXCOLUMN[] columns = SystemDatabase.VXCOLUMNS("VX_TABLE = '" + tableGuid +"'", "VX_ORDER", 0, 0);
                if (columns == null) throw new Exception("Could not get columns for " + table + " from HYS database!");

                Guid? userID = null;
                // The current catalog's ID is passed as the user argument to every delete below.
                if (m_currentCatalog != null) userID = (Guid?)m_currentCatalog[CatColumns.ColName_ID];
                // Deletes in CATLOG add the FastInsert flag to their options; all other tables add
                // nothing.
                int deleteKey = table == "CATLOG" ? (int)BaseObjects.DeleteOptions.FastInsert : (int)BaseObjects.DeleteOptions.None;

                // Select returns its own array, so removing a row from the table during the loop
                // below does not disturb the iteration.
                DataRow[] rows = CatalogBase.Tables[table].Select(null, sourceSort);
                if (rows != null && rows.Length > 0)
                {
                    // Progress is reported as count / step with integer division. For example, 250
                    // rows give step 2, so row 100 reports 50; tables under 100 rows use step 1.
                    int step = (rows.Length >= 100 ? rows.Length / 100 : 1);
                    int count = 0;
                    foreach (DataRow row in rows)
                    {
                        bool isDeleted;
                        // Rows in CAT_VERS and CAT_TRASH never count as deleted. In other tables a
                        // non-null DELETED column marks the row as deleted.
                        if (table == "CAT_VERS" || table == "CAT_TRASH") isDeleted = false;
                        else isDeleted = (row[prefix + "DELETED"] != DBNull.Value);

                        // Any key value that does not parse as a GUID goes to the else branch,
                        // which aborts the rest of this table.
                        string key = row[columns[0].VX_Column] + "";

                        Guid guid;
                        if (Guid.TryParse(key, out guid))
                        {
                            BaseObjects currentItem = (T)method.Invoke(targetDatabase, new object[] { guid });
                            bool found = false;
                            bool save = true;

                            // On a primary-key match, the row is skipped when the local CHANGENAME
                            // is not newer than the target's, unless timestamps are ignored. A
                            // missing stamp counts as DateTime.MinValue, so two missing stamps
                            // compare equal and the row is skipped.
                            if (BaseObjects.IsFound(currentItem))
                            {
                                found = true;
                                DateTime localTime = CoreLib.ToDateTime(row[prefix + "CHANGENAME"], DateTime.MinValue).Value;
                                DateTime remoteTime = CoreLib.ToDateTime(currentItem[prefix + "CHANGENAME"], DateTime.MinValue).Value;

                                if (!ignoreTimeStamps && localTime <= remoteTime)
                                {
                                    save = false;
                                }
                                else
                                {
                                    // A soft-deleted target record is restored before it is
                                    // overwritten or deleted again.
                                    if (currentItem.Deleted != null)
                                    {
                                        targetDatabase.UndoDelete(currentItem);
                                    }
                                }
                            }
                            else
                            {
                                // search in outer content using secondary key
                                currentItem = FindSecondaryKey(targetDatabase, table, row);
                                // The secondary-key match follows the same timestamp rule. If the
                                // target record is soft-deleted but the local row is not deleted,
                                // the target is hard-deleted and found is reset, so a new record
                                // is inserted under the local GUID. If both are deleted, nothing
                                // is saved.
                                if (BaseObjects.IsFound(currentItem))
                                {
                                    found = true;
                                    DateTime localTime = CoreLib.ToDateTime(row[prefix + "CHANGENAME"], DateTime.MinValue).Value;
                                    DateTime remoteTime = CoreLib.ToDateTime(currentItem[prefix + "CHANGENAME"], DateTime.MinValue).Value;

                                    if (!ignoreTimeStamps && localTime <= remoteTime)
                                    {
                                        save = false;
                                    }
                                    else if (currentItem.Deleted != null && !isDeleted)
                                    {
                                        found = false;
                                        currentItem.BypassValidation = true;
                                        targetDatabase.Delete(currentItem, (int)BaseObjects.DeleteOptions.Hard, userID);
                                    }
                                    else if (currentItem.Deleted != null)
                                    {
                                        save = false;
                                    }
                                }
                            }

                            if (save)
                            {
                                // A deleted local row changes the target only when a matching
                                // record was found. Otherwise there is nothing to delete and the
                                // commit below runs with no change.
                                if (isDeleted)
                                {
                                    if (found)
                                    {
                                        // With m_deleteImmediately set, the target record is
                                        // hard-deleted and the row is also removed from the local
                                        // DataSet; otherwise the default delete option is used.
                                        if (m_deleteImmediately)
                                        {
                                            currentItem.BypassValidation = true;
                                            targetDatabase.Delete(currentItem, (int)BaseObjects.DeleteOptions.Hard | deleteKey, userID);
                                            if (CatalogBase.Tables[table].Rows != null) CatalogBase.Tables[table].Rows.Remove(row);
                                        }
                                        else targetDatabase.Delete(currentItem, (int)BaseObjects.DeleteOptions.Default | deleteKey, userID);
                                    }
                                }
                                else
                                {
                                    if (!found)
                                    {
                                        // A new record takes the local row's GUID as its primary
                                        // key, so later saves can find it by primary key.
                                        currentItem = new T();
                                        currentItem.PrimaryKey = guid;
                                    }

                                    if (BaseObjects.IsValid(currentItem))
                                    {
                                        foreach (var column in columns)
                                        {
                                            // Every non-key column is copied, with DBNull mapped
                                            // to null. If one column fails, result is set to false
                                            // but the other columns are still copied and the
                                            // record is still saved.
                                            if (!column.VX_IsPrimaryKey.Value)
                                            {
                                                try
                                                {
                                                    object value = row[column.VX_Column];
                                                    if (value == DBNull.Value) value = null;
                                                    currentItem[column.VX_Column] = value;
                                                }
                                                catch (Exception ex)
                                                {
                                                    result = false;
                                                    ShowError(ex, "TORLATIX.App.WinCan.VX.CONTENT_EDITORS.ObservationCatalogEditor", "SaveCatalog");
                                                }
                                            }
                                        }

                                        // Sortierung beim Import aus der Quelldatenbank übernehmen
                                        currentItem.BypassSortOrder = true;
                                        // found decides between updating the matched record and
                                        // inserting a new one.
                                        if (found)
                                        targetDatabase.Update(currentItem, (int)BaseObjects.UpdateOptions.Default);
                                        else
                                        targetDatabase.Insert(currentItem, (int)BaseObjects.InsertOptions.Default);
                                    }
                                }
                                // Each row is committed on its own. When the commit did not
                                // execute, that row is rolled back. A foreign key constraint
                                // failure leaves result unchanged, so such rows are skipped
                                // without marking the table as failed.
                                targetDatabase.Commit(true);
                                if (!targetDatabase.CurrentState.Executed)
                                {
                                    if (!targetDatabase.CurrentState.InnerException.ContainsCaseLess("FOREIGN KEY constraint")) result = false;
                                    targetDatabase.Rollback();
                                }
                            }
                        }
                        else
                        {
                            result = false;
                            // The throw leaves the row loop; the catch below reports it, and this
                            // table's remaining rows are not processed.
                            throw new Exception("Error while converting guid to string!");
                        }
                        ShowProgress(table, ++count / step);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception in this table, including a missing lookup method or missing column
                // metadata, lands here and only fails this table; SaveCatalog goes on with the
                // next one.
                result = false;
                ShowError(exc, "TORLATIX.App.WinCan.VX.CONTENT_EDITORS.ObservationCatalogEditor", "SaveCatalog");
            }

            // 100 is reported whether the table succeeded or failed.
            ShowProgress(table, 100);
            return result;
        }
        #endregion Methods
    }
}
