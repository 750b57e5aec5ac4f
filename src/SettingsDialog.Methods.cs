/*
 * Loads on-screen overlay settings into editable grids for three picture states: ACTIVE, PAUSE and
 * FINISHED. FillUp_OSDOverlaySettings first fills two shared DataTable fields. One holds five
 * colour slots and a progress bar type per index, and the other holds a caption, a field and a
 * multiline flag per line. Each value comes from m_CurrentOSDOverlaySettingFile when one is set;
 * otherwise a default is used. The method then gives each of six grids its own copy of one state's
 * rows, marks which columns are read-only or use buttons and drop-downs, and attaches event
 * handlers. Handlers, the file list subscription and ShowOSDOverlaySettingFiles are only wired in
 * a call made while no setting file is current.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;

using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.WinFormsControls;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace TORLATIX.App.WinCan.VX
{
	public partial class SettingsDialog
	{
        /// <summary>
        /// The method can be called more than once. Both tables are reused with their rows cleared,
        /// and each grid's value list is only created when that grid has none. Grid edits land in
        /// per-grid copies made by CopyToDataTable, not in m_DT_OSDOverlayProjectbar or
        /// m_DT_OSDOverlayObjectdata, because CopyToDataTable returns new tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillUp_OSDOverlaySettings()
        {
            // The Save/Cancel panel is moved onto the New button's spot and hidden on every fill,
            // so the two controls share one place on the form.
            panelOSDOverlaySettingsSaveCancel.Location = cmdOSDOverlaySettingsNew.Location;
            panelOSDOverlaySettingsSaveCancel.Visible = false;

            // The column schema is only built when the field is null. Later calls keep the columns
            // and drop the rows, so the column names the grids below look up stay the same.
            if (m_DT_OSDOverlayProjectbar == null)
            {
                m_DT_OSDOverlayProjectbar = new DataTable();
                m_DT_OSDOverlayProjectbar.Columns.Add("PICSTATUS", typeof(string));
                m_DT_OSDOverlayProjectbar.Columns.Add("IDX", typeof(int));
                m_DT_OSDOverlayProjectbar.Columns.Add("COLOR1", typeof(string));
                m_DT_OSDOverlayProjectbar.Columns.Add("COLOR2", typeof(string));
                m_DT_OSDOverlayProjectbar.Columns.Add("COLOR3", typeof(string));
                m_DT_OSDOverlayProjectbar.Columns.Add("COLOR4", typeof(string));
                m_DT_OSDOverlayProjectbar.Columns.Add("COLOR5", typeof(string));
                m_DT_OSDOverlayProjectbar.Columns.Add("PROGRESSBAR_TYPE", typeof(int));
            }
            else
            {
                m_DT_OSDOverlayProjectbar.Rows.Clear();
            }
            // BeginLoadData suspends notifications, index upkeep and constraint checks while rows
            // are added. EndLoadData must follow to turn them back on.
            m_DT_OSDOverlayProjectbar.BeginLoadData();
            // There are 3 states × 15 indexes, giving 45 rows: all ACTIVE rows first, then PAUSE,
            // then FINISHED, each run ordered 1 to 15.
            foreach (string picstatus in new string[] { "ACTIVE", "PAUSE", "FINISHED" })
            {
                for (int idx = 1; idx <= 15; idx++)
                {
                    DataRow row = m_DT_OSDOverlayProjectbar.NewRow();
                    row.SetField<string>("PICSTATUS", picstatus);
                    row.SetField<int>("IDX", idx);
                    // The type is set to 0 before the file check, so a row has a type even with no
                    // file loaded. COLOR1 to COLOR5 stay null in that case.
                    row.SetField<int>("PROGRESSBAR_TYPE", 0);
                    if (m_CurrentOSDOverlaySettingFile != null)
                    {
                        string group = ""; 
                        string ident = "";
                        string val = "";
                        // The section name joins the prefix and the state; for example, PAUSE
                        // gives "ProgressbarPAUSE".
                        group = /* [Progressbar] */ "Progressbar" + picstatus;
                        for (int part = 1; part <= 5; part++)
                        {
                            // Each colour slot has its own key. For example, idx 3 and part 2 give
                            // "COLOR3_2", whose value is stored in the row's COLOR2 column.
                            ident = "COLOR" + idx.ToString() + "_" + part.ToString();
                            // string.Empty is passed as the default argument to GetFirstString.
                            val = m_CurrentOSDOverlaySettingFile.GetFirstString(group, ident, string.Empty);
                            row.SetField<string>("COLOR" + part.ToString(), val);
                        }

                        // The type key shares the colour section; for example, idx 3 gives
                        // "COLOR3_PROGRESSBAR_TYPE", with 0 passed as the default.
                        ident = "COLOR" + idx.ToString() + "_PROGRESSBAR_TYPE";
                        row.SetField<int>("PROGRESSBAR_TYPE", m_CurrentOSDOverlaySettingFile.GetFirstInt(group, ident, 0));
                    }
                    m_DT_OSDOverlayProjectbar.Rows.Add(row);
                }
            }
            m_DT_OSDOverlayProjectbar.EndLoadData();

            // The line table follows the same rule as the progress bar table: schema on first use,
            // rows cleared on later calls.
            if (m_DT_OSDOverlayObjectdata == null)
            {
                m_DT_OSDOverlayObjectdata = new DataTable();
                m_DT_OSDOverlayObjectdata.Columns.Add("PICSTATUS", typeof(string));
                m_DT_OSDOverlayObjectdata.Columns.Add("IDX", typeof(int));
                m_DT_OSDOverlayObjectdata.Columns.Add("CAPTION", typeof(string));
                m_DT_OSDOverlayObjectdata.Columns.Add("FIELD", typeof(string));
                m_DT_OSDOverlayObjectdata.Columns.Add("MULTILINE", typeof(bool));
            }
            else
            {
                m_DT_OSDOverlayObjectdata.Rows.Clear();
            }
            m_DT_OSDOverlayObjectdata.BeginLoadData();
            foreach (string picstatus in new string[] { "ACTIVE", "PAUSE", "FINISHED" })
            {
                // There are 18 lines per state, so the table ends with 54 rows grouped by state.
                for (int idx = 1; idx <= 18; idx++)
                {
                    DataRow row = m_DT_OSDOverlayObjectdata.NewRow();
                    row.SetField<string>("PICSTATUS", picstatus);
                    row.SetField<int>("IDX", idx);
                    // MULTILINE starts as false, and CAPTION and FIELD stay null when no file is
                    // loaded.
                    row.SetField<bool>("MULTILINE", false);
                    if (m_CurrentOSDOverlaySettingFile != null)
                    {
                        string group = ""; 
                        string ident = "";
                        // For example, FINISHED and idx 7 read section "OverlayFINISHED", keys
                        // "LINE7_CAPTION", "LINE7_FIELD" and "LINE7_MULTILINE", each with an empty
                        // or false default.
                        group = /* [Overlay] */ "Overlay" + picstatus;
                        ident = "LINE" + idx.ToString() + "_CAPTION";
                        row.SetField<string>("CAPTION", m_CurrentOSDOverlaySettingFile.GetFirstString(group, ident, ""));
                        ident = "LINE" + idx.ToString() + "_FIELD";
                        row.SetField<string>("FIELD", m_CurrentOSDOverlaySettingFile.GetFirstString(group, ident, ""));
                        ident = "LINE" + idx.ToString() + "_MULTILINE";
                        row.SetField<bool>("MULTILINE", m_CurrentOSDOverlaySettingFile.GetFirstBool(group, ident, false));
                    }
                    m_DT_OSDOverlayObjectdata.Rows.Add(row);
                }
            }
            m_DT_OSDOverlayObjectdata.EndLoadData();

            // Select filters on the state and sorts by IDX, giving the 18 ACTIVE lines in order 1
            // to 18. CopyToDataTable throws on an empty sequence, but the loops above give every
            // state rows.
            grdOSDOverlayObjectdataSEC.DataSource = m_DT_OSDOverlayObjectdata.Select("PICSTATUS='ACTIVE'", "IDX").CopyToDataTable();
            grdOSDOverlayObjectdataSEC.Refresh();
            // PICSTATUS holds the same value in every row of this copy, so it is hidden. IDX is
            // shown but can't be changed.
            grdOSDOverlayObjectdataSEC.DisplayLayout.Bands[0].Columns["PICSTATUS"].Hidden = true;
            grdOSDOverlayObjectdataSEC.DisplayLayout.Bands[0].Columns["IDX"].CellActivation = Activation.NoEdit;
            // FIELD can't be typed into. Its EditButton style gives the cell a button whose clicks
            // raise ClickCellButton, which GridOSDOverlay_ClickCellButton receives once wired
            // below.
            grdOSDOverlayObjectdataSEC.DisplayLayout.Bands[0].Columns["FIELD"].CellActivation = Activation.NoEdit;
            grdOSDOverlayObjectdataSEC.DisplayLayout.Bands[0].Columns["FIELD"].Style = ColumnStyle.EditButton;
            grdOSDOverlayObjectdataSEC.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            grdOSDOverlayObjectdataSEC.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            // The three grid handlers are only attached when no setting file is current, so a call
            // made with a file loaded adds no handlers.
            if (m_CurrentOSDOverlaySettingFile == null)
            {
                grdOSDOverlayObjectdataSEC.ClickCellButton += new CellEventHandler(GridOSDOverlay_ClickCellButton);
                grdOSDOverlayObjectdataSEC.KeyDown += new KeyEventHandler(GridOSDOverlay_KeyDown);
                grdOSDOverlayObjectdataSEC.BeforeCellUpdate += new BeforeCellUpdateEventHandler(GridOSDOverlay_BeforeCellUpdate);
            }

            // The PAUSE lines go to the LAT grid, with the same hidden, read-only and button
            // columns as the SEC grid.
            grdOSDOverlayObjectdataLAT.DataSource = m_DT_OSDOverlayObjectdata.Select("PICSTATUS='PAUSE'", "IDX").CopyToDataTable();
            grdOSDOverlayObjectdataLAT.Refresh();
            grdOSDOverlayObjectdataLAT.DisplayLayout.Bands[0].Columns["PICSTATUS"].Hidden = true;
            grdOSDOverlayObjectdataLAT.DisplayLayout.Bands[0].Columns["IDX"].CellActivation = Activation.NoEdit;
            grdOSDOverlayObjectdataLAT.DisplayLayout.Bands[0].Columns["FIELD"].CellActivation = Activation.NoEdit;
            grdOSDOverlayObjectdataLAT.DisplayLayout.Bands[0].Columns["FIELD"].Style = ColumnStyle.EditButton;
            grdOSDOverlayObjectdataLAT.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            grdOSDOverlayObjectdataLAT.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            if (m_CurrentOSDOverlaySettingFile == null)
            {
                grdOSDOverlayObjectdataLAT.ClickCellButton += new CellEventHandler(GridOSDOverlay_ClickCellButton);
                grdOSDOverlayObjectdataLAT.KeyDown += new KeyEventHandler(GridOSDOverlay_KeyDown);
                grdOSDOverlayObjectdataLAT.BeforeCellUpdate += new BeforeCellUpdateEventHandler(GridOSDOverlay_BeforeCellUpdate);
            }

            // The FINISHED lines go to the NOD grid, laid out like the other two line grids.
            grdOSDOverlayObjectdataNOD.DataSource = m_DT_OSDOverlayObjectdata.Select("PICSTATUS='FINISHED'", "IDX").CopyToDataTable();
            grdOSDOverlayObjectdataNOD.Refresh();
            grdOSDOverlayObjectdataNOD.DisplayLayout.Bands[0].Columns["PICSTATUS"].Hidden = true;
            grdOSDOverlayObjectdataNOD.DisplayLayout.Bands[0].Columns["IDX"].CellActivation = Activation.NoEdit;
            grdOSDOverlayObjectdataNOD.DisplayLayout.Bands[0].Columns["FIELD"].CellActivation = Activation.NoEdit;
            grdOSDOverlayObjectdataNOD.DisplayLayout.Bands[0].Columns["FIELD"].Style = ColumnStyle.EditButton;
            grdOSDOverlayObjectdataNOD.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            grdOSDOverlayObjectdataNOD.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            if (m_CurrentOSDOverlaySettingFile == null)
            {
                grdOSDOverlayObjectdataNOD.ClickCellButton += new CellEventHandler(GridOSDOverlay_ClickCellButton);
                grdOSDOverlayObjectdataNOD.KeyDown += new KeyEventHandler(GridOSDOverlay_KeyDown);
                grdOSDOverlayObjectdataNOD.BeforeCellUpdate += new BeforeCellUpdateEventHandler(GridOSDOverlay_BeforeCellUpdate);
            }

            // Each progress bar grid owns a value list that maps the stored integers 0 to 5 to the
            // labels shown in its PROGRESSBAR_TYPE drop-down. The list is only added when the
            // layout has none. Otherwise the first existing list is reused, so repeated fills add
            // no second list.
            var vlistOD = default(Infragistics.Win.ValueList);
            if (grdOSDOverlayProjectbarSEC.DisplayLayout.ValueLists.Count == 0)
            {
                vlistOD = grdOSDOverlayProjectbarSEC.DisplayLayout.ValueLists.Add("PROGRESSTBARTYPE");
                vlistOD.ValueListItems.Add(0, "Progress Bar");
                vlistOD.ValueListItems.Add(1, "Progressplayer filter");
                vlistOD.ValueListItems.Add(2, "Scale 2");
                vlistOD.ValueListItems.Add(3, "Scale 3");
                vlistOD.ValueListItems.Add(4, "Scale 4");
                vlistOD.ValueListItems.Add(5, "Scale 5");
            }
            else
            {
                vlistOD = grdOSDOverlayProjectbarSEC.DisplayLayout.ValueLists[0];
            }
            // These are the 15 ACTIVE progress bar rows, ordered by IDX.
            grdOSDOverlayProjectbarSEC.DataSource = m_DT_OSDOverlayProjectbar.Select("PICSTATUS='ACTIVE'", "IDX").CopyToDataTable();
            grdOSDOverlayProjectbarSEC.Refresh();
            grdOSDOverlayProjectbarSEC.DisplayLayout.Bands[0].Columns["PICSTATUS"].Hidden = true;
            grdOSDOverlayProjectbarSEC.DisplayLayout.Bands[0].Columns["IDX"].CellActivation = Activation.NoEdit;
            // Columns COLOR1 to COLOR5 are read-only and get a cell button, so their values can't
            // be typed and a click raises ClickCellButton instead.
            for (int e = 1; e <= 5; e++)
            {
                grdOSDOverlayProjectbarSEC.DisplayLayout.Bands[0].Columns["COLOR" + e.ToString()].CellActivation = Activation.NoEdit;
                grdOSDOverlayProjectbarSEC.DisplayLayout.Bands[0].Columns["COLOR" + e.ToString()].Style = ColumnStyle.EditButton;
            }
            grdOSDOverlayProjectbarSEC.DisplayLayout.Bands[0].Columns["PROGRESSBAR_TYPE"].ValueList = vlistOD;
            // DropDownList limits the cell to the value list entries, while the row keeps the
            // integer key. For example, choosing "Scale 3" stores 3.
            grdOSDOverlayProjectbarSEC.DisplayLayout.Bands[0].Columns["PROGRESSBAR_TYPE"].Style = ColumnStyle.DropDownList;
            grdOSDOverlayProjectbarSEC.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            grdOSDOverlayProjectbarSEC.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            if (m_CurrentOSDOverlaySettingFile == null)
            {
                grdOSDOverlayProjectbarSEC.ClickCellButton += new CellEventHandler(GridOSDOverlay_ClickCellButton);
                grdOSDOverlayProjectbarSEC.KeyDown += new KeyEventHandler(GridOSDOverlay_KeyDown);
                grdOSDOverlayProjectbarSEC.BeforeCellUpdate += new BeforeCellUpdateEventHandler(GridOSDOverlay_BeforeCellUpdate);
            }

            // vlistOD is assigned again here, so the LAT grid binds its own list rather than the
            // SEC grid's.
            if (grdOSDOverlayProjectbarLAT.DisplayLayout.ValueLists.Count == 0)
            {
                vlistOD = grdOSDOverlayProjectbarLAT.DisplayLayout.ValueLists.Add("PROGRESSTBARTYPE");
                vlistOD.ValueListItems.Add(0, "Progress Bar");
                vlistOD.ValueListItems.Add(1, "Progressplayer filter");
                vlistOD.ValueListItems.Add(2, "Scale 2");
                vlistOD.ValueListItems.Add(3, "Scale 3");
                vlistOD.ValueListItems.Add(4, "Scale 4");
                vlistOD.ValueListItems.Add(5, "Scale 5");
            }
            else
            {
                vlistOD = grdOSDOverlayProjectbarLAT.DisplayLayout.ValueLists[0];
            }
            // These are the PAUSE progress bar rows, shown with the same column setup as the SEC
            // grid.
            grdOSDOverlayProjectbarLAT.DataSource = m_DT_OSDOverlayProjectbar.Select("PICSTATUS='PAUSE'", "IDX").CopyToDataTable();
            grdOSDOverlayProjectbarLAT.Refresh();
            grdOSDOverlayProjectbarLAT.DisplayLayout.Bands[0].Columns["PICSTATUS"].Hidden = true;
            grdOSDOverlayProjectbarLAT.DisplayLayout.Bands[0].Columns["IDX"].CellActivation = Activation.NoEdit;
            for (int e = 1; e <= 5; e++)
            {
                grdOSDOverlayProjectbarLAT.DisplayLayout.Bands[0].Columns["COLOR" + e.ToString()].CellActivation = Activation.NoEdit;
                grdOSDOverlayProjectbarLAT.DisplayLayout.Bands[0].Columns["COLOR" + e.ToString()].Style = ColumnStyle.EditButton;
            }
            grdOSDOverlayProjectbarLAT.DisplayLayout.Bands[0].Columns["PROGRESSBAR_TYPE"].ValueList = vlistOD;
            grdOSDOverlayProjectbarLAT.DisplayLayout.Bands[0].Columns["PROGRESSBAR_TYPE"].Style = ColumnStyle.DropDownList;
            grdOSDOverlayProjectbarLAT.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            grdOSDOverlayProjectbarLAT.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            if (m_CurrentOSDOverlaySettingFile == null)
            {
                grdOSDOverlayProjectbarLAT.ClickCellButton += new CellEventHandler(GridOSDOverlay_ClickCellButton);
                grdOSDOverlayProjectbarLAT.KeyDown += new KeyEventHandler(GridOSDOverlay_KeyDown);
                grdOSDOverlayProjectbarLAT.BeforeCellUpdate += new BeforeCellUpdateEventHandler(GridOSDOverlay_BeforeCellUpdate);
            }

            // The NOD grid gets its own value list in the same way before binding the FINISHED
            // rows.
            if (grdOSDOverlayProjectbarNOD.DisplayLayout.ValueLists.Count == 0)
            {
                vlistOD = grdOSDOverlayProjectbarNOD.DisplayLayout.ValueLists.Add("PROGRESSTBARTYPE");
                vlistOD.ValueListItems.Add(0, "Progress Bar");
                vlistOD.ValueListItems.Add(1, "Progressplayer filter");
                vlistOD.ValueListItems.Add(2, "Scale 2");
                vlistOD.ValueListItems.Add(3, "Scale 3");
                vlistOD.ValueListItems.Add(4, "Scale 4");
                vlistOD.ValueListItems.Add(5, "Scale 5");
            }
            else
            {
                vlistOD = grdOSDOverlayProjectbarNOD.DisplayLayout.ValueLists[0];
            }
            grdOSDOverlayProjectbarNOD.DataSource = m_DT_OSDOverlayProjectbar.Select("PICSTATUS='FINISHED'", "IDX").CopyToDataTable();
            grdOSDOverlayProjectbarNOD.Refresh();
            grdOSDOverlayProjectbarNOD.DisplayLayout.Bands[0].Columns["PICSTATUS"].Hidden = true;
            grdOSDOverlayProjectbarNOD.DisplayLayout.Bands[0].Columns["IDX"].CellActivation = Activation.NoEdit;
            for (int e = 1; e <= 5; e++)
            {
                grdOSDOverlayProjectbarNOD.DisplayLayout.Bands[0].Columns["COLOR" + e.ToString()].CellActivation = Activation.NoEdit;
                grdOSDOverlayProjectbarNOD.DisplayLayout.Bands[0].Columns["COLOR" + e.ToString()].Style = ColumnStyle.EditButton;
            }
            grdOSDOverlayProjectbarNOD.DisplayLayout.Bands[0].Columns["PROGRESSBAR_TYPE"].ValueList = vlistOD;
            grdOSDOverlayProjectbarNOD.DisplayLayout.Bands[0].Columns["PROGRESSBAR_TYPE"].Style = ColumnStyle.DropDownList;
            grdOSDOverlayProjectbarNOD.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            grdOSDOverlayProjectbarNOD.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            if (m_CurrentOSDOverlaySettingFile == null)
            {
                grdOSDOverlayProjectbarNOD.ClickCellButton += new CellEventHandler(GridOSDOverlay_ClickCellButton);
                grdOSDOverlayProjectbarNOD.KeyDown += new KeyEventHandler(GridOSDOverlay_KeyDown);
                grdOSDOverlayProjectbarNOD.BeforeCellUpdate += new BeforeCellUpdateEventHandler(GridOSDOverlay_BeforeCellUpdate);
            }

            // The file list subscription and the call to ShowOSDOverlaySettingFiles only happen
            // while no setting file is current. A call made with a file loaded therefore neither
            // adds another subscription nor refreshes the list.
            if (m_CurrentOSDOverlaySettingFile == null)
            {
                lstOSDOverlaySettingFiles.SelectedIndexChanged += new EventHandler(this.lstOSDOverlaySettingFiles_SelectedIndexChanged);
                ShowOSDOverlaySettingFiles();
            }
        }
	}
}
