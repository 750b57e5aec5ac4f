/*
 * Implements a docked entry form where the user picks an operation code through a search panel and
 * a chain of code grids, fills its parameters, and saves the result as a section or node
 * observation in the user database. Construction resolves a catalog helper, either directly, by a
 * composed key or by polling for a primary key. It then wires fonts, handlers, pane titles, the
 * search control and an Obs1 control cached per catalog, which receives this form's grids, labels
 * and parameter panel. Callers set the inspection with SetInspectionAndTemplate, and optionally
 * EditObservation, before the form is shown. Shown moves the shared main video container into the
 * form, and FormClosing moves it back and detaches the cached Obs1. Save maps Obs1's stored fields
 * onto a new or existing observation, validates and commits it, raises NewObservation, and may
 * close through the Cancel path.
 */
using TORLATIX.WinCan;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Data.Objects.DataClasses;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.ScanExplorer.Messages;
using TORLATIX.WinCan.Standards;
using TORLATIX.App.WinCan.VX.OBS_CONTROLS;
using TORLATIX.WinCan.Unfolding;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using TORLATIX.App.WinCan.VX.CONT_CONTROLS;
using TORLATIX.WinCan.Database;
using TORLATIX.Data;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Form hosting the search, video, observation and button panes in dock windows; where both
    /// inspections are set, the section inspection is the one used.
    /// </summary>
    public class ObservationEntryDialog : Form
    {
        /// <summary>
        /// Signature of NewObservation; receives the saved section or node observation wrapper
        /// returned by SaveSecObs or SaveNodObs.
        /// </summary>
        public delegate void ObservationSavedHandler(BaseObjects theObservation);
        /// <summary>
        /// Fired if a new observation was saved to core
        /// </summary>
        public event ObservationSavedHandler NewObservation;

        /// <summary>
        /// Fired if dialog has been closed
        /// </summary>
        public event EventHandler DialogClosed;

        /// <summary>
        /// Public, and set by SetInspectionAndTemplate; when non-null, Save writes section
        /// observations and GetAllOpenContDefects reads from it before the node inspection is
        /// looked at.
        /// </summary>
        public SecInspection m_SecInspection = null; // optional
        public NodeInspection m_NodeInspection = null; // optional
        /// <summary>
        /// Non-null puts the dialog in edit mode: Shown loads it into Obs1, the save methods update
        /// the stored row instead of inserting one, SetCD keeps an existing number, and Save closes
        /// after success whatever the keep-open setting says.
        /// </summary>
        private EntityObject m_EditObservation = null;
        /// <summary>
        /// Catalog the dialog was built for; it is the cache key for LoadedObsPanels and is passed
        /// to the validators, and it stays null if the constructor lookup found nothing.
        /// </summary>
        CatalogHelper m_CatalogHelper = null;
        /// <summary>
        /// Search panel created in InitializeSearch; F3 shortcut keys and the list of open defects
        /// are routed to it.
        /// </summary>
        ISearch m_SearchControl = null;
        /// <summary>
        /// Taken from or stored into LoadedObsPanels, so it can be shared with earlier dialogs on
        /// the same catalog; FormClosing clears its links back to this form and InitializeObs sets
        /// them again.
        /// </summary>
        Obs1 m_ObsControl = null;
        /// <summary>
        /// Created once per dialog from the current layout profile and shared by the text label,
        /// all five grids, the search control and Obs1.
        /// </summary>
        private System.Drawing.Font m_profileFont = null;  // the font that is used for the whole form

        /// <summary>
        /// We cache complete obs panels based on the catalog
        /// </summary>
        /// <remarks>
        /// This conmtrol Obs1 does contain ALL fields and does not load contents on-the-fly
        /// So this conmtrol can be cached
        /// </remarks>
        static Dictionary<CatalogHelper, Obs1> LoadedObsPanels = new Dictionary<CatalogHelper, Obs1>();

        /// <summary>
        /// Exposes the five-column grid layout so other code can reach the container of the code
        /// grids.
        /// </summary>
        public TableLayoutPanel ObsTableLayout
        {
            get { return ObservationTableLayout; }
        }

        /// <summary>
        /// Guards Dispose so that its body runs only once even if Dispose is called again.
        /// </summary>
        private bool IsDisposed_ObsEntryDialog { get; set; }

        /// <summary>
        /// A null catalog is accepted; the title then keeps its designer text.
        /// </summary>
        public ObservationEntryDialog(CatalogHelper catalog = null)
        {
            Initialize(catalog);
        }

        /// <summary>
        /// Create the dialog with a given xml-file
        /// </summary>
        /// <param name="xmlCatalogFile">file path of the catalog xml file</param>
        public ObservationEntryDialog(string xmlCatalogFile)
        {
            // Asks the shared helper to prepare the catalog, then scans the loaded helpers for the
            // one whose composed key matches the argument.
            Super.PrepareCatalogHelper(xmlCatalogFile);
            foreach( var c in CatalogHelper.LoadedCatalogs)
            {
                // Spins until the helper being visited reports IsReady, so its Catalog properties
                // are complete before the key is built from them.
                while (!c.Value.IsReady) { } // wait for COMPLETE load of the existing catalog helper

                // The key is BaseType, CustomType, Country, Language and ObjectType joined with
                // underscores, and it must equal xmlCatalogFile exactly; if nothing matches,
                // m_CatalogHelper stays null.
                if( string.Format("{0}_{1}_{2}_{3}_{4}", c.Value.Catalog.BaseType, c.Value.Catalog.CustomType, c.Value.Catalog.Country, c.Value.Catalog.Language, c.Value.Catalog.ObjectType).Equals(xmlCatalogFile) )
                {
                    m_CatalogHelper = c.Value;
                    break;
                }
            }

            Initialize(m_CatalogHelper);
        }

        /// <summary>
        /// Create the dialog and open the catalog with the given primary key
        /// </summary>
        /// <param name="catPk">primary key of the catalog</param>
        public ObservationEntryDialog(Guid catPk)
        {
            // Polls GetCatalogHelper once per second until it returns a helper or 20 seconds have
            // passed; if no helper turns up, m_CatalogHelper is left null for Initialize.
            var start = System.DateTime.Now.Add(new TimeSpan(0, 0, 0, 20));
            while (System.DateTime.Now < start)
            {
                m_CatalogHelper = CatalogHelper.GetCatalogHelper(catPk); // bis zu 20 sek warten
                if (m_CatalogHelper != null)
                    break;
                System.Threading.Thread.Sleep(1000);
            }

            Initialize(m_CatalogHelper);
        }

        /// <summary>
        /// Collects the observations flagged V_OBS_OpenContDefect from the section inspection, or
        /// otherwise from the node inspection; with neither one set the list is empty.
        /// </summary>
        private List<object> GetAllOpenContDefects()
        {
            var retList = new List<object>();
            if (m_SecInspection != null)
                retList.AddRange(m_SecInspection.SECOBS().Where(t => t.V_OBS_OpenContDefect == true));
            else if (m_NodeInspection != null)
                retList.AddRange(m_NodeInspection.NODOBS().Where(t => t.V_OBS_OpenContDefect == true));
            
            return retList;
        }


        private void Initialize(CatalogHelper catalog)
        {
            InitializeComponent(); // creates all dialog controls

			// In the designer only the controls are created; sizing, handlers, search and Obs1
			// setup are skipped.
			if (!this.DesignMode)
			{
				m_CatalogHelper = catalog;
					// Places the dialog 20 pixels inside the main form on each side: a main form
					// at (100, 50) sized 1200 by 800 gives top 70, left 120, width 1160 and height
					// 760.
					this.Top = Super.TheMainForm.Top + 20;
					this.Left = Super.TheMainForm.Left + 20;
					this.Width = Super.TheMainForm.Width - 40;
					this.Height = Super.TheMainForm.Height - 40;

				this.Icon = Super.TheMainForm.Icon;

			    if (m_CatalogHelper != null)
			        this.Text = m_CatalogHelper.Catalog.Description;


				this.InitializeProfileFont();
				this.InitializeEventHandlers(); // goes first because searchcontrol fires events
				this.InitializeLanguage();
				this.InitializeSearch(); // goes before observations because observations fires events
				this.InitializeObs();

				// The designer gives this button DialogResult.OK, which would close a modal form
				// on every click; None leaves closing to Save and the Cancel path.
				buttonOK1.DialogResult = DialogResult.None;
			    ((Button) buttonCancel1).Text = "";
			    ((Button) buttonOK1).Text = "";

				// Applied last, so saved profile settings override the size and docking set above.
				LayoutProfile.ApplySettingsToForm(this, this.dockManager);
            }
        }

        private void InitializeProfileFont()
        {
            // Size is taken from the profile in points and replaces the designer fonts of these
            // controls.
            m_profileFont = new System.Drawing.Font(LayoutProfile.Current.Fontname, LayoutProfile.Current.Fontsize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblOpCodeText.Font = m_profileFont;
            dataGridCodeClass.Font = m_profileFont;
            dataGridBaseCode.Font = m_profileFont;
            dataGridExt1.Font = m_profileFont;
            dataGridExt2.Font = m_profileFont;
            dataGridExt3.Font = m_profileFont;
        }


        /// <summary>
        /// Subscribes all form, button, menu, grid and tooltip events; Dispose removes the same
        /// set, so any handler added here needs a matching removal there.
        /// </summary>
        private void InitializeEventHandlers()
        {
            cmdDisplayObsTextOnOSD.Click += new EventHandler(cmdDisplayObsTextOnOSD_Click);
            this.contextMenuEdit_Save.Click += new EventHandler(contextMenuEdit_Save_Click);
            this.contextMenuEdit_Cancel.Click += new EventHandler(contextMenuEdit_Cancel_Click);

            buttonCancel1.Click += new EventHandler(buttonCancel1_Click);
            buttonOK1.Click += new EventHandler(buttonOK1_Click);
            buttonSaveLayout.Click += new EventHandler(buttonSaveLayout_Click);
            // KeyPreview is enabled in the designer, so this form-level handler sees F3 before the
            // focused control does.
            this.KeyDown += new KeyEventHandler(ObservationEntryDialog_KeyDown);
            this.Resize += new EventHandler(ObservationEntryDialog_Resize);
            this.Load += new EventHandler(ObservationEntryDialog_Load);
            this.Shown += new EventHandler(ObservationEntryDialog_Shown);
            this.FormClosing += new FormClosingEventHandler(ObservationEntryDialog_FormClosing);
            this.MouseDown += ObservationEntryDialog_MouseDown;
            this.panelButtons.Resize += new EventHandler(panelButtons_Resize);

            DataGridAddEventHandlers(dataGridCodeClass);
            DataGridAddEventHandlers(dataGridBaseCode);
            DataGridAddEventHandlers(dataGridExt1);
            DataGridAddEventHandlers(dataGridExt2);
            DataGridAddEventHandlers(dataGridExt3);

            // The tooltip is owner-drawn, so it needs both handlers: Popup sizes the box and Draw
            // paints the text.
            toolTipGrids.Popup += new PopupEventHandler(toolTipGrids_Popup);
            toolTipGrids.Draw += new DrawToolTipEventHandler(toolTipGrids_Draw);
        }

        // Use Measure to set the size of the tooltip.
        private void toolTipGrids_Popup(object sender, PopupEventArgs e)
        {
            // Measures with a new font built from the same profile settings the Draw handler uses,
            // so the box size matches the drawn text.
            using (var f = new Font(LayoutProfile.Current.Fontname, LayoutProfile.Current.Fontsize))
            {
                e.ToolTipSize = TextRenderer.MeasureText(toolTipGrids.GetToolTip(e.AssociatedControl), f);
            }
        }
        // Use Draw to display the text in the tooltip.
        private void toolTipGrids_Draw(object sender, DrawToolTipEventArgs e)
        {
            // Draw the standard background and border.
            e.DrawBackground();
            e.DrawBorder();

            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                // NoWrap keeps the text on the single line that Popup measured, and HotkeyPrefix
                // None shows ampersands as they are.
                sf.FormatFlags = StringFormatFlags.NoWrap;

                using (Font tooltipFont = new Font(LayoutProfile.Current.Fontname, LayoutProfile.Current.Fontsize))
                {
                    e.Graphics.DrawString(e.ToolTipText, tooltipFont,
                        SystemBrushes.WindowText, e.Bounds, sf);
                }
            }
        }


        /// <summary>
        /// Applied to all five code grids, so they share marking, focus colours, keyboard
        /// navigation and tooltips.
        /// </summary>
        private void DataGridAddEventHandlers(DataGridView dataGrid)
        {
            dataGrid.GotFocus += new EventHandler(dataGrid_GotFocus);
            dataGrid.LostFocus += new EventHandler(dataGrid_LostFocus);
            dataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGrid_CellFormatting);
            dataGrid.CellClick += new DataGridViewCellEventHandler(dataGrid_CellClick);
            dataGrid.KeyDown += new KeyEventHandler(dataGrid_KeyDown);
            dataGrid.CellMouseMove += new DataGridViewCellMouseEventHandler(dataGrid_CellMouseMove);
        }

        /// <summary>
        /// Removes delegates built from the same methods on this same instance, which delegate
        /// equality matches to the ones added.
        /// </summary>
        private void DataGridRemoveEventHandlers(DataGridView dataGrid)
        {
            dataGrid.GotFocus -= new EventHandler(dataGrid_GotFocus);
            dataGrid.LostFocus -= new EventHandler(dataGrid_LostFocus);
            dataGrid.CellFormatting -= new DataGridViewCellFormattingEventHandler(dataGrid_CellFormatting);
            dataGrid.CellClick -= new DataGridViewCellEventHandler(dataGrid_CellClick);
            dataGrid.KeyDown -= new KeyEventHandler(dataGrid_KeyDown);
            dataGrid.CellMouseMove -= new DataGridViewCellMouseEventHandler(dataGrid_CellMouseMove);
        }

        private void dataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            datagridMarkRow(sender as DataGridView, e.RowIndex);
        }

        private void datagridMarkRow(DataGridView sender, int rowIndex)
        {
            // Reads the hidden CUG_PK column added by SetupGridColumns and opens that code in Obs1
            // by its key alone.
            Guid guid = (Guid)sender.Rows[rowIndex].Cells["CUG_PK"].Value;
            m_ObsControl.OpenCode(null, guid);
        }

        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView senderGrid = sender as DataGridView;
            // The grid's Tag, when set, holds the row index of the marked entry; an unset Tag
            // means no row gets special colours.
            object rowIndexTag = senderGrid.Tag;
            if( rowIndexTag == null )
            { return; }

            int rowIndex = (int)rowIndexTag;
            if (e.RowIndex == rowIndex)
            {
                e.CellStyle.ForeColor = m_RowMarkedCurrentStyle.ForeColor;
                e.CellStyle.BackColor = m_RowMarkedCurrentStyle.BackColor;
                // A focused grid shows its selection in the stronger selection colours; an
                // unfocused grid paints selection in the marked colours, so only the marked row
                // stands out.
                if( senderGrid.Focused)
                {
                    e.CellStyle.SelectionForeColor = m_RowMarkedCurrentStyle.SelectionForeColor;
                    e.CellStyle.SelectionBackColor = m_RowMarkedCurrentStyle.SelectionBackColor;
                }
                else
                {
                    e.CellStyle.SelectionForeColor = m_RowMarkedCurrentStyle.ForeColor;
                    e.CellStyle.SelectionBackColor = m_RowMarkedCurrentStyle.BackColor;
                }
            }
        }

        /// <summary>
        /// Three styles filled in InitializeObs: the default one is swapped in when a grid loses
        /// focus, the focus one when it gains focus, and the marked one is applied per cell in
        /// CellFormatting.
        /// </summary>
        public DataGridViewCellStyle m_RowDefaultStyle = new DataGridViewCellStyle();
        public DataGridViewCellStyle m_RowDefaultStyleGridFocus = new DataGridViewCellStyle();
        public DataGridViewCellStyle m_RowMarkedCurrentStyle = new DataGridViewCellStyle();

        /// <summary>
        /// Swaps the whole default row style so the selection colour shows which grid has keyboard
        /// input.
        /// </summary>
        private void dataGrid_GotFocus(object sender, EventArgs e)
        {
            (sender as DataGridView).RowsDefaultCellStyle = this.m_RowDefaultStyleGridFocus;
        }
        private void dataGrid_LostFocus(object sender, EventArgs e)
        {
            (sender as DataGridView).RowsDefaultCellStyle = this.m_RowDefaultStyle;
        }
        private void dataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // A press with any modifier key is left to the grid's default handling.
            bool doIt = (e.Control || e.Alt || e.Shift);
            if (doIt)
            { return; }

            // Backspace steps Obs1 back to the previous grid in the chain.
            if (e.KeyCode.Equals(Keys.Back))
            {
                m_ObsControl.GoBackOneGrid();
            }
            else
            {
                var dataGrid = sender as DataGridView;
                // Return and Space act like a click on the row of the first selected cell;
                // suppressing the key stops the grid from also moving to the next row.
                if (e.KeyCode.Equals(Keys.Return) || e.KeyCode.Equals(Keys.Space))
                {
                    datagridMarkRow(dataGrid, dataGrid.SelectedCells[0].RowIndex);
                    e.SuppressKeyPress = true;
                }
                else if (e.KeyCode.Equals(Keys.Up))
                {
                    if (dataGrid.CurrentCell.RowIndex == 0)
                    {
                        // Wraps from the first row to the last. Column 1 is CUG_Designation, which
                        // stays visible while CUG_Code can be hidden, and a hidden cell cannot
                        // become current; with 8 rows, Up on row 0 moves to row 7.
                        dataGrid.CurrentCell = dataGrid.Rows[dataGrid.Rows.Count - 1].Cells[1];
                        e.SuppressKeyPress = true;
                    }
                }
                else if (e.KeyCode.Equals(Keys.Down))
                {
                    // Mirror case: Down on the last row wraps to row 0, again on the visible
                    // designation column.
                    if (dataGrid.CurrentCell.RowIndex == dataGrid.Rows.Count - 1)
                    {
                        dataGrid.CurrentCell = dataGrid.Rows[0].Cells[1];
                        e.SuppressKeyPress = true;
                    }
                }
            }
        }

        private void dataGrid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
        }

        /// <summary>
        /// Last grid and row a tooltip was shown for; -1 and null before the first mouse move.
        /// </summary>
        private int m_lastTooltipRowIndex = -1;
        private object m_lastTooltipDatagrid = null;
        private void dataGrid_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Moves within the same row do nothing, so the tooltip is replaced only when the
            // pointer reaches a new row or grid.
            if (sender == m_lastTooltipDatagrid && e.RowIndex == m_lastTooltipRowIndex)
            { return; }

            m_lastTooltipDatagrid = sender;
            m_lastTooltipRowIndex = e.RowIndex;

            var dataGrid = sender as DataGridView;
            // Hides the previous tip on this grid, then shows Obs1's text for the CUG_PK key of
            // the hovered row.
            toolTipGrids.Hide(dataGrid);
            Guid guid = (Guid)dataGrid.Rows[e.RowIndex].Cells["CUG_PK"].Value;
            toolTipGrids.Show(m_ObsControl.GetToolTipText(guid), dataGrid);
        }


        /// <summary>
        /// Clears the references to inspections, catalog, search and Obs1 first. On explicit
        /// disposal it then unhooks every handler added in InitializeEventHandlers and disposes the
        /// tooltip, context menu and component container before the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Later calls return at once, so handlers are not removed twice and base.Dispose is
            // reached only once through this method.
            if (IsDisposed_ObsEntryDialog)
                return;

            IsDisposed_ObsEntryDialog = true;

            m_SecInspection = null;
            m_NodeInspection = null;
            m_EditObservation = null;
            m_CatalogHelper = null;
            m_SearchControl = null;
            m_ObsControl = null;

            if (disposing)
            {
                cmdDisplayObsTextOnOSD.Click -= new EventHandler(cmdDisplayObsTextOnOSD_Click);
                this.contextMenuEdit_Save.Click -= new EventHandler(contextMenuEdit_Save_Click);
                this.contextMenuEdit_Cancel.Click -= new EventHandler(contextMenuEdit_Cancel_Click);

                buttonCancel1.Click -= new EventHandler(buttonCancel1_Click);
                buttonOK1.Click -= new EventHandler(buttonOK1_Click);
                buttonSaveLayout.Click -= new EventHandler(buttonSaveLayout_Click);
                this.KeyDown -= new KeyEventHandler(ObservationEntryDialog_KeyDown);
                this.Resize -= new EventHandler(ObservationEntryDialog_Resize);
                this.Load -= new EventHandler(ObservationEntryDialog_Load);
                this.Shown -= new EventHandler(ObservationEntryDialog_Shown);
                this.FormClosing -= new FormClosingEventHandler(ObservationEntryDialog_FormClosing);
                this.MouseDown -= ObservationEntryDialog_MouseDown;
                this.panelButtons.Resize -= new EventHandler(panelButtons_Resize);

                DataGridRemoveEventHandlers(dataGridCodeClass);
                DataGridRemoveEventHandlers(dataGridBaseCode);
                DataGridRemoveEventHandlers(dataGridExt1);
                DataGridRemoveEventHandlers(dataGridExt2);
                DataGridRemoveEventHandlers(dataGridExt3);

                toolTipGrids.Popup -= new PopupEventHandler(toolTipGrids_Popup);
                toolTipGrids.Draw -= new DrawToolTipEventHandler(toolTipGrids_Draw);

                toolTipGrids.RemoveAll();
                toolTipGrids.Dispose();

                contextMenuEdit.Dispose();
                this.contextMenuEdit_Save.Dispose();
                this.contextMenuEdit_Cancel.Dispose();

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// On a right click the menu's Save item mirrors whether OK is enabled, so the menu cannot
        /// save when the button could not.
        /// </summary>
        private void ObservationEntryDialog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuEdit_Save.Enabled = this.buttonOK1.Enabled;
            }
        }

        private void ObservationEntryDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // F3 without Alt manages search shortcuts for the code open in Obs1: F3 adds, Ctrl+F3
            // removes, Shift+F3 moves down and Ctrl+Shift+F3 moves up; nothing happens while no
            // code is open.
            if (e.KeyCode == Keys.F3 && !e.Alt && m_ObsControl.CurrentOpCode != null)
            {
                var code = m_ObsControl.CurrentOpCode.Code;
                if (e.Shift)
                {
                    if (e.Control)
                        m_SearchControl.ShortcutMoveUp(code);
                    else
                        m_SearchControl.ShortcutMoveDown(code);
                }
                else
                {
                    if (e.Control)
                        m_SearchControl.RemoveShortcut(code);
                    else
                        m_SearchControl.AddNewShortcut(code);
                }
            }
        }

        private void ObservationEntryDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If recording was paused for entry and live video is still running, Record is called
            // so that recording continues once the dialog closes.
            if (UISettings.Current.GeneralSettings_PauseRecObsEntry && Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo &&
                        Super.MainVideoContainer.CurrentRecordPaused)
            {
                Super.MainVideoContainer.Record("");
            }

            // The Obs1 instance stays in the static cache after this form is gone, so it is reset
            // here and its references to this form's dialog, grids, labels, panel and font are
            // cleared; the next dialog's InitializeObs sets them again.
            m_ObsControl.Reset();
            m_ObsControl.ObsDialog = null;
            // we get the control reference directly to chain the clear calls
            var theControl = m_ObsControl;
            theControl.datagridCodeClass = null;
            theControl.datagridBaseCode = null;
            theControl.datagridExt1 = null;
            theControl.datagridExt2 = null;
            theControl.datagridExt3 = null;
            theControl.panelParameter = null;
            theControl.lblOpCode = null;
            theControl.lblOpCodeText = null;
            theControl.profileFont = null;
            m_ObsControl = null;

            // Returns the shared video container to its place in the main form and turns live
            // photos back on, undoing what Shown did.
            Super.ChangeBackMainVideoContainerLocation(false);
            Super.MainVideoContainer.EnableLivePhoto();
        }

        private void panelButtons_Resize(object sender, EventArgs e)
        {
            // Right-aligns Cancel, OK and the OSD button with 5-pixel gaps: a 721-pixel panel with
            // 66-pixel buttons puts them at 650, 579 and 508.
            buttonCancel1.Left = panelButtons.Width - 5 - buttonCancel1.Width;
            buttonOK1.Left = buttonCancel1.Left - 5 - buttonOK1.Width;
            cmdDisplayObsTextOnOSD.Left = buttonOK1.Left - 5 - cmdDisplayObsTextOnOSD.Width;
        }

        private void ObservationEntryDialog_Shown(object sender, EventArgs e)
        {
            // OK starts disabled and is enabled through SetEntryState.
            buttonOK1.Enabled = false;
            ActivateSearch();
            // Moves the shared main video container into this form's video pane and turns off live
            // photos while the dialog is open.
            Super.ChangeMainVideoContainerLocation(this.panelForVideo);
            Super.MainVideoContainer.DisableLivePhoto();

            // Edit mode is detected here, so EditObservation has to be called before the form is
            // shown.
            if (this.m_EditObservation != null)
            {
                m_ObsControl.EditObservation(m_EditObservation);
            }
        }

        private void ObservationEntryDialog_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Re-runs the button layout whenever the whole form resizes.
        /// </summary>
        private void ObservationEntryDialog_Resize(object sender, EventArgs e)
        {
            panelButtons_Resize(sender, e);
        }

        private void InitializeSearch()
        {
            // Search1 is given this dialog and loaded from the catalog, then docked to fill the
            // search pane in place of any existing child.
            m_SearchControl = new Search1(this);
            m_SearchControl.LoadFromCatalogHelper(m_CatalogHelper);

            this.panelSearchObservation.Controls.Clear();
            this.panelSearchObservation.Controls.Add((UserControl)m_SearchControl);
            ((UserControl)m_SearchControl).Dock = DockStyle.Fill;
            ((UserControl)m_SearchControl).Visible = true;

            // apply profile font
            m_SearchControl.SetProfileFont(m_profileFont);
        }


        /// <summary>
        /// Gets the Obs1 control for this catalog, collapses the Ext3 column if it is not needed,
        /// sets grid colours and columns, then hands this form's grids, labels, panel and font to
        /// Obs1 and resets it.
        /// </summary>
        private void InitializeObs()
        {
            // we are cache this, as the obs control does not load content on-the-fly
            if (LoadedObsPanels.ContainsKey(m_CatalogHelper))
            {
                // A cached control keeps whatever state the last dialog left, which is why Reset
                // runs below.
                m_ObsControl = LoadedObsPanels[m_CatalogHelper];
            }
            else
            {
                m_ObsControl = new Obs1();
                m_ObsControl.LoadFromCatalogHelper(m_CatalogHelper);
                LoadedObsPanels[m_CatalogHelper] = m_ObsControl; // cache the control
            }

            if (!m_ObsControl.HasCharExt3)
            {
                // Without a third extension level the Ext3 column shrinks to 0 and the other four
                // share the space at 25 percent each instead of 20.
                ObservationTableLayout.ColumnStyles[0].Width = 25;
                ObservationTableLayout.ColumnStyles[1].Width = 25;
                ObservationTableLayout.ColumnStyles[2].Width = 25;
                ObservationTableLayout.ColumnStyles[3].Width = 25;
                ObservationTableLayout.ColumnStyles[4].Width = 0;
                dataGridExt3.Visible = false;
            }

            // Unfocused grids show selection as black on white, which hides it; focused grids use
            // light gray.
            m_RowDefaultStyle.SelectionForeColor = System.Drawing.Color.Black;
            m_RowDefaultStyle.SelectionBackColor = System.Drawing.Color.White;
            m_RowDefaultStyleGridFocus.SelectionForeColor = System.Drawing.Color.Black;
            m_RowDefaultStyleGridFocus.SelectionBackColor = System.Drawing.Color.LightGray;
            m_RowMarkedCurrentStyle.ForeColor = Color.Black;
            m_RowMarkedCurrentStyle.BackColor = Color.FromArgb(114, 184, 255);
            m_RowMarkedCurrentStyle.SelectionForeColor = Color.Black;
            m_RowMarkedCurrentStyle.SelectionBackColor = Color.SkyBlue;
            
            // The code class grid shows only designations; the other grids also show the code
            // column.
            bool code_column_visible = false;
            SetupGridColumns(dataGridCodeClass, code_column_visible);
            SetupGridColumns(dataGridBaseCode, true);
            SetupGridColumns(dataGridExt1, true);
            SetupGridColumns(dataGridExt2, true);
            SetupGridColumns(dataGridExt3, true);


            //Assign the dialog and the grid and the label and the panel to the UserControl
            m_ObsControl.ObsDialog = this;
            // we get the control reference directly to chain the assignments
            var theControl = m_ObsControl;
            theControl.datagridCodeClass = dataGridCodeClass;
            theControl.datagridBaseCode = dataGridBaseCode;
            theControl.datagridExt1 = dataGridExt1;
            theControl.datagridExt2 = dataGridExt2;
            theControl.datagridExt3 = dataGridExt3;
            theControl.panelParameter = panelParameter;
            theControl.lblOpCode = lblOpCode;
            theControl.lblOpCodeText = lblOpCodeText;
            theControl.profileFont = m_profileFont;

            // Clears Obs1 state and, when an observation is already selected in ScanExInteraction,
            // preloads its distance.
            m_ObsControl.Reset();
            if (ScanExInteraction.IsObservationSelected)
                m_ObsControl.Distance = ScanExInteraction.CurrentDistance;
        }

        /// <summary>
        /// Dies ist nötig, weil im DataGridView nur die Spalte angezeigt werden kann, 
        /// die einen Wert haben, an den man binden kann.
        /// </summary>
        /// <param name="dataGrid">datagridview</param>
        /// <param name="codeColumnVisible">visibility of the code column</param>
        private void SetupGridColumns(DataGridView dataGrid, bool codeColumnVisible = true)
        {
            // Manual columns limit binding to CUG_Code, CUG_Designation and CUG_PK. CUG_PK is
            // hidden but read by the click, key and mouse-move handlers, and column 1 is the
            // designation that keyboard wrapping relies on.
            dataGrid.AutoGenerateColumns = false;

            DataGridAddColumn(dataGrid, "CUG_Code", codeColumnVisible);
            DataGridAddColumn(dataGrid, "CUG_Designation", true);
            DataGridAddColumn(dataGrid, "CUG_PK", false);

            // Columns and rows size to their cell content; headers are hidden and selection covers
            // whole rows.
            dataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;

            dataGrid.ColumnHeadersVisible = false;
            dataGrid.RowHeadersVisible = false;
            dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            // Built-in cell tooltips are off because CellMouseMove shows its own owner-drawn
            // tooltip.
            dataGrid.ShowCellToolTips = false;
        }

        private void DataGridAddColumn(DataGridView dataGrid, string name, bool columnVisible = true)
        {
            DataGridViewTextBoxColumn theCol = new DataGridViewTextBoxColumn();
            theCol.Name = name;
            // Name and DataPropertyName are the same, so cells can be found by the bound property
            // name, as in Cells["CUG_PK"].
            theCol.DataPropertyName = name;
            theCol.Visible = columnVisible;
            theCol.SortMode = DataGridViewColumnSortMode.NotSortable;

            dataGrid.Columns.Add(theCol);
        }

        private void InitializeLanguage()
        {
            // Each pane title is looked up by translation key, with the English text as fallback.
            SetDockWindowTitle(panelSearchObservation, TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.ObservationEntryDialog", "ObservationEntryDialog.TITLE_SEARCH", "OBS Entry - Search"));
            SetDockWindowTitle(panelObservation, TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.ObservationEntryDialog", "ObservationEntryDialog.TITLE_ENTRY", "Observation entry"));
            SetDockWindowTitle(panelForVideo, TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.ObservationEntryDialog", "ObservationEntryDialog.TITLE_LIVE_VIDEO", "Live video"));
            SetDockWindowTitle(panelButtons, TORLATIX.Core.Translation.Txt("TORLATIX.App.WinCan.VX.ObservationEntryDialog", "ObservationEntryDialog.TITLE_BUTTONS", "OBS Entry - Buttons"));
        }



        public CatalogHelper CatalogHelper
        {
            get { return m_CatalogHelper; }
        }


        /// <summary>
        /// Cancel stays available; OK follows okToSave, and the context menu's Save item copies
        /// OK's state on a right click.
        /// </summary>
        public void SetEntryState(bool okToSave)
        {
            buttonCancel1.Enabled = true;
            buttonOK1.Enabled = okToSave;
        }

        /// <summary>
        /// Matches the exact runtime type, so only SECINSP or NODINSP entities are accepted and
        /// anything else leaves both inspections unchanged. It needs InitializeSearch to have run,
        /// because it then passes the open defects to the search control.
        /// </summary>
        public void SetInspectionAndTemplate(EntityObject inspObject)
        {
            // EntityObject ist entweder ein SECINSP oder ein NODINSP
            if (inspObject.GetType().Equals(typeof(SECINSP)))
                m_SecInspection = (SecInspection)TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(inspObject);
            else if (inspObject.GetType().Equals(typeof(NODINSP)))
                m_NodeInspection = (NodeInspection)TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(inspObject);

            m_SearchControl.SetContDefects(GetAllOpenContDefects());
        }

        /// <summary>
        /// Forwards to Obs1, which is only attached between construction and FormClosing.
        /// </summary>
        public void CloseOpenContDefect(EntityObject theStartObservation)
        {
            m_ObsControl.CloseOpenContDefect(theStartObservation);
        }

        /// <summary>
        /// internen Dialog Buttons halten sich an der Form fest
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK1_Click(object sender, EventArgs e)
        {
            // With an observation selected in ScanExInteraction the dialog saves itself; otherwise
            // Obs1 saves with false, where the OSD button passes true.
            if (ScanExInteraction.IsObservationSelected)
            {
                Save();
            }
            else
                m_ObsControl.Save(false);
        }

        /// <summary>
        /// internen Dialog Buttons halten sich an der Form fest
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel1_Click(object sender, EventArgs e)
        {
            // Save reaches this through PerformClick, so the unlock, the close and DialogClosed
            // also follow a successful save that closes the dialog.
            ScanExInteraction.Unlock();
            this.Close();
            if (this.DialogClosed != null)
                this.DialogClosed(this, new EventArgs());
        }

        private void buttonSaveLayout_Click(object sender, EventArgs e)
        {
            // Stores the current dock layout under the current profile.
            Super.SaveDockmanagerSettings(this, Super.CurrentProfile, dockManager);
        }

        /// <summary>
        /// Same Obs1 save path that OK uses when no observation is selected, but with true.
        /// </summary>
        private void cmdDisplayObsTextOnOSD_Click(object sender, EventArgs e)
        {
            m_ObsControl.Save(true);
        }

        public void OpenCode(string opCode, Guid? opCodePK = null)
        {
            m_ObsControl.OpenCode(opCode, opCodePK);
        }

        /// <summary>
        /// Builds and commits a section or node observation from Obs1's stored fields. It returns
        /// false when no inspection is set or when validation or commit fails; the observation is
        /// then not announced and the dialog stays open.
        /// </summary>
        public bool Save()
        {
            List<StoredField> allFields = m_ObsControl.GetStoredFields();
            
            var udb = TORLATIX.WinCan.Common.Application.Environment.UserDatabase;
            BaseObjects theObs = null;
            if (m_SecInspection != null)
                theObs = SaveSecObs(allFields, udb);
            else if (m_NodeInspection != null)
                theObs = SaveNodObs(allFields, udb);

            if (theObs == null)
                return false;

            // NewObservation is raised only after a successful commit, with the wrapper returned
            // by the save method.
            if (NewObservation != null)
                NewObservation(theObs);

            // EditMode or not
            if (m_EditObservation != null)
            {
                // Just close
                buttonCancel1.PerformClick();
            }
            else
            {
                // Resumes a paused recording before the dialog either closes or stays open for the
                // next entry.
                if (UISettings.Current.GeneralSettings_PauseRecObsEntry && Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo &&
                                    Super.MainVideoContainer.CurrentRecordPaused)
                {
                    Super.MainVideoContainer.Record("");
                }

                // We should keep the Obs Dialog Open at this time, we only want to display a colored bar control and asside a summarized string of the observation just saved
                if (!UISettings.Current.GeneralSettings_KeepObsDialogOpenOnSave)
                {
                    // With the keep-open setting on, the dialog stays for the next entry;
                    // otherwise it closes through the Cancel path.
                    buttonCancel1.PerformClick();
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the code string as itemEx followed by a number of at least two digits. An edited
        /// observation that already has a code keeps the number after its first character, so B07
        /// gives 7. Otherwise the number is one more than the observations counted, leaving out the
        /// one being edited, so 3 others give 04.
        /// </summary>
        private void SetCD(string itemEx, string cdInternal, out string propCD)
        {
            var codeIndex = "";
            int maxIdx = 0;

            if (m_SecInspection != null)
            {
                if (m_EditObservation != null && ((SECOBS)m_EditObservation).OBS_CD_Code1 != null && ((SECOBS)m_EditObservation).OBS_CD_Code1 != string.Empty)
                {
                    // Substring(1) drops the leading character and Convert.ToInt32 parses the
                    // rest; a tail that is not numeric throws.
                    maxIdx = System.Convert.ToInt32(((SECOBS)m_EditObservation).OBS_CD_Code1.Substring(1).Trim());
                }
                else
                {
                    // Counts the observations SECOBS returns for this inspection, skipping the one
                    // being edited.
                    var all = m_SecInspection.SECOBS("testtetst");
                    foreach (var item in all)
                    {
                        if (this.m_EditObservation == null || (this.m_EditObservation != null && !((SECOBS)this.m_EditObservation).OBS_PK.Equals(item.OBS_PK)))
                        {
                            maxIdx += 1;
                        }
                    }
                    // Plus one, so the new number follows the count.
                    maxIdx += 1;
                }
            }
            else if (m_NodeInspection != null)
            {
                if (m_EditObservation != null && ((NODOBS)m_EditObservation).OBS_CD_Code1 != null && ((NODOBS)m_EditObservation).OBS_CD_Code1 != string.Empty)
                {
                    maxIdx = System.Convert.ToInt32(((NODOBS)m_EditObservation).OBS_CD_Code1.Substring(1).Trim());
                }
                else
                {
                    var all = m_NodeInspection.NODOBS("testtetst");
                    foreach (var item in all)
                    {
                        if (this.m_EditObservation == null || (this.m_EditObservation != null && !((NODOBS)this.m_EditObservation).OBS_PK.Equals(item.OBS_PK)))
                        {
                            maxIdx += 1;
                        }
                    }
                    maxIdx += 1;
                }
            }

            // For M with a pending StartCDNumberForClose that number is reused, so itemEx A with
            // 03 gives A03; a null cdInternal compares unequal to M and gets the counted number.
            if (Convert.ToString(cdInternal) == "M" && m_ObsControl.StartCDNumberForClose != string.Empty)
            {
                // if "C0" is selected, reuse the CD-Number from the last start observation that is open for reference
                codeIndex = m_ObsControl.StartCDNumberForClose;
            }
            else
            {
                // Format 00 pads to two digits: 4 gives 04, while 12 and 123 stay as they are.
                codeIndex = maxIdx.ToString("00");
            }
            codeIndex = itemEx + codeIndex;
            propCD = codeIndex;
        }

        /// <summary>
        /// Creates or loads the section observation, resets its optional fields and copies each
        /// stored field by CatalogColumnID, then applies catalog-specific extras. A new observation
        /// is inserted; after validation it updates inspection flags, distance, order and lateral
        /// data, then commits. Null is returned after a validation or commit failure, with a new
        /// entity detached.
        /// </summary>
        private BaseObjects SaveSecObs(List<StoredField> allFields, UserDatabase udb)
        {
            // Remembers the last image selection among the fields that has a path; it triggers
            // JSWACreateOrUpdateNodeType after validation.
            ImageSelectionListItem imageListItem = null;

            string propCD;

            //create new observation
            SecObservation newObservation;
            if (m_EditObservation == null)
            {
                newObservation = m_SecInspection.NewObservation();
                // New observations are appended at count plus one and take the current video
                // position; an edit keeps both stored values.
                newObservation.Data.OBS_SortOrder = m_SecInspection.Data.SECOBS.Count() + 1;
                newObservation.Data.OBS_TimeCtr = m_ObsControl.MPEGPosition;
            }
            else
                newObservation = udb.FindSecObservationByPK(((SECOBS)m_EditObservation).OBS_PK);
            
            // Distance and code data are overwritten on edit as well, taken from Obs1's current
            // state.
            newObservation.Data.OBS_Distance = m_ObsControl.Distance;
            newObservation.Data.OBS_AtJoint = false;
            newObservation.Data.OBS_OpCode = m_ObsControl.TheOpCode;
            newObservation.Data.OBS_Code_REF = m_ObsControl.TheOpCodePK;
            newObservation.Data.OBS_Class_REF = m_ObsControl.TheCodeClass.Key;

            newObservation.Data.OBS_CodeTypeFlags = (int)m_ObsControl.CurrentOpCode.TypeFlags;
            newObservation.Data.OBS_Observation = m_ObsControl.TheOpText;

            // Because these resets also run on edit, an edited observation loses values whose
            // fields are not in the new code's field list.
            newObservation.Data.OBS_Memo = null;

            newObservation.Data.OBS_ClockPos1 = null;
            newObservation.Data.OBS_ClockPos2 = null;
            newObservation.Data.OBS_Char1 = null;
            newObservation.Data.OBS_Char2 = null;
            // die Q sind je nach Custom Type für unterschiedliche Informationen reserviert
            newObservation.Data.OBS_Q1_Value = null;
            newObservation.Data.OBS_Q2_Value = null;
            newObservation.Data.OBS_Q3_Value = null;
            // die O sind je nach Custom Type für unterschiedliche Informationen reserviert
            newObservation.Data.OBS_O1_Value = null;
            newObservation.Data.OBS_O2_Value = null;
            newObservation.Data.OBS_O3_Value = null;
            newObservation.Data.OBS_JointAngle = (decimal?)null;   // optional JointAngle WeldingStart
            newObservation.Data.OBS_BendClkH = (decimal?)null;     // optional Clockpos of bend start
            // die P sind je nach Custom Type für unterschiedliche Informationen reserviert
            // WinCan verwendet diese 3 um weitere Koordinaten Daten für den Minikanal-Datensatz zu speichern.
            // Der Wert vom Standard unterscheidet sich etwas, deswegen nehme ich jetzt nur U da P nur 30 Zeichen hat, 
            // was bei WinCan Gateway und deren Multibyte Zeichen nicht reicht
            newObservation.Data.OBS_U1_Value = null;    // Optional Channel10
            newObservation.Data.OBS_U2_Value = null;    // Optional Channel03
            newObservation.Data.OBS_U3_Value = null;    // Optional Channel04

            // die Members von newObservation sind bei Neuanlage der Observations in der Datenbank VALUE-NULL, deshalb ists hier sinnvoll alle selbst zu deffinieren und nicht davon auszugehen sie wären bereits per Default gesetzt

            foreach (StoredField field in allFields)
            {
                Param catalogParam = field.CatalogParam;
                object val = field.GetValue();
                ImageSelectionListItem imageItem = val as ImageSelectionListItem;
                // An image choice with a blank path counts as no value and does not start the
                // lateral handling.
                if ( imageItem != null )
                {
                    imageListItem = imageItem;
                    string imagePath = imageItem.Value as string; 
                    if( string.IsNullOrWhiteSpace(imagePath) )
                    {
                        val = null;
                        imageListItem = null;
                    }
                }

                // List selections are reduced to Internal, or to ItemEx when Internal is null,
                // before the switch.
                ListItem lItem = val as ListItem;
                if (lItem != null)
                {
                    val = lItem.Internal != null ? lItem.Internal : lItem.ItemEx;
                }

                // Null values skip the switch, so the field keeps the null set above; OBS_AtJoint
                // then stays false.
                if (val != null)
                {
                    switch (field.CatalogColumnID)
                    {
                        case "PointJoint":
                            newObservation.Data.OBS_AtJoint = System.Convert.ToBoolean(val);
                            break;

                        case "General":
                        case "Memo":
                            newObservation.Data.OBS_Memo = val.ToString();
                            break;

                        case "CDCode":
                            {
                                // Re-reads the raw value because val was reduced above, while
                                // SetCD needs the ListItem itself.
                                val = field.GetValue();

                                // Exact type test; a subclass of ListItem takes the plain-text
                                // branch.
                                if (val.GetType().Equals(typeof(ListItem)))
                                {
                                    if (((ListItem)val).Internal != null)
                                    {
                                        // Code1 gets the numbered code from SetCD and Code2 the
                                        // internal symbol, such as C0 or M.
                                        this.SetCD(((ListItem)val).ItemEx, ((ListItem)val).Internal, out propCD);
                                        newObservation.Data.OBS_CD_Code1 = propCD;
                                        newObservation.Data.OBS_CD_Code2 = ((ListItem)val).Internal;
                                    }
                                    else
                                    {
                                        // special case: for replacing of "open cont defect symbol C0"
                                        if (newObservation.Data.OBS_CD_Code2 != null && newObservation.Data.OBS_CD_Code2 == "C0")
                                        {
                                            newObservation.Data.V_OBS_OpenContDefect = false;
                                        }

                                        newObservation.Data.OBS_CD_Code1 = null;
                                        newObservation.Data.OBS_CD_Code2 = null;
                                    }
                                }
                                else
                                {
                                    // Values that are not list items store the same text in both
                                    // code fields.
                                    newObservation.Data.OBS_CD_Code1 = val.ToString();
                                    newObservation.Data.OBS_CD_Code2 = val.ToString();
                                }

                                // Opening and closing links are handled only for new observations;
                                // an edit changes open flags here only by clearing a replaced C0
                                // above.
                                if (m_EditObservation == null)
                                {
                                    if (newObservation.Data.OBS_CD_Code2 == "C0")
                                    {
                                        // opening of new open cont defect symbol C0
                                        newObservation.Data.V_OBS_OpenContDefect = true;
                                    }
                                    else if (newObservation.Data.OBS_CD_Code2 == "M")
                                    {
                                        // closing of previous start code defect symbol
                                        var startObjIntern = m_SecInspection.Data.SECOBS.Find(itemXX => itemXX.OBS_Deleted == null && !string.IsNullOrWhiteSpace(itemXX.OBS_CD_Code1) && itemXX.OBS_CD_Code1.Length > 1 && 
                                                                                                                                itemXX.OBS_CD_Code1.Substring(1).Equals(m_ObsControl.StartCDNumberForClose) && (itemXX.OBS_CD_Code2 == null || itemXX.OBS_CD_Code2 == "C0"));
                                        // Closes the first non-deleted observation whose code,
                                        // after its first character, equals StartCDNumberForClose
                                        // and whose Code2 is null or C0; with Code1 A03 and 03
                                        // pending, that one is closed, and no match changes
                                        // nothing.
                                        if (startObjIntern != null)
                                            startObjIntern.V_OBS_OpenContDefect = false;
                                    }
                                }
                                break;
                            }

                        case "ClockPos1":
                            newObservation.Data.OBS_ClockPos1 = System.Convert.ToInt32(val);
                            break;

                        case "ClockPos2":
                            newObservation.Data.OBS_ClockPos2 = System.Convert.ToInt32(val);
                            break;

                        case "Char1":
                            newObservation.Data.OBS_Char1 = val.ToString();
                            break;

                        case "Char2":
                            newObservation.Data.OBS_Char2 = val.ToString();
                            break;

                        case "Quantity1":
                            newObservation.Data.OBS_Q1_Value = val.ToString();
                            break;

						case "Quantity2":
							newObservation.Data.OBS_Q2_Value = val.ToString();
                            break;

                        case "Quantity3":
                            newObservation.Data.OBS_Q3_Value = val.ToString();
                            break;

                        case "Option1":
                            newObservation.Data.OBS_O1_Value = val.ToString();
                            break;

                        case "Option2":
                            newObservation.Data.OBS_O2_Value = val.ToString();
                            break;

                        case "Option3":
                            newObservation.Data.OBS_O3_Value = val.ToString();
                            break;

                        // The decimal and U fields use the field's typed getters rather than val.
                        case "JointAngle":
                            newObservation.Data.OBS_JointAngle = field.GetValueDecimal;
                            break;

                        case "BendCH":
                            newObservation.Data.OBS_BendClkH = field.GetValueDecimal;
                            break;

                        case "UField1":
                            newObservation.Data.OBS_U1_Value = field.GetValueString;
                            break;

                        case "UField2":
                            newObservation.Data.OBS_U2_Value = field.GetValueString;
                            break;

                        case "UField3":
                            newObservation.Data.OBS_U3_Value = field.GetValueString;
                            break;
                    }
                }
            }


            // For WHG_mini catalogs with Super's communication object present, a reading taken
            // from it replaces Q3 whatever the field loop set, but only when valid comes back
            // true.
            if (m_CatalogHelper.Catalog.BaseType == "WHG_mini")
            {
                if (Super.WinCanCOMM != null)
                {
                    bool valid = false;
                    var result = 0.0;
                    
                    result = Super.WinCanCOMM.GetValue((TORLATIX.WinCanCOMM_V4.WinCanCOMM.Values)205, ref valid);

                    if (valid)
                    {
                        // A fractional reading becomes a range from its integer part to the next
                        // integer, so 7.5 gives 7-8 and 8.0 gives 8.
                        if (result % 1 != 0)
                        {
                            var min1 = (int)result;
                            var min2 = min1 + 1;
                            newObservation.Data.OBS_Q3_Value = string.Format("{0}-{1}", min1, min2); // example "7-8"
                        }
                        else
                        {
                            var min1 = (int)result;
                            newObservation.Data.OBS_Q3_Value = string.Format("{0}", min1); // example "8"
                        }
                    }
                }
            }

            if (m_CatalogHelper.Catalog.BaseType == "WHG_mini" && m_CatalogHelper.Catalog.CustomType.Contains("EN13508-3B"))
            {
                // Only new CJS observations get a node key added to the memo. The first CJS in the
                // section gets the start node key and later ones the end node key; start is the
                // from node unless INS_InspectionDir is 2, which swaps them. With an empty memo
                // and from node N1, the format gives two spaces plus N1 and Trim leaves N1.
                if (newObservation.Data.OBS_OpCode == "CJS" && m_EditObservation == null)
                {
                    // Wenn es die erste JSA im Rohr ist, dann werden die Nodenamen für den Knoten vorne in OBS_Memo geschrieben
                    // CheckJSACJSSigns verwendet das feld OBS_Memo für die geschriebene beschreibung
                    if (m_SecInspection.Data.SECOBS.Count(((itemXX) => itemXX.OBS_Deleted != true && itemXX.OBS_OpCode == "CJS")) == 0)
                    {
                        // die Scan&Win-Felder DIRECTION drehen am Anfang der Inspektion den Faktor
                        if (m_SecInspection.Data.INS_InspectionDir == 2 && m_SecInspection.Data.SECTION.OBJ_ToNode_REF != null)
                        {
                            // linke Hand Fahrt, wird das OBS_Memo umgedreht
                            newObservation.Data.OBS_Memo = string.Format("{0}  {1}", newObservation.Data.OBS_Memo, udb.Cast(m_SecInspection.Data.SECTION).GetToNode().Data.OBJ_Key).Trim();
                        }
                        else if (m_SecInspection.Data.INS_InspectionDir != 2 && m_SecInspection.Data.SECTION.OBJ_FromNode_REF != null)
                        {
                            newObservation.Data.OBS_Memo = string.Format("{0}  {1}", newObservation.Data.OBS_Memo, udb.Cast(m_SecInspection.Data.SECTION).GetFromNode().Data.OBJ_Key).Trim();
                        }
                    }
                    else
                    {
                        // die Scan&Win-Felder DIRECTION drehen am Anfang der Inspektion den Faktor
                        if (m_SecInspection.Data.INS_InspectionDir == 2 && m_SecInspection.Data.SECTION.OBJ_FromNode_REF != null)
                        {
                            // linke Hand Fahrt, wird das OBS_Memo umgedreht
                            newObservation.Data.OBS_Memo = string.Format("{0}  {1}", newObservation.Data.OBS_Memo, udb.Cast(m_SecInspection.Data.SECTION).GetFromNode().Data.OBJ_Key).Trim();
                        }
                        else if (m_SecInspection.Data.INS_InspectionDir != 2 && m_SecInspection.Data.SECTION.OBJ_ToNode_REF != null)
                        {
                            newObservation.Data.OBS_Memo = string.Format("{0}  {1}", newObservation.Data.OBS_Memo, udb.Cast(m_SecInspection.Data.SECTION).GetToNode().Data.OBJ_Key).Trim();
                        }
                    }
                }
            }

            // Lets ScanExInteraction complete the observation before it is inserted and validated.
            if (ScanExInteraction.IsObservationSelected)
                ScanExInteraction.FinalizeSectionObservation(newObservation);

            // Only new observations are inserted; an edited one was loaded from udb by its key.
            if (m_EditObservation == null)
            {
                udb.Insert(newObservation);
            }

            // New and edited observations use different validators; a new entity that fails is
            // detached so the next commit does not write it.
            bool statusAllOk = false;
            if (m_EditObservation == null)
            {
                statusAllOk = Super.Validate_NEW_SECOBS(m_CatalogHelper, m_SecInspection, newObservation.Data);
            }
            else
            {
                statusAllOk = Super.Validate_EDIT_SECOBS(m_CatalogHelper, m_SecInspection, newObservation.Data);
            }
            // Sections report the cancellation through a progress message; the node path returns
            // without a message.
            if (!statusAllOk)
            {
                TORLATIX.Core.ProgressNotification.ProgressSimple(this, 1, TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.ObservationEntryDialog", "VX.ObservationEntryDialog.XML_DEF_SAVE_CANCELED", "Saving observation canceled. XML-Definition inconsistency, see OSD for further information."));

                if (m_EditObservation == null)
                {
                    udb.Entity.Detach(newObservation.Data);
                }
                newObservation = null;
            }
            else
            {
                // Any observation in the inspection with type flag bit 1 marks it abandoned;
                // failing that, any with bit 4 marks it completed. Flags of 5 set both bits, and
                // abandoned wins.
                var abandonObs = newObservation.Data.SECINSP.SECOBS.Find(item => item.OBS_CodeTypeFlags.HasValue && (item.OBS_CodeTypeFlags.Value & 1) == 1);
                newObservation.Data.SECINSP.V_INS_Abandoned = abandonObs != null;
                newObservation.Data.SECINSP.V_INS_Completed = false;
                if (!newObservation.Data.SECINSP.V_INS_Abandoned)
                {
                    var completeObs = newObservation.Data.SECINSP.SECOBS.Find(item => item.OBS_CodeTypeFlags.HasValue && (item.OBS_CodeTypeFlags.Value & 4) == 4);
                    newObservation.Data.SECINSP.V_INS_Completed = completeObs != null;
                }

                // ensures, that the distance of this obs is the current one
                newObservation.SetDistance(m_ObsControl.Distance);
                // SetDistance runs before ReOrderObservations, so the order is rebuilt with this
                // observation's current distance.
                m_SecInspection.ReOrderObservations();

                // Lateral handling runs before Save_Commit, so changes it makes to tracked
                // entities go into the same commit.
                if (imageListItem != null)
                {
                    JSWACreateOrUpdateNodeType(newObservation, imageListItem);
                }

                // Daten endgültig in die Datenbank schreiben
                if (!Save_Commit(udb))
                {
                    if (m_EditObservation == null)
                    {
                        udb.Entity.Detach(newObservation.Data);
                    }
                    newObservation = null;
                }
            }
            return newObservation;
        }

        /// <summary>
        /// Node counterpart of SaveSecObs: it writes depth instead of distance, adds StepClip and
        /// PartType fields, has no image or catalog-specific extras, and shows no message when
        /// validation fails.
        /// </summary>
        private BaseObjects SaveNodObs(List<StoredField> allFields, UserDatabase udb)
        {
            string propCD;

            //create new observation
            NodeObservation newObservation;
            if (m_EditObservation == null)
            {
                newObservation = m_NodeInspection.NewObservation(); // sets OBS_PK by itself
                newObservation.Data.OBS_SortOrder = m_NodeInspection.Data.NODOBS.Count() + 1;
                newObservation.Data.OBS_TimeCtr = m_ObsControl.MPEGPosition;
            }
            else
                newObservation = udb.FindNodeObservationByPK(((NODOBS)m_EditObservation).OBS_PK);

            newObservation.Data.OBS_Depth = m_ObsControl.Distance;
            newObservation.Data.OBS_AtJoint = false;

            newObservation.Data.OBS_OpCode = m_ObsControl.TheOpCode;
            newObservation.Data.OBS_Code_REF = m_ObsControl.TheOpCodePK;
            newObservation.Data.OBS_Class_REF = m_ObsControl.TheCodeClass.Key;

            newObservation.Data.OBS_CodeTypeFlags = (int)m_ObsControl.CurrentOpCode.TypeFlags;
            newObservation.Data.OBS_Observation = m_ObsControl.TheOpText;

            newObservation.Data.OBS_Memo = null;

            newObservation.Data.OBS_ClockPos1 = null;
            newObservation.Data.OBS_ClockPos2 = null;
            newObservation.Data.OBS_Char1 = null;
            newObservation.Data.OBS_Char2 = null;
            // die Q sind je nach Custom Type für unterschiedliche Informationen reserviert
            newObservation.Data.OBS_Q1_Value = null;
            newObservation.Data.OBS_Q2_Value = null;
            newObservation.Data.OBS_Q3_Value = null;
            // die O sind je nach Custom Type für unterschiedliche Informationen reserviert
            newObservation.Data.OBS_O1_Value = null;
            newObservation.Data.OBS_O2_Value = null;
            newObservation.Data.OBS_O3_Value = null;
            newObservation.Data.OBS_JointAngle = (decimal?)null;   // optional JointAngle WeldingStart
            newObservation.Data.OBS_BendClkH = (decimal?)null;     // optional Clockpos of bend start
            // die P sind je nach Custom Type für unterschiedliche Informationen reserviert
            // WinCan verwendet diese 3 um weitere Koordinaten Daten für den Minikanal-Datensatz zu speichern.
            // Der Wert vom Standard unterscheidet sich etwas, deswegen nehme ich jetzt nur U da P nur 30 Zeichen hat, 
            // was bei WinCan Gateway und deren Multibyte Zeichen nicht reicht
            newObservation.Data.OBS_U1_Value = null;    // Optional Channel10
            newObservation.Data.OBS_U2_Value = null;    // Optional Channel03
            newObservation.Data.OBS_U3_Value = null;    // Optional Channel04
            // AtStep and PartType exist only on node observations and are reset like the other
            // optional fields.
            newObservation.Data.OBS_AtStep = null;
            newObservation.Data.OBS_PartType = null;

            // die Members von newObservation sind bei Neuanlage der Observations in der Datenbank VALUE-NULL, deshalb ists hier sinnvoll alle selbst zu deffinieren und nicht davon auszugehen sie wären bereits per Default gesetzt

            foreach (StoredField field in allFields)
            {
                Param catalogParam = field.CatalogParam;
                object val = field.GetValue();
                ListItem lItem = val as ListItem;
                if (lItem != null)
                {
                    val = lItem.Internal != null ? lItem.Internal : lItem.ItemEx;
                }

                if (val != null)
                {
                    switch (field.CatalogColumnID)
                    {
                        // StepClip maps to OBS_AtStep through Convert.ToBoolean.
                        case "StepClip":
                            newObservation.Data.OBS_AtStep = System.Convert.ToBoolean(val);
                            break;

                        case "PointJoint":
                            newObservation.Data.OBS_AtJoint = System.Convert.ToBoolean(val);
                            break;

                        case "General":
                        case "Memo":
                            newObservation.Data.OBS_Memo = val.ToString();
                            break;

                        case "CDCode":
                            {
                                val = field.GetValue();

                                if (val.GetType().Equals(typeof(ListItem)))
                                {
                                    if (((ListItem)val).Internal != null)
                                    {
                                        this.SetCD(((ListItem)val).ItemEx, ((ListItem)val).Internal, out propCD);
                                        newObservation.Data.OBS_CD_Code1 = propCD;
                                        newObservation.Data.OBS_CD_Code2 = ((ListItem)val).Internal;
                                    }
                                    else
                                    {
                                        // special case: for replacing of "open cont defect symbol C0"
                                        if (newObservation.Data.OBS_CD_Code2 != null && newObservation.Data.OBS_CD_Code2 == "C0")
                                        {
                                            newObservation.Data.V_OBS_OpenContDefect = false;
                                        }

                                        newObservation.Data.OBS_CD_Code1 = null;
                                        newObservation.Data.OBS_CD_Code2 = null;
                                    }
                                }
                                else
                                {
                                    newObservation.Data.OBS_CD_Code1 = val.ToString();
                                    newObservation.Data.OBS_CD_Code2 = val.ToString();
                                }

                                if (m_EditObservation == null)
                                {
                                    if (newObservation.Data.OBS_CD_Code2 == "C0")
                                    {
                                        // opening of new open cont defect symbol C0
                                        newObservation.Data.V_OBS_OpenContDefect = true;
                                    }
                                    else if (newObservation.Data.OBS_CD_Code2 == "M")
                                    {
                                        // closing of previous start code defect symbol
                                        var startObjIntern = m_NodeInspection.Data.NODOBS.Find(itemXX => itemXX.OBS_Deleted == null && !string.IsNullOrWhiteSpace(itemXX.OBS_CD_Code1) && itemXX.OBS_CD_Code1.Length > 1 && itemXX.OBS_CD_Code1.Substring(1).Equals(m_ObsControl.StartCDNumberForClose) && (itemXX.OBS_CD_Code2 == null || itemXX.OBS_CD_Code2 == "C0"));
                                        if (startObjIntern != null)
                                            startObjIntern.V_OBS_OpenContDefect = false;
                                    }
                                }
                                break;
                            }

                        case "ClockPos1":
                            newObservation.Data.OBS_ClockPos1 = System.Convert.ToInt32(val);
                            break;

                        case "ClockPos2":
                            newObservation.Data.OBS_ClockPos2 = System.Convert.ToInt32(val);
                            break;

                        case "Char1":
                            newObservation.Data.OBS_Char1 = val.ToString();
                            break;

                        case "Char2":
                            newObservation.Data.OBS_Char2 = val.ToString();
                            break;

                        case "Quantity1":
                            newObservation.Data.OBS_Q1_Value = val.ToString();
                            break;

                        case "Quantity2":
                            newObservation.Data.OBS_Q2_Value = val.ToString();
                            break;

                        case "Quantity3":
                            newObservation.Data.OBS_Q3_Value = val.ToString();
                            break;

                        case "Option1":
                            newObservation.Data.OBS_O1_Value = val.ToString();
                            break;

                        case "Option2":
                            newObservation.Data.OBS_O2_Value = val.ToString();
                            break;

                        case "Option3":
                            newObservation.Data.OBS_O3_Value = val.ToString();
                            break;

                        // PartID and PartType both fill OBS_PartType; if both are present, the
                        // later field in the list wins.
                        case "PartID":
                        case "PartType":
                            newObservation.Data.OBS_PartType = val.ToString();
                            break;

                        case "JointAngle":
                            newObservation.Data.OBS_JointAngle = field.GetValueDecimal;
                            break;

                        case "BendCH":
                            newObservation.Data.OBS_BendClkH = field.GetValueDecimal;
                            break;

                        case "UField1":
                            newObservation.Data.OBS_U1_Value = field.GetValueString;
                            break;

                        case "UField2":
                            newObservation.Data.OBS_U2_Value = field.GetValueString;
                            break;

                        case "UField3":
                            newObservation.Data.OBS_U3_Value = field.GetValueString;
                            break;
                    }
                }
            }

            // Lets ScanExInteraction complete the node observation before it is inserted and
            // validated.
            if (ScanExInteraction.IsObservationSelected)
                ScanExInteraction.FinalizeNodeObservation(newObservation);

            if (m_EditObservation == null)
            {
                udb.Insert(newObservation);
            }

            bool statusAllOk = false;
            if (m_EditObservation == null)
            {
                statusAllOk = Super.Validate_NEW_NODOBS(m_CatalogHelper, m_NodeInspection, newObservation.Data);
            }
            else
            {
                statusAllOk = Super.Validate_EDIT_NODOBS(m_CatalogHelper, m_NodeInspection, newObservation.Data);
            }
            if (!statusAllOk)
            {
                if (m_EditObservation == null)
                {
                    udb.Entity.Detach(newObservation.Data);
                }
                newObservation = null;
            }
            else
            {
                // Abandoned follows type flag bit 1 as for sections, but a node inspection that is
                // not abandoned is marked completed without looking for bit 4.
                var abandonObs = newObservation.Data.NODINSP.NODOBS.Find(item => item.OBS_CodeTypeFlags.HasValue && (item.OBS_CodeTypeFlags.Value & 1) == 1);
                newObservation.Data.NODINSP.V_INS_Abandoned = abandonObs != null;
                newObservation.Data.NODINSP.V_INS_Completed = false;
                if (!newObservation.Data.NODINSP.V_INS_Abandoned)
                {
                    newObservation.Data.NODINSP.V_INS_Completed = true;
                }

                // ensures, that the depth of this obs is the current one
                newObservation.SetDepth(m_ObsControl.Distance);
                // Depth is set before reordering, as distance is for sections.
                m_NodeInspection.ReOrderObservations();

                // Daten endgültig in die Datenbank schreiben
                if (!Save_Commit(udb))
                {
                    if (m_EditObservation == null)
                    {
                        udb.Entity.Detach(newObservation.Data);
                    }
                    newObservation = null;
                }
            }
            return newObservation;
        }

        /// <summary>
        /// Commits the user database and takes CurrentState.Executed as success. On failure it
        /// reports either a generic message or one with the exception and inner exception, and
        /// returns false so the caller detaches and drops a new observation.
        /// </summary>
        private bool Save_Commit(UserDatabase udb)
        {
            bool ok = false;
            udb.Commit();
            ok = udb.CurrentState.Executed;

            if (!ok)
            {
                if (udb.CurrentState.Exception == null)
                {
                    TORLATIX.Core.ProgressNotification.ProgressException(this, TORLATIX.Core.ExceptionHandling.CreateException("TORLATIX.App.WinCan.VX.ObservationEntryDialog", "SaveOC", 0, TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.ObservationEntryDialog", "VX.ObservationEntryDialog.SAVE_OBSERVATION_FAILED", "Saving observation failed. Reason: unknown.")));
                }
                else
                {
                    TORLATIX.Core.ProgressNotification.ProgressException(this, TORLATIX.Core.ExceptionHandling.CreateException("TORLATIX.App.WinCan.VX.ObservationEntryDialog", "SaveOC", 0, TORLATIX.Core.Translation.Msg("TORLATIX.App.WinCan.VX.ObservationEntryDialog", "VX.ObservationEntryDialog.SAVE_OBSERVATION_FAILED_REASON", "Saving observation failed.\nCause: {0}\nInner: {1}", udb.CurrentState.Exception, udb.CurrentState.InnerException)));
                }
            }
            return ok;
        }

        #region MARK: - OP-Code-Node-Types

        /// <summary>
        /// Ties a section observation to a lateral section, its start node and the node's cover
        /// part. Each is looked up by its stored reference and created when missing, links are
        /// filled in only where empty, and Q1 is copied to the part's size.
        /// </summary>
        private void JSWACreateOrUpdateNodeType(SecObservation obs, ImageSelectionListItem listItem)
        {
            string name = "";
            string newName = "";
            Section lateralSection = null;
            Node node = null;
            NodePart nodPart = null;

            // The parent inspection reference is loaded on demand so SECINSP.SECTION can be read.
            if (!obs.Data.SECINSPReference.IsLoaded)
            {
                obs.Data.SECINSPReference.Load();
            }

            var sec = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(obs.Data.SECINSP.SECTION);
            if (sec.Data.OBJ_FromNode_REF != null)
            {
                name += sec.GetFromNode().Data.OBJ_Key + "-";
            }
            if (sec.Data.OBJ_ToNode_REF != null)
            {
                name += "-" + sec.GetToNode().Data.OBJ_Key;
            }
            // Builds from-to out of the node keys and trims stray dashes: from A and to B give
            // A--B and then A-B; only A gives A- and then A; only B gives -B and then B.
            name = name.Replace("--", "-");
            name = name.TrimStart('-');
            name = name.TrimEnd('-');
            // The distance is formatted with the US culture, so 12.5 always gives a point, as in
            // A-B (12.5).
            name = name + String.Format(Super.USCulture, " ({0})", obs.Data.OBS_Distance);
            newName = name;

            // An existing referenced section is reused; otherwise a new section keyed by the built
            // name is created.
            if (obs.Data.OBS_LateralSection_REF != null)
            {
                var entity = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.SECTION.Find(item => item.OBJ_PK == obs.Data.OBS_LateralSection_REF.Value);
                if( entity != null )
                {
                    lateralSection = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(entity);
                }
            }
            if (lateralSection == null)
            {
                var entity = (SECTION)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(SECTION), null, true);
                entity.OBJ_Key = newName;
                lateralSection = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(entity);
            }
            // Links the observation to the section when it had no reference yet.
            if (obs.Data.OBS_LateralSection_REF == null)
            {
                obs.Data.OBS_LateralSection_REF = lateralSection.Data.OBJ_PK;
            }

            // Looks up the lateral section's from node; a missing one is created with type SA and
            // the built name.
            if (lateralSection.Data.OBJ_FromNode_REF != null)
            {
                var entity = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.NODE.Find(item => item.OBJ_PK == lateralSection.Data.OBJ_FromNode_REF.Value);
                if( entity != null )
                {
                    node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(entity);
                }
            }
            if (node == null)
            {
                var entity = (NODE)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(NODE), null, false);
                entity.OBJ_Type = "SA";
                entity.OBJ_Key = name;
                node = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(entity);

                // The new node becomes the section's from node only if the section had none.
                if (lateralSection.Data.OBJ_FromNode_REF == null)
                {
                    lateralSection.Data.OBJ_FromNode_REF = node.Data.OBJ_PK;
                }
            }

            // The node's cover part reference selects an existing part; otherwise a part of type
            // IX is created under the node.
            if (node.Data.V_OBJ_NODPART_COV_REF != null)
            {
                var entity = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Entity.NODPART.Find(item => item.NOP_PK == node.Data.V_OBJ_NODPART_COV_REF.Value);
                if( entity != null )
                {
                    nodPart = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(entity);
                }
            }
            if (nodPart == null)
            {
                var entity = (NODPART)TORLATIX.WinCan.WCProject.CurrentProject.NewObject(typeof(NODPART), node.Data, false);
                entity.NOP_Type = "IX";
                nodPart = TORLATIX.WinCan.WCProject.CurrentProject.UserDatabase.Cast(entity);
            }



            // A non-empty Q1 becomes the part's size via Convert.ToDecimal, which parses with the
            // current culture and throws on text that is not numeric.
            if (obs.Data.OBS_Q1_Value != null && obs.Data.OBS_Q1_Value != "")
            {
                nodPart.Data.NOP_Size1 = Convert.ToDecimal(obs.Data.OBS_Q1_Value);
            }
        }
		#endregion

        /// <summary>
        /// Search engine will be activated
        /// <para>any future keypress in observation window will be delegated to the search engine</para>
        /// </summary>
        public void ActivateSearch()
        {
            // Focusing the pane first and then the search control puts keyboard input in the
            // search control.
            if (m_SearchControl != null)
            {
                panelSearchObservation.Focus();
                ((UserControl)m_SearchControl).Focus();
            }
        }


        /// <summary>
        /// Only stores the entity; it takes effect when the form is shown and when saving.
        /// </summary>
        public void EditObservation(EntityObject theObservation)
        {
            m_EditObservation = theObservation;
        }

        /// <summary>
        /// Sets the caption of the first dock pane hosting the control; a control in no pane is
        /// ignored.
        /// </summary>
        public void SetDockWindowTitle(System.Windows.Forms.Control control, string title)
        {
            foreach (DockableControlPane item in dockManager.ControlPanes)
            {
                if (item.Control.Equals(control))
                {
                    item.Text = title;
                    break;
                }
            }
        }

        /// <summary>
        /// Menu items go through the buttons, so Save and Cancel from the menu follow the same
        /// paths as a click.
        /// </summary>
        private void contextMenuEdit_Save_Click(object sender, EventArgs e)
        {
            this.buttonOK1.PerformClick();
        }
        private void contextMenuEdit_Cancel_Click(object sender, EventArgs e)
        {
            this.buttonCancel1.PerformClick();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components such as the dock manager, context menu and tooltip; it
        /// is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
        private Infragistics.Win.UltraWinDock.AutoHideControl _ObservationEntryDialogAutoHideControl;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _ObservationEntryDialogUnpinnedTabAreaLeft;
        private System.Windows.Forms.Panel panelObservation;
        private System.Windows.Forms.Panel panelSearchObservation;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelForVideo;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private TORLATIX.Core.UI.ButtonTextToOSD cmdDisplayObsTextOnOSD;
        private TORLATIX.Core.UI.ButtonCancel buttonCancel1;
        private TORLATIX.Core.UI.ButtonOK buttonOK1;
        private System.Windows.Forms.ContextMenuStrip contextMenuEdit;
        private System.Windows.Forms.ToolStripMenuItem contextMenuEdit_Save;
        private System.Windows.Forms.ToolStripMenuItem contextMenuEdit_Cancel;
        private TORLATIX.Core.UI.ButtonSaveLayout buttonSaveLayout;
        private System.Windows.Forms.Label lblOpCode;
        private System.Windows.Forms.Label lblOpCodeText;
        private System.Windows.Forms.TableLayoutPanel ObservationTableLayout;
        private System.Windows.Forms.DataGridView dataGridCodeClass;
        private System.Windows.Forms.DataGridView dataGridBaseCode;
        private System.Windows.Forms.DataGridView dataGridExt1;
        private System.Windows.Forms.DataGridView dataGridExt2;
        private System.Windows.Forms.DataGridView dataGridExt3;
        private System.Windows.Forms.Panel panelParameter;
        private System.Windows.Forms.TableLayoutPanel obsWrapperTableLayout;
        private System.Windows.Forms.TableLayoutPanel obsTopRowTableLayout;
        private System.Windows.Forms.ToolTip toolTipGrids;

        /// <summary>
        /// Builds the panes, grids, buttons and dock layout; Initialize calls it first and then
        /// replaces the fonts, grid columns and pane titles set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObservationEntryDialog));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a001"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a002"), new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a003"), -1, new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a001"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a004"), new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a003"), -1, new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a001"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a005"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a006"), new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a007"), -1, new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a005"), 0);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a008"), new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a009"), -1, new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a005"), 1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a007"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a009"));
            this.panelSearchObservation = new System.Windows.Forms.Panel();
            this.panelForVideo = new System.Windows.Forms.Panel();
            this.panelObservation = new System.Windows.Forms.Panel();
            this.obsWrapperTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.obsTopRowTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblOpCode = new System.Windows.Forms.Label();
            this.lblOpCodeText = new System.Windows.Forms.Label();
            this.ObservationTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridBaseCode = new System.Windows.Forms.DataGridView();
            this.dataGridCodeClass = new System.Windows.Forms.DataGridView();
            this.panelParameter = new System.Windows.Forms.Panel();
            this.dataGridExt3 = new System.Windows.Forms.DataGridView();
            this.dataGridExt2 = new System.Windows.Forms.DataGridView();
            this.dataGridExt1 = new System.Windows.Forms.DataGridView();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonSaveLayout = new TORLATIX.Core.UI.ButtonSaveLayout();
            this.cmdDisplayObsTextOnOSD = new TORLATIX.Core.UI.ButtonTextToOSD();
            this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
            this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._ObservationEntryDialogUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._ObservationEntryDialogAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.contextMenuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuEdit_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuEdit_Cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipGrids = new System.Windows.Forms.ToolTip(this.components);
            this.panelObservation.SuspendLayout();
            this.obsWrapperTableLayout.SuspendLayout();
            this.obsTopRowTableLayout.SuspendLayout();
            this.ObservationTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBaseCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCodeClass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt1)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.windowDockingArea4.SuspendLayout();
            this.contextMenuEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSearchObservation
            // 
            this.panelSearchObservation.Location = new System.Drawing.Point(0, 18);
            this.panelSearchObservation.Name = "panelSearchObservation";
            this.panelSearchObservation.Size = new System.Drawing.Size(351, 382);
            this.panelSearchObservation.TabIndex = 5;
            // 
            // panelForVideo
            // 
            this.panelForVideo.Location = new System.Drawing.Point(0, 18);
            this.panelForVideo.Name = "panelForVideo";
            this.panelForVideo.Size = new System.Drawing.Size(351, 225);
            this.panelForVideo.TabIndex = 7;
            // 
            // panelObservation
            // 
            this.panelObservation.Controls.Add(this.obsWrapperTableLayout);
            this.panelObservation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelObservation.Location = new System.Drawing.Point(0, 18);
            this.panelObservation.Margin = new System.Windows.Forms.Padding(0);
            this.panelObservation.Name = "panelObservation";
            this.panelObservation.Size = new System.Drawing.Size(721, 558);
            this.panelObservation.TabIndex = 6;
            // 
            // obsWrapperTableLayout
            // 
            this.obsWrapperTableLayout.ColumnCount = 1;
            this.obsWrapperTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.obsWrapperTableLayout.Controls.Add(this.obsTopRowTableLayout, 0, 0);
            this.obsWrapperTableLayout.Controls.Add(this.ObservationTableLayout, 0, 1);
            this.obsWrapperTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obsWrapperTableLayout.Location = new System.Drawing.Point(0, 0);
            this.obsWrapperTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.obsWrapperTableLayout.Name = "obsWrapperTableLayout";
            this.obsWrapperTableLayout.Padding = new System.Windows.Forms.Padding(5);
            this.obsWrapperTableLayout.RowCount = 2;
            this.obsWrapperTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.obsWrapperTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.obsWrapperTableLayout.Size = new System.Drawing.Size(721, 558);
            this.obsWrapperTableLayout.TabIndex = 3;
            // 
            // obsTopRowTableLayout
            // 
            this.obsTopRowTableLayout.AutoSize = true;
            this.obsTopRowTableLayout.ColumnCount = 2;
            this.obsTopRowTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.obsTopRowTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.obsTopRowTableLayout.Controls.Add(this.lblOpCode, 0, 0);
            this.obsTopRowTableLayout.Controls.Add(this.lblOpCodeText, 1, 0);
            this.obsTopRowTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obsTopRowTableLayout.Location = new System.Drawing.Point(5, 5);
            this.obsTopRowTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.obsTopRowTableLayout.Name = "obsTopRowTableLayout";
            this.obsTopRowTableLayout.RowCount = 1;
            this.obsTopRowTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.obsTopRowTableLayout.Size = new System.Drawing.Size(711, 23);
            this.obsTopRowTableLayout.TabIndex = 0;
            // 
            // lblOpCode
            // 
            this.lblOpCode.BackColor = System.Drawing.SystemColors.Control;
            this.lblOpCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpCode.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblOpCode.Location = new System.Drawing.Point(0, 0);
            this.lblOpCode.Margin = new System.Windows.Forms.Padding(0);
            this.lblOpCode.Name = "lblOpCode";
            this.lblOpCode.Size = new System.Drawing.Size(90, 23);
            this.lblOpCode.TabIndex = 0;
            // 
            // lblOpCodeText
            // 
            this.lblOpCodeText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOpCodeText.AutoSize = true;
            this.lblOpCodeText.BackColor = System.Drawing.SystemColors.Control;
            this.lblOpCodeText.Location = new System.Drawing.Point(95, 0);
            this.lblOpCodeText.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblOpCodeText.Name = "lblOpCodeText";
            this.lblOpCodeText.Size = new System.Drawing.Size(616, 23);
            this.lblOpCodeText.TabIndex = 2;
            this.lblOpCodeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ObservationTableLayout
            // 
            this.ObservationTableLayout.CausesValidation = false;
            this.ObservationTableLayout.ColumnCount = 6;
            this.ObservationTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.ObservationTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.ObservationTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.ObservationTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.ObservationTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.ObservationTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 232F));
            this.ObservationTableLayout.Controls.Add(this.dataGridBaseCode, 1, 0);
            this.ObservationTableLayout.Controls.Add(this.dataGridCodeClass, 0, 0);
            this.ObservationTableLayout.Controls.Add(this.panelParameter, 5, 0);
            this.ObservationTableLayout.Controls.Add(this.dataGridExt3, 4, 0);
            this.ObservationTableLayout.Controls.Add(this.dataGridExt2, 3, 0);
            this.ObservationTableLayout.Controls.Add(this.dataGridExt1, 2, 0);
            this.ObservationTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObservationTableLayout.Location = new System.Drawing.Point(5, 28);
            this.ObservationTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.ObservationTableLayout.Name = "ObservationTableLayout";
            this.ObservationTableLayout.RowCount = 1;
            this.ObservationTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ObservationTableLayout.Size = new System.Drawing.Size(711, 525);
            this.ObservationTableLayout.TabIndex = 0;
            // 
            // dataGridBaseCode
            // 
            this.dataGridBaseCode.AllowUserToAddRows = false;
            this.dataGridBaseCode.AllowUserToDeleteRows = false;
            this.dataGridBaseCode.AllowUserToOrderColumns = true;
            this.dataGridBaseCode.AllowUserToResizeRows = false;
            this.dataGridBaseCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridBaseCode.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridBaseCode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridBaseCode.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridBaseCode.Location = new System.Drawing.Point(95, 0);
            this.dataGridBaseCode.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridBaseCode.MultiSelect = false;
            this.dataGridBaseCode.Name = "dataGridBaseCode";
            this.dataGridBaseCode.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridBaseCode.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridBaseCode.RowTemplate.Height = 24;
            this.dataGridBaseCode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridBaseCode.Size = new System.Drawing.Size(90, 525);
            this.dataGridBaseCode.TabIndex = 0;
            // 
            // dataGridCodeClass
            // 
            this.dataGridCodeClass.AllowUserToAddRows = false;
            this.dataGridCodeClass.AllowUserToDeleteRows = false;
            this.dataGridCodeClass.AllowUserToOrderColumns = true;
            this.dataGridCodeClass.AllowUserToResizeRows = false;
            this.dataGridCodeClass.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridCodeClass.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridCodeClass.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridCodeClass.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridCodeClass.Location = new System.Drawing.Point(0, 0);
            this.dataGridCodeClass.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridCodeClass.MultiSelect = false;
            this.dataGridCodeClass.Name = "dataGridCodeClass";
            this.dataGridCodeClass.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridCodeClass.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridCodeClass.RowTemplate.Height = 24;
            this.dataGridCodeClass.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridCodeClass.Size = new System.Drawing.Size(90, 525);
            this.dataGridCodeClass.TabIndex = 0;
            // 
            // panelParameter
            // 
            this.panelParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelParameter.AutoScroll = true;
            this.panelParameter.Location = new System.Drawing.Point(475, 0);
            this.panelParameter.Margin = new System.Windows.Forms.Padding(0);
            this.panelParameter.Name = "panelParameter";
            this.panelParameter.Size = new System.Drawing.Size(236, 525);
            this.panelParameter.TabIndex = 6;
            // 
            // dataGridExt3
            // 
            this.dataGridExt3.AllowUserToAddRows = false;
            this.dataGridExt3.AllowUserToDeleteRows = false;
            this.dataGridExt3.AllowUserToOrderColumns = true;
            this.dataGridExt3.AllowUserToResizeRows = false;
            this.dataGridExt3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridExt3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridExt3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridExt3.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridExt3.Location = new System.Drawing.Point(380, 0);
            this.dataGridExt3.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridExt3.MultiSelect = false;
            this.dataGridExt3.Name = "dataGridExt3";
            this.dataGridExt3.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridExt3.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridExt3.RowTemplate.Height = 24;
            this.dataGridExt3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridExt3.Size = new System.Drawing.Size(90, 525);
            this.dataGridExt3.TabIndex = 0;
            // 
            // dataGridExt2
            // 
            this.dataGridExt2.AllowUserToAddRows = false;
            this.dataGridExt2.AllowUserToDeleteRows = false;
            this.dataGridExt2.AllowUserToOrderColumns = true;
            this.dataGridExt2.AllowUserToResizeRows = false;
            this.dataGridExt2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridExt2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridExt2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridExt2.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridExt2.Location = new System.Drawing.Point(285, 0);
            this.dataGridExt2.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridExt2.MultiSelect = false;
            this.dataGridExt2.Name = "dataGridExt2";
            this.dataGridExt2.ReadOnly = true;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridExt2.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridExt2.RowTemplate.Height = 24;
            this.dataGridExt2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridExt2.Size = new System.Drawing.Size(90, 525);
            this.dataGridExt2.TabIndex = 0;
            // 
            // dataGridExt1
            // 
            this.dataGridExt1.AllowUserToAddRows = false;
            this.dataGridExt1.AllowUserToDeleteRows = false;
            this.dataGridExt1.AllowUserToOrderColumns = true;
            this.dataGridExt1.AllowUserToResizeRows = false;
            this.dataGridExt1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridExt1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridExt1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridExt1.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridExt1.Location = new System.Drawing.Point(190, 0);
            this.dataGridExt1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.dataGridExt1.MultiSelect = false;
            this.dataGridExt1.Name = "dataGridExt1";
            this.dataGridExt1.ReadOnly = true;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridExt1.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridExt1.RowTemplate.Height = 24;
            this.dataGridExt1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridExt1.Size = new System.Drawing.Size(90, 525);
            this.dataGridExt1.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonSaveLayout);
            this.panelButtons.Controls.Add(this.cmdDisplayObsTextOnOSD);
            this.panelButtons.Controls.Add(this.buttonCancel1);
            this.panelButtons.Controls.Add(this.buttonOK1);
            this.panelButtons.Location = new System.Drawing.Point(0, 18);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(721, 49);
            this.panelButtons.TabIndex = 7;
            // 
            // buttonSaveLayout
            // 
            this.buttonSaveLayout.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveLayout.Image")));
            this.buttonSaveLayout.Location = new System.Drawing.Point(6, 6);
            this.buttonSaveLayout.Name = "buttonSaveLayout";
            this.buttonSaveLayout.Size = new System.Drawing.Size(66, 36);
            this.buttonSaveLayout.TabIndex = 6;
            this.buttonSaveLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSaveLayout.UseVisualStyleBackColor = true;
            // 
            // cmdDisplayObsTextOnOSD
            // 
            this.cmdDisplayObsTextOnOSD.Image = ((System.Drawing.Image)(resources.GetObject("cmdDisplayObsTextOnOSD.Image")));
            this.cmdDisplayObsTextOnOSD.Location = new System.Drawing.Point(366, 6);
            this.cmdDisplayObsTextOnOSD.Margin = new System.Windows.Forms.Padding(2);
            this.cmdDisplayObsTextOnOSD.Name = "cmdDisplayObsTextOnOSD";
            this.cmdDisplayObsTextOnOSD.Size = new System.Drawing.Size(66, 36);
            this.cmdDisplayObsTextOnOSD.TabIndex = 5;
            this.cmdDisplayObsTextOnOSD.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDisplayObsTextOnOSD.UseVisualStyleBackColor = true;
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
            this.buttonCancel1.Location = new System.Drawing.Point(507, 6);
            this.buttonCancel1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(66, 36);
            this.buttonCancel1.TabIndex = 4;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            // 
            // buttonOK1
            // 
            this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new System.Drawing.Point(438, 6);
            this.buttonOK1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(66, 36);
            this.buttonOK1.TabIndex = 3;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            // 
            // dockManager
            // 
            this.dockManager.CompressUnpinnedTabs = false;
            dockAreaPane1.DockedBefore = new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a005");
            dockableControlPane1.Control = this.panelSearchObservation;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(72, 44, 160, 84);
            dockableControlPane1.Size = new System.Drawing.Size(100, 123);
            dockableControlPane1.Text = "panelSearchObservation";
            dockableControlPane2.Control = this.panelForVideo;
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(416, 44, 160, 84);
            dockableControlPane2.Size = new System.Drawing.Size(100, 75);
            dockableControlPane2.Text = "panelForVideo";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1,
            dockableControlPane2});
            dockAreaPane1.SelectedTabIndex = 1;
            dockAreaPane1.Size = new System.Drawing.Size(351, 648);
            dockAreaPane2.DockedBefore = new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a007");
            dockableControlPane3.Control = this.panelObservation;
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(508, 40, 160, 84);
            dockableControlPane3.Size = new System.Drawing.Size(100, 179);
            dockableControlPane3.Text = "panelObservation";
            dockableControlPane4.Control = this.panelButtons;
            dockableControlPane4.MaximumSize = new System.Drawing.Size(0, 70);
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(364, 176, 160, 48);
            dockableControlPane4.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Size = new System.Drawing.Size(100, 21);
            dockableControlPane4.Text = "panelButtons";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane3,
            dockableControlPane4});
            dockAreaPane2.SelectedTabIndex = 1;
            dockAreaPane2.Size = new System.Drawing.Size(721, 648);
            dockAreaPane2.UnfilledSize = new System.Drawing.Size(712, 100);
            dockAreaPane3.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane3.DockedBefore = new System.Guid("2f9a1c44-0b6e-4c1a-9d3e-7a51c0e0a009");
            dockAreaPane3.FloatingLocation = new System.Drawing.Point(2209, 372);
            dockAreaPane3.Size = new System.Drawing.Size(712, 376);
            dockAreaPane3.UnfilledSize = new System.Drawing.Size(712, 376);
            dockAreaPane4.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane4.FloatingLocation = new System.Drawing.Point(2360, 59);
            dockAreaPane4.Size = new System.Drawing.Size(712, 452);
            dockAreaPane4.UnfilledSize = new System.Drawing.Size(712, 100);
            this.dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4});
            this.dockManager.DragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio2010;
            this.dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
            this.dockManager.HostControl = this;
            this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            this.dockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2008;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaLeft
            // 
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Name = "_ObservationEntryDialogUnpinnedTabAreaLeft";
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 648);
            this._ObservationEntryDialogUnpinnedTabAreaLeft.TabIndex = 0;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaRight
            // 
            this._ObservationEntryDialogUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._ObservationEntryDialogUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaRight.Location = new System.Drawing.Point(1077, 0);
            this._ObservationEntryDialogUnpinnedTabAreaRight.Name = "_ObservationEntryDialogUnpinnedTabAreaRight";
            this._ObservationEntryDialogUnpinnedTabAreaRight.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 648);
            this._ObservationEntryDialogUnpinnedTabAreaRight.TabIndex = 1;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaTop
            // 
            this._ObservationEntryDialogUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._ObservationEntryDialogUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._ObservationEntryDialogUnpinnedTabAreaTop.Name = "_ObservationEntryDialogUnpinnedTabAreaTop";
            this._ObservationEntryDialogUnpinnedTabAreaTop.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaTop.Size = new System.Drawing.Size(1077, 0);
            this._ObservationEntryDialogUnpinnedTabAreaTop.TabIndex = 2;
            // 
            // _ObservationEntryDialogUnpinnedTabAreaBottom
            // 
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 648);
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Name = "_ObservationEntryDialogUnpinnedTabAreaBottom";
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Owner = this.dockManager;
            this._ObservationEntryDialogUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1077, 0);
            this._ObservationEntryDialogUnpinnedTabAreaBottom.TabIndex = 3;
            // 
            // _ObservationEntryDialogAutoHideControl
            // 
            this._ObservationEntryDialogAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ObservationEntryDialogAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._ObservationEntryDialogAutoHideControl.Name = "_ObservationEntryDialogAutoHideControl";
            this._ObservationEntryDialogAutoHideControl.Owner = this.dockManager;
            this._ObservationEntryDialogAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._ObservationEntryDialogAutoHideControl.TabIndex = 4;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow2);
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 0);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.dockManager;
            this.windowDockingArea1.Size = new System.Drawing.Size(356, 648);
            this.windowDockingArea1.TabIndex = 8;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.panelSearchObservation);
            this.dockableWindow2.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.dockManager;
            this.dockableWindow2.Size = new System.Drawing.Size(351, 400);
            this.dockableWindow2.TabIndex = 9;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.panelForVideo);
            this.dockableWindow1.Location = new System.Drawing.Point(0, 405);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.dockManager;
            this.dockableWindow1.Size = new System.Drawing.Size(351, 243);
            this.dockableWindow1.TabIndex = 10;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.panelObservation);
            this.dockableWindow4.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.dockManager;
            this.dockableWindow4.Size = new System.Drawing.Size(721, 576);
            this.dockableWindow4.TabIndex = 11;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.panelButtons);
            this.dockableWindow3.Location = new System.Drawing.Point(0, 581);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.dockManager;
            this.dockableWindow3.Size = new System.Drawing.Size(721, 67);
            this.dockableWindow3.TabIndex = 12;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Controls.Add(this.dockableWindow3);
            this.windowDockingArea4.Controls.Add(this.dockableWindow4);
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(356, 0);
            this.windowDockingArea4.Margin = new System.Windows.Forms.Padding(2);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.dockManager;
            this.windowDockingArea4.Size = new System.Drawing.Size(721, 648);
            this.windowDockingArea4.TabIndex = 0;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.dockManager;
            this.windowDockingArea3.Size = new System.Drawing.Size(712, 376);
            this.windowDockingArea3.TabIndex = 0;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(247, 0);
            this.windowDockingArea5.Margin = new System.Windows.Forms.Padding(4);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.dockManager;
            this.windowDockingArea5.Size = new System.Drawing.Size(712, 452);
            this.windowDockingArea5.TabIndex = 10;
            // 
            // contextMenuEdit
            // 
            this.contextMenuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuEdit_Save,
            this.contextMenuEdit_Cancel});
            this.contextMenuEdit.Name = "contextMenuEdit";
            this.contextMenuEdit.Size = new System.Drawing.Size(107, 48);
            // 
            // contextMenuEdit_Save
            // 
            this.contextMenuEdit_Save.Name = "contextMenuEdit_Save";
            this.contextMenuEdit_Save.Size = new System.Drawing.Size(106, 22);
            this.contextMenuEdit_Save.Text = "Save";
            // 
            // contextMenuEdit_Cancel
            // 
            this.contextMenuEdit_Cancel.Name = "contextMenuEdit_Cancel";
            this.contextMenuEdit_Cancel.Size = new System.Drawing.Size(106, 22);
            this.contextMenuEdit_Cancel.Text = "Cancel";
            // 
            // toolTipGrids
            // 
            this.toolTipGrids.OwnerDraw = true;
            // 
            // ObservationEntryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel1;
            this.ClientSize = new System.Drawing.Size(1077, 648);
            this.Controls.Add(this._ObservationEntryDialogAutoHideControl);
            this.Controls.Add(this.windowDockingArea4);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaBottom);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaTop);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaRight);
            this.Controls.Add(this._ObservationEntryDialogUnpinnedTabAreaLeft);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "ObservationEntryDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ObservationEntryDialog";
            this.panelObservation.ResumeLayout(false);
            this.obsWrapperTableLayout.ResumeLayout(false);
            this.obsWrapperTableLayout.PerformLayout();
            this.obsTopRowTableLayout.ResumeLayout(false);
            this.obsTopRowTableLayout.PerformLayout();
            this.ObservationTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBaseCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCodeClass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridExt1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.windowDockingArea4.ResumeLayout(false);
            this.contextMenuEdit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
