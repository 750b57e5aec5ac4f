/*
 * Lets the user pick one column from the VXCOLUMN records of one or more tables and, for a column
 * ending in _FK or _PK, a second column from the table it refers to. ShowSelection fills the main
 * grid and can preselect a value of the form "FIELD##SUBFIELD". Activating a main-grid row runs
 * grdMain_AfterRowActivate, which reloads the reference grid and enables it when the row is a key
 * column. The OK handler builds SelectedField in the same "##" form and hides the dialog, so the
 * caller reads the result after the dialog is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.App.WinCan.VX
{
    public class FieldSelectionDialog : BaseDialog
    {
        private Type m_ObjectType;
        /// <summary>
        /// Columns of every table passed to ShowSelection, in argument order. This list is
        /// grdMain's data source, and the activation handler searches it for the record behind the
        /// active row.
        /// </summary>
        private List<VXCOLUMN> m_MainFields;
        /// <summary>
        /// Result read through SelectedField. It is empty until OK is clicked with an active main
        /// row, and then holds "MAINCOL" or "MAINCOL##REFCOL".
        /// </summary>
        private string m_SelectedField;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdRef;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdMain;

        public FieldSelectionDialog()
        {
            m_ObjectType = null;
            m_MainFields = new List<VXCOLUMN>();
            m_SelectedField = string.Empty;
            components = null;

            this.Initialize();
        }

        private void Initialize()
        {
            this.InitializeComponent();

            this.ButtonHelpVisible = false;
            this.TopPanelVisible = false;

            // grdRef starts disabled. Its Enabled flag is the signal that a key column is active,
            // and both the preselect wait and the OK handler test it.
            this.grdRef.Enabled = false;
        }

        /// <summary>
        /// preSelect "CUST_FK##NAME" selects main column CUST_FK and then reference column NAME,
        /// while a value without "##" searches only the main grid. An empty string skips
        /// preselection, and all matching ignores case.
        /// </summary>
        public void ShowSelection(string preSelect, params Type[] objectTypes)
        {

            foreach (Type item in objectTypes)
            {
                // The cache entry is found by the type's Name, and its TablePk selects the
                // VXCOLUMN rows whose VX_Table_FK matches it.
                TORLATIX.WinCan.SystemCache.TableFields tbl =
                    SystemCache.All[TORLATIX.WinCan.Common.Application.Environment.SystemDatabase].AllTableFields[item.Name];

                List<VXCOLUMN> fields = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Entity.VXCOLUMN
                    .Where(w => w.VX_Table_FK == tbl.TablePk)
                    .ToList();

                // The list is appended to and never cleared, so a second call adds the new tables'
                // columns after the earlier ones.
                m_MainFields.AddRange(fields);

            }

            this.grdMain.DataSource = m_MainFields;

            // All three settings keep the grid read-only, so the bound list cannot be changed
            // through it.
            this.grdMain.DisplayLayout.Bands[0].Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdMain.DisplayLayout.Bands[0].Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdMain.DisplayLayout.Bands[0].Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;

            this.grdMain.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.WholeColumn;
            this.grdMain.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextRowPageActiveCell;

            this.grdMain.Refresh();
            // The preselect step below depends on this handler, because activating a row is what
            // fills and enables grdRef.
            this.grdMain.AfterRowActivate += new EventHandler(grdMain_AfterRowActivate);

            // Only the VX_Column and VX_Name columns stay visible, matched without regard to case,
            // and every other column is hidden.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn item in this.grdMain.DisplayLayout.Bands[0].Columns)
            {
                if (item.Key.ToUpper() == "VX_COLUMN")
                {
                    item.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                }
                else if (item.Key.ToUpper() == "VX_NAME")
                {
                    item.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                }
                else
                {
                    item.Hidden = true;
                }

            }


            if (preSelect != string.Empty)
            {
                string f = "";
                string s = "";

                // The value is split at the first "##". For example, " cust_fk ## name " gives f =
                // "CUST_FK" and s = "NAME".
                if(preSelect.Contains("##")) {

                    f = preSelect.Substring(0, preSelect.IndexOf("##")).Trim().ToUpper();
                    s = preSelect.Substring(preSelect.IndexOf("##")+2).Trim().ToUpper();

                } else {
                    f = preSelect.Trim().ToUpper();
                }




                // Only the first matching row is activated. That activation raises
                // AfterRowActivate, which may enable grdRef before the check below.
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow item in this.grdMain.Rows)
                {
                    if (item.Cells["VX_Column"].Text.ToUpper() == f)
                    {
                        item.Activate();
                        break;
                    }
                }

                if (s != "")
                {
                    // This loop polls grdRef.Enabled until it turns true or two seconds pass. If
                    // no row matched, or the matched column is not a key column, the flag stays
                    // false and the full two seconds elapse before the reference search is
                    // skipped.
                    DateTime timeout = DateTime.Now.AddSeconds(2);

                    while (!this.grdRef.Enabled)
                    {
                        if (timeout < DateTime.Now)
                        {
                            break;
                        }

                    }

                    if (this.grdRef.Enabled)
                    {
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridRow item in this.grdRef.Rows)
                        {
                            if (item.Cells["VX_Column"].Text.ToUpper() == s)
                            {
                                item.Activate();
                                break;
                            }
                        }
                    }
                }

            }


        }

        /// <summary>
        /// grdRef is cleared and disabled first, so activating a non-key row leaves it empty and
        /// disabled.
        /// </summary>
        private void grdMain_AfterRowActivate(object sender, EventArgs e)
        {
            this.grdRef.DataSource = null;
            this.grdRef.Refresh();

            this.grdRef.Enabled = false;

            // A column counts as a key column by its suffix, ignoring case: "ORDER_FK" and "id_pk"
            // both qualify.
            if (this.grdMain.ActiveRow.Cells["VX_Column"].Text.ToUpper().EndsWith("_FK") ||
                this.grdMain.ActiveRow.Cells["VX_Column"].Text.ToUpper().EndsWith("_PK")
                )
            {

                // The grid is enabled before the reference lookup. A key column with no matching
                // ReferencedTable entry therefore leaves an enabled but empty grid.
                this.grdRef.Enabled = true;

                // This match compares the cell text with VX_Column exactly, including case.
                VXCOLUMN colFk = this.m_MainFields
                    .Where(w => w.VX_Column == this.grdMain.ActiveRow.Cells["VX_Column"].Text)
                    .FirstOrDefault();

                // The entry must match both the column's table key and its name. Its ParentTable
                // is the table whose columns are then listed.
                SystemCache.ReferencedTable rFk = TORLATIX.WinCan.SystemCache.All[TORLATIX.WinCan.Common.Application.Environment.SystemDatabase].ReferencedTables
                    .Where(w => w.RefTablePk == colFk.VX_Table_FK && w.RefField == colFk.VX_Column)
                    .FirstOrDefault();

                if (rFk != null)
                {

                    TORLATIX.WinCan.SystemCache.TableFields tbl = rFk.ParentTable;


                    List<VXCOLUMN> cols = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Entity.VXCOLUMN
                        .Where(w => w.VX_Table_FK == tbl.TablePk)
                        .ToList();


                    this.grdRef.DataSource = cols;
                    this.grdRef.DisplayLayout.Bands[0].Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
                    this.grdRef.DisplayLayout.Bands[0].Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
                    this.grdRef.DisplayLayout.Bands[0].Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
                    this.grdRef.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.WholeColumn;

                    this.grdRef.Refresh();

                    // These columns follow the same visibility rule as the main grid.
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn item in this.grdRef.DisplayLayout.Bands[0].Columns)
                    {
                        if (item.Key.ToUpper() == "VX_COLUMN")
                        {
                            item.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                        }
                        else if (item.Key.ToUpper() == "VX_NAME")
                        {
                            item.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                        }
                        else
                        {
                            item.Hidden = true;
                        }

                    }


                }

            }
        }

        #region Events

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            // Nothing to return while no row in the main grid is active; the dialog stays open.
            if (this.grdMain.ActiveRow == null)
            {
                return;
            }

            // The reference part is added only when grdRef is enabled and has an active row. This
            // yields, for example, "CUST_FK##NAME", the same format that ShowSelection accepts.
            m_SelectedField = this.grdMain.ActiveRow.Cells["VX_Column"].Text;

            if (this.grdRef.Enabled && this.grdRef.ActiveRow != null)
            {
                m_SelectedField += "##" + this.grdRef.ActiveRow.Cells["VX_Column"].Text;
            }

            // The dialog is hidden rather than closed, so the instance and SelectedField can still
            // be read afterwards.
            this.Hide();
        }

        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves m_SelectedField untouched, so it keeps any earlier value, which is
            // empty if OK was never clicked.
            this.Hide();
        }

        #endregion

        #region Properties

        public string SelectedField
        {
            get { return m_SelectedField; }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two grids sit side by side in midPanel, each 392 by 376: grdMain at x = 8 and grdRef
        /// at x = 408.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdMain = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.grdRef = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRef)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(607, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.grdRef);
            this.midPanel.Controls.Add(this.grdMain);
            this.midPanel.Location = new System.Drawing.Point(0, 0);
            this.midPanel.Size = new System.Drawing.Size(810, 395);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 395);
            this.bottomPanel.Size = new System.Drawing.Size(810, 80);
            // 
            // grdMain
            // 
            this.grdMain.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdMain.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdMain.Location = new System.Drawing.Point(8, 8);
            this.grdMain.Name = "grdMain";
            this.grdMain.Size = new System.Drawing.Size(392, 376);
            this.grdMain.TabIndex = 0;
            // 
            // grdRef
            // 
            this.grdRef.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdRef.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.grdRef.Location = new System.Drawing.Point(408, 8);
            this.grdRef.Name = "grdRef";
            this.grdRef.Size = new System.Drawing.Size(392, 376);
            this.grdRef.TabIndex = 1;
            // 
            // FieldSelectionDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(810, 475);
            this.MidPanelVisible = true;
            this.Name = "FieldSelectionDialog";
            this.Text = "FieldSelectionDialog";
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRef)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
