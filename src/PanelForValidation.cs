/*
 * A user control that shows a DatasetResult of validation failures in one of two read-only
 * Infragistics grids stacked in the same panel. ultraGrid1 lists main objects with their
 * sub-objects and failures nested beneath them, and ultraGrid2 lists rules with their failures
 * beneath them. SetValidationResult stores the dataset and calls ShowView, which picks a grid from
 * m_CurrentView; the change-view button flips that value between 0 and 1. Double-clicking a row in
 * either grid finds the object's Guid and raises JumpToMainObject, or calls the current project's
 * CallSelectObjectForAny when the event has no subscribers. ResetValidationResult binds empty
 * datasets and disposes the stored one.
 */
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX;
using TORLATIX.Core;
using TORLATIX.WinCan;
using Infragistics.Win;
using TORLATIX.WinCan.DataValidator.WCBased;
using TORLATIX.WinCan.Database.Entities;
using System.Data.SqlServerCe;
using System.Data.SqlClient;

namespace TORLATIX.App.WinCan.VX
{
    public class PanelForValidation : UserControl
    {
        // Delegates
        public delegate void JumpToMainObjectHandler(object sender, Guid objPk);

        // Events
        public event JumpToMainObjectHandler JumpToMainObject;

        // PRIVATE attributes
        private DatasetResult m_CurrentDS = null;
        /// <summary>
        /// 0 selects the main-objects grid, and any other value selects the rules grid.
        /// </summary>
        private int m_CurrentView = 0;

        // Designer attributes
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource datasetResultBindingSource;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid2;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private System.Windows.Forms.Button cmdChangeView;

        public PanelForValidation()
        {
            this.Initialize();
        }

        // PRIVATE - Init area ***************
        private void Initialize()
        {
            // Must run first, because the steps below reach into grid bands and columns that it
            // creates.
            this.InitializeComponent();

            // Check if designer mode!!!
            if (!this.DesignMode)
            {
                this.InitializeEventHandlers();

                this.InitializeLanguage();
            }
        }

        private void InitializeEventHandlers()
        {
            // Both grids share one handler, which uses sender to tell them apart.
            this.ultraGrid1.DoubleClickCell += new DoubleClickCellEventHandler(ultraGrid1_DoubleClickCell);
            this.ultraGrid2.DoubleClickCell += new DoubleClickCellEventHandler(ultraGrid1_DoubleClickCell);
        }

        private void InitializeLanguage()
        {

            // The translated text is added in parentheses after the column's own format.
            string valueText = Translation.Txt("TORLATIX.App.WinCan.VX.PanelForValidation", "failureText", "failureText", new object[0]); 
            UltraGridColumn col = null;
            col = this.ultraGrid1.DisplayLayout.Bands[0].Columns["LkpFailureText"];
            // The doubled braces give a literal {name}; for example, a valueText of "failures"
            // gives the format "{name} (failures)".
            col.Format = string.Format("{{name}} ({0})", valueText);
            // Each band in the layout that declares LkpFailureText gets the same format: two bands
            // in ultraGrid1 and one in ultraGrid2.
            col = this.ultraGrid1.DisplayLayout.Bands[1].Columns["LkpFailureText"];
            col.Format = string.Format("{{name}} ({0})", valueText);
            col = this.ultraGrid2.DisplayLayout.Bands[0].Columns["LkpFailureText"];
            col.Format = string.Format("{{name}} ({0})", valueText);

            
        }

        // PRIVATE - Events area *************

