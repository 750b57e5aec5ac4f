/*
 * Copies and adds catalog rows inside the CatalogBase DataSet, and keeps the dependent editors in
 * step when the current row changes. The copy methods clone a source row's ItemArray, give the
 * clone a new Guid key, point its foreign keys at the new parents, stamp it, then add it and call
 * AcceptChanges. CopyExtension2 copies a second-level extension row and then passes that row to
 * CopyCharExtParam, which copies its parameters. CopyBaseCodeParam does the same for a base code's
 * parameters. AddParam builds new parameter rows from a dialog, and the OnCurrentChanged handlers
 * store the current rows in fields and requery the editors below them.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.UI;

#endregion // Using Directives

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
	public partial class ObservationCatalogEditor : UserControl
	{
		#region Class Methods

        /// <summary>
        /// Needs all four rows to be non-null; otherwise nothing runs, not even the progress
        /// display. Any exception during the copy adds one to m_copyErrCounter instead of reaching
        /// the caller, and the progress reset runs either way.
        /// </summary>
        private void CopyExtension2(DataRow extension2, DataRow extension1, DataRow baseCode, DataRow catalog)
        {
            if (extension2 != null && extension1 != null && baseCode != null && catalog != null)
            {
                ShowProgress("Copy Extension2 with parameters.", 0);
                try
                {
                    object oldID = extension2["iID_Char_Ext_2_PK"];
                    Guid newGuid = Guid.NewGuid();

                    DataRow newRow = ((DataSet)CatalogBase).Tables["tlkp_Catalog_Char_Ext_2"].NewRow();
                    // Cloning the ItemArray copies every column, including the old key. Keys,
                    // parents and the stamp must therefore be set after this line, or they would
                    // be overwritten.
                    newRow.ItemArray = extension2.ItemArray.Clone() as object[];
                    newRow["iID_Char_Ext_2_PK"] = newGuid;
                    newRow["iID_Char_Ext_1_FK"] = extension1["iID_Char_Ext_2_PK"];
                    newRow["iID_BaseCode_FK"] = baseCode["iID_BaseCode_PK"];
                    newRow["strID_Catalog_FK"] = catalog["strID_Catalog_PK"];
                    newRow["dtLastChange"] = editorObsExt2.TimeStamp();

                    ((DataSet)CatalogBase).Tables["tlkp_Catalog_Char_Ext_2"].Rows.Add(newRow);
                    ((DataSet)CatalogBase).Tables["tlkp_Catalog_Char_Ext_2"].AcceptChanges();

                    // The new row was added and accepted above, so the parameter copies can point
                    // at a key already in the table. After AcceptChanges the row state is
                    // Unchanged rather than Added.
                    CopyCharExtParam(extension2, newRow, catalog);
                }
                catch (Exception)
                {
                	// A failed copy only counts here; the progress reset below still runs.
                	m_copyErrCounter++;
                }
                ShowProgress("", -1);
            }
        }

        /// <summary>
        /// Copies only the iTypeKZ = 0 parameter rows of the old base code onto the new one. Each
        /// copy gets a new Guid key. An old base code with no such rows leaves the table unchanged.
        /// A failure part way keeps the rows already added and counts one error.
        /// </summary>
        private void CopyBaseCodeParam(DataRow oldBaseCode, DataRow newBaseCode, DataRow catalog)
        {
            if (oldBaseCode != null && newBaseCode != null && catalog != null)
            {
                ShowProgress("Copy BaseCode parameters.", 0);
                try
                {
                    // The key goes into the filter text in quotes, so the comparison is made on
                    // the key's string form.
                    DataRow[] paramRows = ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].Select("iID_BaseCode_FK = '" + oldBaseCode["iID_BaseCode_PK"] + "' and iTypeKZ = 0");
                    if (paramRows != null && paramRows.Length > 0)
                    {
                        foreach (DataRow paramRow in paramRows)
                        {
                            DataRow newRow = ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].NewRow();
                            newRow.ItemArray = paramRow.ItemArray.Clone() as object[];

                            newRow["iID_Parameter_PK"] = Guid.NewGuid();
                            newRow["iID_BaseCode_FK"] = newBaseCode["iID_BaseCode_PK"];
                            // Clearing the extension link makes the copy belong to the base code
                            // alone.
                            newRow["iID_Char_Ext_2_FK"] = DBNull.Value;
                            newRow["timestamp"] = editorObsParam.TimeStamp();

                            ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].Rows.Add(newRow);
                            ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].AcceptChanges();
                        }
                    }
                }
                catch (Exception)
                {
                	m_copyErrCounter++;
                }
                ShowProgress("", -1);
            }
        }

		/// <summary>
		/// Mirrors CopyBaseCodeParam, but clears the base code link and sets the link to the new
		/// extension. CopyExtension2 calls it only after the new extension row is in the table. The
		/// catalog row is only checked for null.
		/// </summary>
		private void CopyCharExtParam(DataRow oldExtension, DataRow newExtension, DataRow catalog)
		{
		    if (oldExtension != null && newExtension != null && catalog != null)
		    {
		        ShowProgress("Copy BaseCode parameters.", 0);
		        try
		        {
		            // The key is pasted into the filter text in quotes. Only rows with
		            // iTypeKZ = 0 are copied, so rows of other types stay with the source
		            // extension.
		            DataRow[] paramRows = ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].Select("iID_Char_Ext_2_FK = '" + oldExtension["iID_Char_Ext_2_PK"] + "' and iTypeKZ = 0");
		            if (paramRows != null && paramRows.Length > 0)
		            {
		                foreach (DataRow paramRow in paramRows)
		                {
		                    DataRow newRow = ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].NewRow();
		                    newRow.ItemArray = paramRow.ItemArray.Clone() as object[];

		                    newRow["iID_Parameter_PK"] = Guid.NewGuid();
		                    newRow["iID_BaseCode_FK"] = DBNull.Value;
		                    newRow["iID_Char_Ext_2_FK"] = newExtension["iID_Char_Ext_2_PK"];
		                    newRow["timestamp"] = editorObsParam.TimeStamp();

		                    ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].Rows.Add(newRow);
		                    ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].AcceptChanges();
		                }
		            }
		        }
                catch (Exception)
                {
                	m_copyErrCounter++;
                }
		        ShowProgress("", -1);
		    }
		}

        /// <summary>
        /// The value of from picks the editor whose current row supplies the parent key: 1 for base
        /// code, 2 and 3 for the extension editors. Any other value leaves foreignID null, and the
        /// method returns without showing the dialog.
        /// </summary>
        private void AddParam(int from)
        {
            BaseCatalogEditor editor = null;
            String foreignName = null;
            object foreignID = null;
            object id = null;

            switch (from)
            {
                case 1: // From Observation
                    editor = editorObsBC;
                    foreignName = "iID_BaseCode_FK";
                    foreignID = editorObsBC.CurrentRow["iID_BaseCode_PK"];
                    break;
                case 2: // From Extension 1
                    editor = editorObsExt1;
                    foreignName = "iID_Char_Ext_2_FK";
                    foreignID = editorObsExt1.CurrentRow["iID_Char_Ext_2_PK"];
                    break;
                case 3: // From Extension 2
                    editor = editorObsExt2;
                    foreignName = "iID_Char_Ext_2_FK";
                    foreignID = editorObsExt2.CurrentRow["iID_Char_Ext_2_PK"];
                    break;
            }

            if (foreignID != null)
            {
                DataTable fkCloned;
                try
                {
                    // Unlike the copy methods, the key here is not quoted. A base code key K gives
                    // "iID_BaseCode_FK = K and iTypeKZ = 0".
                    string filter = foreignName + " = " + foreignID + " and iTypeKZ = 0";
                    DataRow[] RowsForeign = ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].Select(filter);
                    // These are the columns the parent's type 0 parameters already use.
                    List<string> fkColumns = RowsForeign.Select(row => row.Field<string>("strFKTableColumn")).ToList();

                    // Only ParameterX rows with the useAll_noMask flag are offered, and of those
                    // only columns not yet used. iID_Catalog_PK is kept even when it is already
                    // used, so the dialog lists free columns plus that one.
                    fkCloned = ((DataSet)CatalogBase).Tables["tblLis2A2_Catalog_ParameterX"].CloneEx();
                    foreach (DataRow rowParamX in ((DataSet)CatalogBase).Tables["tblLis2A2_Catalog_ParameterX"].Select("iUsedBy_Flag = " + (AddrScope.useAll_noMask.GetHashCode())))
                    {
                        string fkColumn = rowParamX.Field<string>("strTableColumn");
                        if (!fkColumns.Contains(fkColumn) || fkColumn == "iID_Catalog_PK") 
                            fkCloned.ImportRow(rowParamX);
                    }
                }
                catch
                {
                    // If the filtering throws, the dialog gets the whole parameter table instead
                    // of the filtered clone.
                    fkCloned = ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"];
                }

                CatalogEditorAddParameter dlg = new CatalogEditorAddParameter("tlkp_Catalog_Parameter");
                dlg.CurrentCatalog = m_currentCatalog;
                dlg.ParameterTable = fkCloned;
                dlg.ParameterColumns = m_paramXCols;

                if (dlg.ShowDialog(ShowMode.Dialog, PresetMode.NoneChecked, ProgramConfig) == DialogResult.OK)
                {
                    if (dlg.NewParameters != null && dlg.NewParameters.Count > 0)
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        foreach (var parameters in dlg.NewParameters)
                        {
                            // Each returned field set must hold a field named foreignName; it
                            // receives the parent key, so every new row is linked to the chosen
                            // parent.
                            parameters.Where(p => p.Name == foreignName).FirstOrDefault().Value = foreignID;

                            DataRow newRow = ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].NewRow();
                            foreach (var column in parameters)
                            {
                                // Null values are skipped, so those columns keep the defaults
                                // given by NewRow.
                                if (column.Value != null)
                                    newRow[column.Name] = column.Value;
                            }
                            newRow["timestamp"] = editorObsParam.TimeStamp();
                            // After the loop, id holds the key of the last row added, and that row
                            // is then selected in editorObsParam.
                            id = newRow["iID_Parameter_PK"];

                            ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].Rows.Add(newRow);
                            ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].AcceptChanges();

                            // With auto-append on, the parameter editor gets the source editor as
                            // its parent, then a placeholder named "Row_" plus the row's table
                            // column.
                            if (m_autoAppendPH)
                            {
                                editorObsParam.ParameterParent = editor;
                                editorObsParam.AppendParamPlaceholder("Row_" + newRow["strTableColumn"]);
                            }
                        }

                        if (id != null)
                            editorObsParam.Find("iID_Parameter_PK", id);

                        // Runs once after all the rows are added, for the same parent key.
                        CheckColumnIDDuplicates(foreignName, foreignID);

                        Cursor.Current = Cursors.Default;
                        System.Windows.Forms.MessageBox.Show("New CatalogParameter added successfully!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Looks at the parent's iTypeKZ = 1 rows, groups them by iSearchColumnID and reports every
        /// group with more than one row. For IDs 3, 3, 5, 7, 7 the message reads "indicator: 3, 7
        /// -&gt; ColumnID duplicate found!"; Substring drops the trailing ", ". A blank parent or
        /// key skips the check, and any exception is ignored without a message.
        /// </summary>
        private void CheckColumnIDDuplicates(string foreignName, object parentValue)
        {
            if (!string.IsNullOrEmpty(foreignName) && parentValue != null)
            {
                try
                {
                    var rowsPA = ((DataSet)CatalogBase).Tables["tlkp_Catalog_Parameter"].Select(foreignName + " = " + parentValue + " and iTypeKZ = 1").AsEnumerable();
                    var duplicates = rowsPA.GroupBy(row => new { columnId = row.Field<int?>("iSearchColumnID") }).Where(group => group.Count() > 1);
                    if (duplicates.Count() > 0)
                    {
                        string message = "";
                        foreach (var dup in duplicates)
                        {
                            message += dup.Key.columnId.ToString() + ", ";
                        }
                        System.Windows.Forms.MessageBox.Show("indicator: " +
                            message.Substring(0, message.Length - 2) +
                            " -> ColumnID duplicate found!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// The new catalog row is stored first and passed to every initialized child editor, even
        /// when it is null. The title is refreshed only for a non-null row. The rating editor also
        /// gets the current scoring class.
        /// </summary>
        private void editorCatalog_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentCatalog = row;

            // --> #1129
            if (row != null)
                SetTitleAndStyle();
            // <-- #1129

            // Update parameter
            if (editorParameter.IsInitialized)
            {
                editorParameter.Requery(new DataRow[] { row });
                // Calls ExpandBitMask(false) on the input of the eleventh parameter column when it
                // has one, as editorParameter_OnCurrentChanged also does.
                if (m_paramCols[10].Input != null) m_paramCols[10].Input.ExpandBitMask(false);
            }

			if (editorParamType.IsInitialized)
			{
			    editorParamType.Requery(new DataRow[] { row });
			}

			if (editorCodeType.IsInitialized)
			{
			    editorCodeType.Requery(new DataRow[] { row });
			}
			if (editorProfile.IsInitialized)
			{
			    editorProfile.Requery(new DataRow[] { row });
			}
			if (editorObsClass.IsInitialized)
			{
			    editorObsClass.Requery(new DataRow[] { row });
			}
			if (editorRating.IsInitialized)
			{
			    editorRating.Requery(new DataRow[] { row, m_currentScoreClass });
			}
            if (editorRatObj.IsInitialized)
            {
                editorRatObj.Requery(new DataRow[] { row });
            }
            if (editorRatOvr.IsInitialized)
            {
                editorRatOvr.Requery(new DataRow[] { row });
            }
            if (editorRatParam.IsInitialized)
            {
                editorRatParam.Requery(new DataRow[] { row });
            }
        }

        private void editorParameter_OnCurrentChanged(object sender, DataRow row)
        {
            if (m_paramCols[10].Input != null) m_paramCols[10].Input.ExpandBitMask(false);
        }

        /// <summary>
        /// A code class change requeries the base code and scoring class editors with the class and
        /// the current catalog.
        /// </summary>
        private void editorObsClass_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentCodeClass = row;

            if (editorObsBC.IsInitialized)
            {
                editorObsBC.Requery(new DataRow[] { row, m_currentCatalog});
            }

            if (editorScoringClass.IsInitialized)
            {
                editorScoringClass.Requery(new DataRow[] { row, m_currentCatalog });
            }
        }

        /// <summary>
        /// Starts the chain base code, then extension 1, then extension 2. Each handler stores its
        /// row, then requeries the next editor with its parent rows and the catalog, and refreshes
        /// the observation parameters.
        /// </summary>
        private void editorObsBC_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentBaseCode = row;

            if (editorObsExt1.IsInitialized)
            {
                editorObsExt1.Requery(new DataRow[] { row, m_currentCatalog});
            }

            RequeryObsParam();
        }

        private void editorObsExt1_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentCharExt1 = row;
            if (editorObsExt2.IsInitialized)
            {
                // Extension 2 rows are requeried by extension 1, base code and catalog, which are
                // taken from the fields set by the earlier handlers.
                editorObsExt2.Requery(new DataRow[] { row, m_currentBaseCode, m_currentCatalog });
            }

            RequeryObsParam();
        }

        /// <summary>
        /// End of the chain: there is no editor below, so only the parameters are refreshed.
        /// </summary>
        private void editorObsExt2_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentCharExt2 = row;
            RequeryObsParam();
        }
		#endregion // Class Methods	
	}
}