        /************************************************************************/
        /* Event: 5-May-2014                                                    */
        /* Double click cell in grid.                                          */
        /*                                                                      */
        /* User double clicks in the cell with a validation error.             */
        /* Event call Jump to main object method (callback function in project) */
        /* and jump to failure position in video.                               */
        /* If delegate is not set, only call SelectObjectForAny (without jump). */
        /************************************************************************/
        private void ultraGrid1_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {

            UltraGrid grid = (UltraGrid)sender;

            // The wait cursor and the disabled control stay in place while the callback runs, and
            // both are restored at the end.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.Enabled = false;
            //If this row is not expanded, then expand it.
            if (!e.Cell.Row.Expanded)
            {
                // Expands the row together with all of its child rows.
                e.Cell.Row.ExpandAll();
            }

            grid.Refresh();

            // get the PK of the object
            Guid objPk = Guid.Empty;
            // The grids are bound to a DataSet, so each row's ListObject is a DataRowView that
            // wraps the typed row.
            DataRow dr = ((DataRowView)e.Cell.Row.ListObject).Row;
            Type drType = dr.GetType();
            // The match is on the exact row type; a Rules row fits no branch, so objPk stays empty
            // and a double-click only expands that row.
            if (drType == typeof(DatasetResult.MainObjectsRow))
            {
                DatasetResult.MainObjectsRow moRow = (DatasetResult.MainObjectsRow)dr;
                objPk = moRow.Id;
            }
            else
            {
                if (drType == typeof(DatasetResult.SubObjectsRow))
                {
                    DatasetResult.SubObjectsRow soRow = (DatasetResult.SubObjectsRow)dr;
                    objPk = soRow.Id;
                }
                else
                {
                    if (drType == typeof(DatasetResult.FailuresRow))
                    {
                        DatasetResult.FailuresRow fRow = (DatasetResult.FailuresRow)dr;
                        // Reading through the indexer avoids the typed property, which throws on
                        // DBNull; a failure with no sub-object points to its main object.
                        if (fRow["SubObjectId"] == DBNull.Value)
                        {
                            objPk = fRow.MainObjectId;
                        }
                        else
                        {
                            objPk = fRow.SubObjectId;
                        }
                    }
                }
            }

            // Guid.Empty means the row has no object to select, so no event or fallback call is
            // made.
            if (objPk != Guid.Empty)
            {
                if (this.JumpToMainObject != null)
                {
                    this.JumpToMainObject(this, objPk);
                }
                else
                {
                    // call default function where we do not jump
                    TORLATIX.WinCan.WCProject.CurrentProject.CallSelectObjectForAny(objPk);
                }
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            this.Enabled = true;
        }

        /************************************************************************/
        /* Method: 6-May-2014                                                   */
        /* Show appropriate view.                                               */
        /*                                                                      */
        /* Switch according the current view.                                   */
        /************************************************************************/
        public void ShowView()
        {
            if (m_CurrentDS == null)
            {
                return;
            }

            switch (m_CurrentView)
            {
                case 0:
                    this.ShowViewMainObjects();
                    break;
                default:
                    this.ShowViewRules();
                    break;
            }
        }

        private void ShowViewMainObjects()
        {
            //Set visibility
            this.ultraGrid2.Visible = false;
            // Dock is cleared and then set again after the grid becomes visible, so it fills
            // Panel1, which it shares with the hidden ultraGrid2.
            this.ultraGrid1.Dock = DockStyle.None;
            this.ultraGrid1.Visible = true;
            this.ultraGrid1.Dock = DockStyle.Fill;
            //We show data in grid1.
            ValueList rules = new ValueList();
            // Maps each rule Id to "Id. FailureText", so Id 3 with the text "Missing" shows as "3.
            // Missing" in the RuleId cells of bands 2 and 3.
            foreach (DatasetResult.RulesRow rule in this.m_CurrentDS.Tables["Rules"].Rows)
            {
                rules.ValueListItems.Add(rule.Id, String.Format("{0}. {1}", rule.Id, rule.FailureText));
            }
            rules.DisplayStyle = ValueListDisplayStyle.DisplayText;
            UltraGridColumn col = this.ultraGrid1.DisplayLayout.Bands[2].Columns["RuleId"];
            col.ValueList = rules;
            col = this.ultraGrid1.DisplayLayout.Bands[3].Columns["RuleId"];
            col.ValueList = rules;
            // Set the filter for failures
            // Add a filter for the Sub objects "Show only validation failures"
            ColumnFilter cf = this.ultraGrid1.DisplayLayout.Bands[3].ColumnFilters["SubObjectId"];
            // The condition is added only once, so switching views again does not stack duplicate
            // conditions; the band hides rows whose SubObjectId is not null.
            if (cf.FilterConditions.Count == 0)
            {
                cf.FilterConditions.Add(FilterComparisionOperator.Equals, DBNull.Value); 
            }
            // Bound last, after the value lists and the filter are in place.
            this.ultraGrid1.DataSource = m_CurrentDS;
        }

        private void ShowViewRules()
        {
            // Grid with Rules on second level
            // Set visibility...
            this.ultraGrid1.Visible = false;
            this.ultraGrid2.Dock = DockStyle.None;
            this.ultraGrid2.Visible = true;
            this.ultraGrid2.Dock = DockStyle.Fill;
            //We show data in grid2.
            ValueList mObjects = new ValueList();
            // Lets the TextPos cells in the child band show the main object's Text in place of its
            // Id.
            foreach (DatasetResult.MainObjectsRow mObject in this.m_CurrentDS.Tables["MainObjects"].Rows)
            {
                mObjects.ValueListItems.Add(mObject.Id, mObject.Text);
            }
            mObjects.DisplayStyle = ValueListDisplayStyle.DisplayText;
            UltraGridColumn col = this.ultraGrid2.DisplayLayout.Bands[1].Columns["TextPos"];
            col.ValueList = mObjects;
            
            // Sort by name
            col = this.ultraGrid2.DisplayLayout.Bands[0].Columns["FailureText"];
            // The ascending FailureText sort is added only on the first visit, so later visits do
            // not add the column again.
            if (this.ultraGrid2.DisplayLayout.Bands[0].SortedColumns.Count == 0)
            {
                this.ultraGrid2.DisplayLayout.Bands[0].SortedColumns.Add(col, false);
            }

            this.ultraGrid2.DataSource = m_CurrentDS;
        }

        public void ResetValidationResult()
        {
            // Empty datasets are bound before the old one is disposed, so the grids never point at
            // a disposed dataset.
            this.ultraGrid1.DataSource = new DatasetResult();
            this.ultraGrid2.DataSource = new DatasetResult();
            if (m_CurrentDS != null)
            {
                m_CurrentDS.Dispose();
                m_CurrentDS = null;
            }

            this.ultraGrid1.Refresh();
            this.ultraGrid2.Refresh();
        }

        public void SetValidationResult(DatasetResult ds)
        {
            // The panel keeps this reference; a later ResetValidationResult disposes it.
            m_CurrentDS = ds;

            // Grid with main objects on first level
            // Set visibility...
            this.ultraGrid2.Visible = false;
            this.ultraGrid1.Dock = DockStyle.None;
            this.ultraGrid1.Visible = true;
            this.ultraGrid1.Dock = DockStyle.Fill;
            //We show data in grid1.
            ValueList rules = new ValueList();
            foreach (DatasetResult.RulesRow rule in ds.Tables["Rules"].Rows)
            {
                rules.ValueListItems.Add(rule.Id, String.Format("{0}. {1}", rule.Id, rule.FailureText));
            }
            rules.DisplayStyle = ValueListDisplayStyle.DisplayText;
            UltraGridColumn col = this.ultraGrid1.DisplayLayout.Bands[2].Columns["RuleId"];
            col.ValueList = rules;
            col = this.ultraGrid1.DisplayLayout.Bands[3].Columns["RuleId"];
            col.ValueList = rules;

            // Show data
            this.ShowView();
        }

        private void cmdChangeView_Click(object sender, EventArgs e)
        {
            // Flips between 0 and 1, and any nonzero value goes back to 0.
            if (m_CurrentView == 0)
            {
                m_CurrentView = 1;
            }
            else
            {
                if (m_CurrentView != 0)
                {
                    m_CurrentView = 0;
                }
            }
            // Does nothing visible until a dataset has been set.
            this.ShowView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the binding source to the DatasetResult type and builds the band layouts.
        /// ultraGrid1 starts on MainObjects and ultraGrid2 on Rules, both inside Panel1, with the
        /// button in the fixed Panel2. The grids disallow adding, editing, deleting and moving
        /// columns, and a click selects the whole row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Rules", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FailureText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LkpFailureText");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Rules_Failures");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Rules_Failures", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TextPos");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SubObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RuleId");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(459002226);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MainObjects", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FailureText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Type");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LkpFailureText");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainObjects_SubObjects");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainObjects_Failures");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MainObjects_SubObjects", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FailureText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TextPos");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Text");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LkpFailureText");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SubObjects_Failures");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SubObjects_Failures", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TextPos");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SubObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RuleId", -1, 459002226);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MainObjects_Failures", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TextPos", -1, 459002226);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SubObjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RuleId");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(459002226);
            this.datasetResultBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraGrid2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cmdChangeView = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.datasetResultBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // datasetResultBindingSource
            // 
            this.datasetResultBindingSource.AllowNew = false;
            this.datasetResultBindingSource.DataSource = typeof(TORLATIX.WinCan.DataValidator.WCBased.DatasetResult);
            this.datasetResultBindingSource.Position = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ultraGrid2);
            this.splitContainer1.Panel1.Controls.Add(this.ultraGrid1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.cmdChangeView);
            this.splitContainer1.Size = new System.Drawing.Size(466, 324);
            this.splitContainer1.SplitterDistance = 280;
            this.splitContainer1.TabIndex = 2;
            // 
            // ultraGrid2
            // 
            this.ultraGrid2.DataMember = "Rules";
            this.ultraGrid2.DataSource = this.datasetResultBindingSource;
            this.ultraGrid2.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 47;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn2.Width = 94;
            appearance1.TextHAlignAsString = "Right";
            ultraGridColumn3.CellAppearance = appearance1;
            ultraGridColumn3.Format = "{name}";
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.Width = 90;
            ultraGridColumn4.Header.VisiblePosition = 2;
            ultraGridColumn4.Width = 123;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
            ultraGridBand2.ColHeadersVisible = false;
            ultraGridColumn6.Header.VisiblePosition = 0;
            ultraGridColumn6.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn6.Width = 241;
            ultraGridColumn7.Header.VisiblePosition = 1;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn7.Width = 122;
            ultraGridColumn8.Header.VisiblePosition = 2;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn8.Width = 26;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8});
            this.ultraGrid2.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid2.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ultraGrid2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid2.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid2.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid2.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid2.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid2.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
            this.ultraGrid2.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid2.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            valueList1.Key = "ValueList1";
            this.ultraGrid2.DisplayLayout.ValueLists.AddRange(new Infragistics.Win.ValueList[] {
            valueList1});
            this.ultraGrid2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGrid2.Location = new System.Drawing.Point(120, 48);
            this.ultraGrid2.Name = "ultraGrid2";
            this.ultraGrid2.Size = new System.Drawing.Size(300, 220);
            this.ultraGrid2.TabIndex = 2;
            this.ultraGrid2.Text = "ultraGrid2";
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DataMember = "MainObjects";
            this.ultraGrid1.DataSource = this.datasetResultBindingSource;
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand3.ColHeadersVisible = false;
            ultraGridColumn9.Header.VisiblePosition = 0;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn10.Header.VisiblePosition = 1;
            ultraGridColumn10.Width = 187;
            ultraGridColumn11.Header.VisiblePosition = 2;
            ultraGridColumn11.Hidden = true;
            appearance2.TextHAlignAsString = "Right";
            ultraGridColumn12.CellAppearance = appearance2;
            ultraGridColumn12.Format = "{name}";
            ultraGridColumn12.Header.VisiblePosition = 3;
            ultraGridColumn12.Width = 73;
            ultraGridColumn13.Header.VisiblePosition = 4;
            ultraGridColumn14.Header.VisiblePosition = 5;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14});
            ultraGridBand4.ColHeadersVisible = false;
            ultraGridColumn15.Header.VisiblePosition = 0;
            ultraGridColumn15.Hidden = true;
            ultraGridColumn16.Header.VisiblePosition = 1;
            ultraGridColumn16.Hidden = true;
            ultraGridColumn17.Header.VisiblePosition = 2;
            ultraGridColumn17.Width = 180;
            appearance3.TextHAlignAsString = "Right";
            ultraGridColumn18.CellAppearance = appearance3;
            ultraGridColumn18.Header.VisiblePosition = 3;
            ultraGridColumn18.Width = 61;
            ultraGridColumn19.Header.VisiblePosition = 4;
            ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19});
            ultraGridBand4.VisiblePosition = 1;
            ultraGridBand5.ColHeadersVisible = false;
            ultraGridColumn20.Header.VisiblePosition = 0;
            ultraGridColumn20.Hidden = true;
            ultraGridColumn21.Header.VisiblePosition = 1;
            ultraGridColumn21.Hidden = true;
            ultraGridColumn22.Header.VisiblePosition = 2;
            ultraGridColumn22.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn22.Width = 222;
            ultraGridBand5.Columns.AddRange(new object[] {
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22});
            appearance4.BackColor = System.Drawing.Color.MistyRose;
            ultraGridBand5.Override.RowAppearance = appearance4;
            ultraGridBand6.ColHeadersVisible = false;
            ultraGridColumn23.Header.VisiblePosition = 0;
            ultraGridColumn23.Hidden = true;
            ultraGridColumn23.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn24.Header.VisiblePosition = 1;
            ultraGridColumn24.Hidden = true;
            ultraGridColumn25.Header.VisiblePosition = 2;
            ultraGridColumn25.Width = 241;
            ultraGridBand6.Columns.AddRange(new object[] {
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25});
            appearance5.BackColor = System.Drawing.Color.MistyRose;
            ultraGridBand6.Override.RowAppearance = appearance5;
            ultraGridBand6.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            ultraGridBand6.Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand6);
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            valueList2.Key = "ValueList1";
            this.ultraGrid1.DisplayLayout.ValueLists.AddRange(new Infragistics.Win.ValueList[] {
            valueList2});
            this.ultraGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGrid1.Location = new System.Drawing.Point(20, 12);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(300, 220);
            this.ultraGrid1.TabIndex = 1;
            this.ultraGrid1.Text = "ultraGrid1";
            // 
            // cmdChangeView
            // 
            this.cmdChangeView.Location = new System.Drawing.Point(4, 4);
            this.cmdChangeView.Name = "cmdChangeView";
            this.cmdChangeView.Size = new System.Drawing.Size(96, 32);
            this.cmdChangeView.TabIndex = 0;
            this.cmdChangeView.Text = "Change view";
            this.cmdChangeView.UseVisualStyleBackColor = true;
            this.cmdChangeView.Click += new System.EventHandler(this.cmdChangeView_Click);
            // 
            // PanelForValidation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PanelForValidation";
            this.Size = new System.Drawing.Size(466, 324);
            ((System.ComponentModel.ISupportInitialize)(this.datasetResultBindingSource)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
