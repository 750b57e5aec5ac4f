// Replaces Infragistics' controls: the UltraGrid control itself, hosting a standard DataGridView and raising the grid events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>Data grid: binds DataSource/DataMember through a DataGridView and exposes bands, columns, rows and cells.</summary>
    public class UltraGrid : UserControl, ISupportInitialize
    {
        private readonly DataGridView m_View;
        private readonly Dictionary<DataGridViewRow, UltraGridRow> m_Rows = new Dictionary<DataGridViewRow, UltraGridRow>();
        private object m_DataSource;
        private string m_DataMember = "";
        private int m_LastActiveRow = -1;
        private bool m_LayoutDone;
        private bool m_Initializing;
        private Point m_MouseDownAt = Point.Empty;

        public UltraGrid()
        {
            m_View = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = true,
                AllowUserToAddRows = false,
                BackgroundColor = SystemColors.Window,
                RowHeadersWidth = 24,
                SelectionMode = DataGridViewSelectionMode.RowHeaderSelect,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
            };
            Controls.Add(m_View);
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(this);
            Selected = new Selected(this);
            ActiveRowScrollRegion = new RowScrollRegion(this);

            m_View.DataBindingComplete += (s, e) => { if (e.ListChangedType == ListChangedType.Reset) OnBound(); };
            m_View.CellFormatting += View_CellFormatting;
            m_View.CellValidating += View_CellValidating;
            m_View.CellValueChanged += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0) AfterCellUpdate?.Invoke(this, new CellEventArgs(CellAt(e.RowIndex, e.ColumnIndex))); };
            m_View.CurrentCellDirtyStateChanged += (s, e) => { var c = ActiveCell; if (c != null && m_View.IsCurrentCellDirty) CellChange?.Invoke(this, new CellEventArgs(c)); };
            m_View.CurrentCellChanged += View_CurrentCellChanged;
            m_View.SelectionChanged += (s, e) => AfterSelectChange?.Invoke(this, EventArgs.Empty);
            m_View.CellDoubleClick += View_CellDoubleClick;
            m_View.CellContentClick += View_CellContentClick;
            m_View.DataError += View_DataError;
            m_View.RowPostPaint += View_RowPostPaint;
            m_View.RowsAdded += (s, e) =>
            {
                if (!m_LayoutDone || InitializeRow == null) return;
                for (int i = e.RowIndex; i < e.RowIndex + e.RowCount && i < m_View.Rows.Count; i++)
                    if (!m_View.Rows[i].IsNewRow) InitializeRow(this, new InitializeRowEventArgs(RowOf(m_View.Rows[i]), false));
            };
            m_View.KeyDown += (s, e) => OnKeyDown(e);
            m_View.KeyUp += (s, e) => OnKeyUp(e);
            m_View.KeyPress += (s, e) => OnKeyPress(e);
            m_View.MouseDown += (s, e) => { m_MouseDownAt = e.Location; OnMouseDown(e); };
            m_View.MouseUp += (s, e) => { m_MouseDownAt = Point.Empty; OnMouseUp(e); };
            m_View.MouseMove += View_MouseMove;
            m_View.Click += (s, e) => OnClick(e);
            m_View.DoubleClick += (s, e) => OnDoubleClick(e);
            m_View.DragOver += (s, e) => OnDragOver(e);
            m_View.DragDrop += (s, e) => OnDragDrop(e);
            m_View.DragEnter += (s, e) => OnDragEnter(e);
            m_View.Enter += (s, e) => OnEnter(e);
            m_View.Leave += (s, e) => OnLeave(e);
        }

        internal DataGridView View { get { return m_View; } }

        public UltraGridLayout DisplayLayout { get; }
        public RowsCollection Rows { get; }
        public Selected Selected { get; }
        public RowScrollRegion ActiveRowScrollRegion { get; }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        /// <summary>
        /// InitializeGroupByRow is never raised by this class. The hosted DataGridView has no
        /// group-by rows, whereas Infragistics raises this event for each group-by row it creates.
        /// </summary>
        public event InitializeGroupByRowEventHandler InitializeGroupByRow;
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;
        public event CellEventHandler AfterCellUpdate;
        public event CellEventHandler CellChange;
        public event CellEventHandler ClickCellButton;
        public event EventHandler AfterRowActivate;
        public event EventHandler AfterSelectChange;
        public event DoubleClickCellEventHandler DoubleClickCell;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event CancelEventHandler SelectionDrag;

        public override bool AllowDrop { get { return base.AllowDrop; } set { base.AllowDrop = value; m_View.AllowDrop = value; } }

        [DefaultValue(null)]
        public object DataSource
        {
            get { return m_DataSource; }
            set { m_DataSource = value; Rebind(); }
        }

        [DefaultValue("")]
        public string DataMember
        {
            get { return m_DataMember; }
            set { m_DataMember = value ?? ""; Rebind(); }
        }


        public UltraGridRow ActiveRow
        {
            get { var r = m_View.CurrentRow; return r == null || r.IsNewRow && m_View.Rows.Count == 1 ? null : RowOf(r); }
            // Setting null does nothing in this stub, whereas in Infragistics assigning null to
            // ActiveRow deactivates the current row.
            set { value?.Activate(); }
        }

        public UltraGridCell ActiveCell
        {
            get { var c = m_View.CurrentCell; return c == null ? null : CellAt(c.RowIndex, c.ColumnIndex); }
            // Null is ignored here as well, while Infragistics treats a null ActiveCell as
            // deactivating the active cell.
            set { value?.Activate(); }
        }

        /// <summary>Ends editing and writes pending edits to the bound list.</summary>
        public void UpdateData()
        {
            if (m_View.IsCurrentCellInEditMode) m_View.EndEdit();
            if (!string.IsNullOrEmpty(m_DataMember) || m_DataSource != null)
            {
                try { if (BindingContext != null && m_DataSource != null) BindingContext[m_DataSource, m_DataMember].EndCurrentEdit(); } catch (ArgumentException) { }
            }
        }

        /// <summary>
        /// Only ExitEditMode and EnterEditMode do anything. Every other UltraGridAction returns
        /// false and leaves the grid unchanged, whereas Infragistics carries out actions such as
        /// moving between rows or deleting them.
        /// </summary>
        public bool PerformAction(UltraGridAction action)
        {
            switch (action)
            {
                case UltraGridAction.ExitEditMode: return m_View.EndEdit();
                case UltraGridAction.EnterEditMode: return m_View.CurrentCell != null && m_View.BeginEdit(true);
            }
            return false;
        }

        public void BeginInit() { m_Initializing = true; }
        public void EndInit() { m_Initializing = false; Rebind(); }

        private void Rebind()
        {
            if (m_Initializing) return;
            m_Rows.Clear();
            m_LayoutDone = false;
            foreach (var band in DisplayLayout.Bands) foreach (var c in band.Columns) c.GridColumn = null;
            m_View.DataSource = null;
            m_View.DataMember = "";
            foreach (var own in m_View.Columns.Cast<DataGridViewColumn>().Where(c => c.Tag is UltraGridColumn).ToList()) m_View.Columns.Remove(own);
            if (m_DataSource == null) { m_View.Columns.Clear(); return; }
            m_View.AutoGenerateColumns = true;
            if (BindingContext?[m_DataSource, m_DataMember] is CurrencyManager cm) { cm.ListChanged -= OnListChanging; cm.ListChanged += OnListChanging; }
            // Mono's DataGridView clears its DataMember when the source is set, so the member comes after it.
            m_View.DataSource = m_DataSource;
            m_View.DataMember = m_DataMember;
            // columns added to a bound data source later (UltraDataSource) reach the grid, as its schema change does
            if ((m_DataSource as IListSource)?.GetList() is DataView dv) { dv.Table.Columns.CollectionChanged -= OnSchemaChanged; dv.Table.Columns.CollectionChanged += OnSchemaChanged; }
        }

        private void OnSchemaChanged(object sender, CollectionChangeEventArgs e) { if (e.Action == CollectionChangeAction.Add) Rebind(); }

        // Mono's DataGridView, editing a cell of a row its list drops, stores that cell's value into the row that takes its place (or
        // fails to find the row when the list is emptied): the edit ends unstored before the grid follows the change
        private void OnListChanging(object sender, ListChangedEventArgs e)
        {
            if ((e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset) && m_View.IsCurrentCellInEditMode) m_View.CancelEdit();
        }

        internal DataView BoundView
        {
            get
            {
                object list = ListOf();
                if (list is DataView dv) return dv;
                if (list is BindingSource bs) return bs.List as DataView;
                return null;
            }
        }

        internal object ListOf()
        {
            if (m_DataSource == null) return null;
            var context = m_View.BindingContext ?? BindingContext;
            if (context != null)
                try { if (context[m_DataSource, m_DataMember] is CurrencyManager cm) return cm.List; } catch (ArgumentException) { }
            if (m_DataSource is DataTable t && string.IsNullOrEmpty(m_DataMember)) return t.DefaultView;
            if (m_DataSource is DataSet ds)
            {
                string name = string.IsNullOrEmpty(m_DataMember) ? (ds.Tables.Count > 0 ? ds.Tables[0].TableName : null) : m_DataMember;
                return name != null && ds.Tables.Contains(name) ? ds.Tables[name].DefaultView : null;
            }
            if (m_DataSource is BindingSource b && string.IsNullOrEmpty(m_DataMember)) return b.List;
            if (BindingContext != null)
                try { return (BindingContext[m_DataSource, m_DataMember] as CurrencyManager)?.List; } catch (ArgumentException) { }
            return m_DataSource as IList;
        }

        /// <summary>After binding: match the band's columns to the grid columns, apply the layout and raise the layout and row events.</summary>
        private void OnBound()
        {
            // Only one band ever reaches the DataGridView, which is flat. Child bands coming from
            // relations in the bound data are never shown as nested rows, unlike Infragistics,
            // which displays hierarchical bands.
            var band = DisplayLayout.Bands[0];
            if (m_DataMember != "" && DisplayLayout.Bands[m_DataMember] is UltraGridBand named && named != band)
            {
                DisplayLayout.Bands.List.Remove(named);
                DisplayLayout.Bands.List.Insert(0, named);
                band = named;
            }
            if (string.IsNullOrEmpty(band.Key)) band.Key = !string.IsNullOrEmpty(m_DataMember) ? m_DataMember : (ListOf() as DataView)?.Table?.TableName ?? "";
            foreach (DataGridViewColumn gc in m_View.Columns)
            {
                string key = string.IsNullOrEmpty(gc.DataPropertyName) ? gc.Name : gc.DataPropertyName;
                UltraGridColumn col = band.Columns.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
                if (col == null) { col = new UltraGridColumn(key); band.Columns.AddExisting(col); }
                col.GridColumn = gc;
            }
            ApplyLayout();
            foreach (var c in band.Columns) c.Push();
            bool first = !m_LayoutDone;
            if (first)
            {
                m_LayoutDone = true;
                InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
                ApplyLayout();
                foreach (var c in band.Columns) c.Push();
                band.ApplySort();
                // the band's own filters where it has any; else the bound view keeps its own
                if (band.ColumnFilters.All.Any(f => f.FilterConditions.Count > 0)) band.ApplyFilter();
            }
            OrderColumns(band);
            if (InitializeRow != null) foreach (var r in Rows.ToList()) InitializeRow(this, new InitializeRowEventArgs(r, !first));
        }

        /// <summary>Shows the columns in the band's order; a header's VisiblePosition, where set, decides.</summary>
        private void OrderColumns(UltraGridBand band)
        {
            var cols = band.Columns.Where(c => c.GridColumn != null && c.GridColumn.DataGridView == m_View).ToList();
            if (!cols.Any(c => c.Header.VisiblePosition >= 0)) return;
            var ordered = cols.Select((c, i) => new { c, key = c.Header.VisiblePosition >= 0 ? c.Header.VisiblePosition : i }).OrderBy(x => x.key).Select(x => x.c.GridColumn).ToList();
            foreach (DataGridViewColumn gc in m_View.Columns) if (!ordered.Contains(gc)) ordered.Add(gc);
            for (int pass = 0; pass < 3 && ordered.Where((c, i) => c.DisplayIndex != i).Any(); pass++)
                for (int i = 0; i < ordered.Count; i++) ordered[i].DisplayIndex = i;
        }

        internal void ApplyLayout()
        {
            var o = DisplayLayout.Override;
            var band = DisplayLayout.Bands[0];
            var bo = band.Override;
            m_View.ColumnHeadersVisible = band.ColHeadersVisible;
            m_View.RowHeadersVisible = o.RowSelectors != DefaultableBoolean.False && bo.RowSelectors != DefaultableBoolean.False;
            if (o.RowSelectorWidth > 0) m_View.RowHeadersWidth = Math.Max(4, o.RowSelectorWidth);
            bool noUpdate = o.AllowUpdate == DefaultableBoolean.False || bo.AllowUpdate == DefaultableBoolean.False;
            m_View.ReadOnly = noUpdate;
            m_View.AllowUserToDeleteRows = !(o.AllowDelete == DefaultableBoolean.False || bo.AllowDelete == DefaultableBoolean.False) && !noUpdate;
            var add = bo.AllowAddNew != AllowAddNew.Default ? bo.AllowAddNew : o.AllowAddNew;
            m_View.AllowUserToAddRows = add != AllowAddNew.Default && add != AllowAddNew.No && !noUpdate;
            m_View.AllowUserToOrderColumns = o.AllowColMoving != AllowColMoving.NotAllowed;
            // Only RowSelect and EditAndSelectText change behavior here. CellSelect, Edit and the
            // other CellClickAction values all give row-header selection and editing on keystroke
            // or F2, while Infragistics enters edit mode on a click when the action is Edit.
            var click = o.CellClickAction;
            var selection = click == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
            if (m_View.SelectionMode != selection) m_View.SelectionMode = selection;
            var edit = click == CellClickAction.EditAndSelectText ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditOnKeystrokeOrF2;
            if (m_View.EditMode != edit) m_View.EditMode = edit;
            // AutoFitStyle.ExtendLastColumn is treated like None in this stub, so the last column
            // does not stretch to fill the grid as it would in Infragistics.
            var fit = DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (m_View.AutoSizeColumnsMode != fit) m_View.AutoSizeColumnsMode = fit;
            foreach (DataGridViewColumn gc in m_View.Columns)
                gc.SortMode = DataGridViewColumnSortMode.Automatic;
            DisplayLayout.Appearance.ApplyTo(m_View.DefaultCellStyle, Font);
            if (!DisplayLayout.Appearance.BackColor.IsEmpty) m_View.BackgroundColor = DisplayLayout.Appearance.BackColor;
            o.CellAppearance.ApplyTo(m_View.DefaultCellStyle, Font);
            o.RowAppearance.ApplyTo(m_View.RowsDefaultCellStyle, Font);
            bo.RowAppearance.ApplyTo(m_View.RowsDefaultCellStyle, Font);
            o.HeaderAppearance.ApplyTo(m_View.ColumnHeadersDefaultCellStyle, Font);
            if (!o.ActiveRowAppearance.BackColor.IsEmpty) m_View.DefaultCellStyle.SelectionBackColor = o.ActiveRowAppearance.BackColor;
            if (!o.ActiveRowAppearance.ForeColor.IsEmpty) m_View.DefaultCellStyle.SelectionForeColor = o.ActiveRowAppearance.ForeColor;
            if (!bo.SelectedRowAppearance.BackColor.IsEmpty) m_View.DefaultCellStyle.SelectionBackColor = bo.SelectedRowAppearance.BackColor;
        }

        internal UltraGridRow RowOf(DataGridViewRow r)
        {
            if (r == null) return null;
            if (!m_Rows.TryGetValue(r, out var row)) m_Rows[r] = row = new UltraGridRow(this, r);
            return row;
        }

        internal UltraGridColumn ColumnOf(DataGridViewColumn gc)
        {
            foreach (var band in DisplayLayout.Bands) foreach (var c in band.Columns) if (c.GridColumn == gc) return c;
            var col = new UltraGridColumn(gc.Name) { GridColumn = gc };
            DisplayLayout.Bands[0].Columns.AddExisting(col);
            return col;
        }

        internal UltraGridCell CellAt(int rowIndex, int columnIndex)
        {
            if (rowIndex < 0 || columnIndex < 0 || rowIndex >= m_View.Rows.Count) return null;
            return RowOf(m_View.Rows[rowIndex]).Cells[ColumnOf(m_View.Columns[columnIndex])];
        }

        /// <summary>A column added by code to an unbound or bound grid gets its own DataGridView column.</summary>
        internal void SyncUnboundColumn(UltraGridColumn c)
        {
            if (c.Band == null || !c.Band.IsRoot || c.GridColumn != null) return;
            int i = m_View.Columns.Add(c.Key, c.Header.Caption);
            c.GridColumn = m_View.Columns[i];
            c.Push();
        }

        internal void ClearUnboundColumns()
        {
            foreach (DataGridViewColumn gc in m_View.Columns.Cast<DataGridViewColumn>().Where(x => string.IsNullOrEmpty(x.DataPropertyName)).ToList()) m_View.Columns.Remove(gc);
        }

        /// <summary>
        /// The hit test yields a single ContextElement holding the cell, row or column under the
        /// point, or a null context over empty space. Unlike Infragistics, there is no nested tree
        /// of cell, row and header elements to walk.
        /// </summary>
        internal UIElement ElementFromPoint(Point p)
        {
            var local = m_View.PointToClient(PointToScreen(p));
            var hit = m_View.HitTest(local.X, local.Y);
            object context = null;
            if (hit.RowIndex >= 0 && hit.ColumnIndex >= 0) context = CellAt(hit.RowIndex, hit.ColumnIndex);
            else if (hit.RowIndex >= 0) context = RowOf(m_View.Rows[hit.RowIndex]);
            else if (hit.ColumnIndex >= 0) context = ColumnOf(m_View.Columns[hit.ColumnIndex]);
            return new ContextElement(this, context);
        }

        private class ContextElement : UIElement
        {
            private readonly object m_Context;
            public ContextElement(Control c, object context) : base(c, context) { m_Context = context; }
            /// <summary>
            /// Calling ElementFromPoint on the returned element always gives back the element
            /// itself, whatever the point.
            /// </summary>
            public override UIElement ElementFromPoint(Point p) { return this; }
        }

        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var col = ColumnOf(m_View.Columns[e.ColumnIndex]);
            if (col.ValueList != null)
            {
                e.Value = col.ValueList.GetText(e.Value);
                e.FormattingApplied = true;
            }
            var row = RowOf(m_View.Rows[e.RowIndex]);
            if (row.HasAppearance) row.Appearance.ApplyTo(e.CellStyle, Font);
            var cell = row.Cells[col];
            if (cell.HasAppearance) cell.Appearance.ApplyTo(e.CellStyle, Font);
        }

        /// <summary>The edited text is about to be committed: let BeforeCellUpdate cancel the change; value-list texts go through CommitValueListText.</summary>
        private void View_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !m_View.IsCurrentCellInEditMode) return;
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (Convert.ToString(e.FormattedValue) == Convert.ToString(m_View.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue)) return;
            if (cell.Column.ValueList != null)
            {
                if (CommitValueListText(cell, Convert.ToString(e.FormattedValue))) e.Cancel = true;
                return;
            }
            object newValue = e.FormattedValue;
            Type t = m_View.Columns[e.ColumnIndex].ValueType;
            if (t != null && t != typeof(string) && t != typeof(object) && newValue is string s)
            {
                try { newValue = string.IsNullOrEmpty(s) ? (object)DBNull.Value : Convert.ChangeType(s, Nullable.GetUnderlyingType(t) ?? t, System.Globalization.CultureInfo.CurrentCulture); }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { }
            }
            if (BeforeCellUpdate != null)
            {
                var args = new BeforeCellUpdateEventArgs(cell, newValue);
                BeforeCellUpdate(this, args);
                if (args.Cancel)
                {
                    // keep the old value: refuse this commit, then put the old text back and leave edit mode
                    e.Cancel = true;
                    Action revert = () => { m_View.CancelEdit(); m_View.EndEdit(); };
                    if (IsHandleCreated) BeginInvoke(revert); else revert();
                }
            }
        }

        /// <summary>A value-list cell shows texts: the text the user typed is stored as its item's data value (BeforeCellUpdate may refuse it).</summary>
        private bool CommitValueListText(UltraGridCell cell, string text)
        {
            ValueListItem item = cell.Column.ValueList.ValueListItems.FirstOrDefault(i => i.DisplayText == text);
            if (item == null) return false;
            bool cancel = false;
            if (BeforeCellUpdate != null)
            {
                var args = new BeforeCellUpdateEventArgs(cell, item.DataValue);
                BeforeCellUpdate(this, args);
                cancel = args.Cancel;
            }
            var gc = cell.GridCell;
            Action store = () => { m_View.CancelEdit(); m_View.EndEdit(); if (!cancel) gc.Value = item.DataValue; };
            if (IsHandleCreated) BeginInvoke(store); else store();
            return true;
        }

        /// <summary>Row selectors show the row's position when the layout asks for row numbers.</summary>
        private void View_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (DisplayLayout.Override.RowSelectorNumberStyle != RowSelectorNumberStyle.VisibleIndex || !m_View.RowHeadersVisible) return;
            var r = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, m_View.RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), m_View.RowHeadersDefaultCellStyle.Font ?? Font, r, m_View.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>Layout settings made after binding take effect when the grid is refreshed.</summary>
        public override void Refresh()
        {
            if (m_LayoutDone) { ApplyLayout(); foreach (var c in DisplayLayout.Bands[0].Columns) c.Push(); }
            base.Refresh();
        }

        private void View_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            if ((e.Context & DataGridViewDataErrorContexts.Commit) == 0 || e.RowIndex < 0 || e.ColumnIndex < 0 || !m_View.IsCurrentCellInEditMode) return;
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell.Column.ValueList != null && m_View.EditingControl != null) CommitValueListText(cell, m_View.EditingControl.Text);
        }

        private void View_CurrentCellChanged(object sender, EventArgs e)
        {
            int r = m_View.CurrentCell == null ? -1 : m_View.CurrentCell.RowIndex;
            if (r == m_LastActiveRow) return;
            m_LastActiveRow = r;
            if (r >= 0) AfterRowActivate?.Invoke(this, EventArgs.Empty);
        }

        private void View_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex >= 0) DoubleClickCell?.Invoke(this, new DoubleClickCellEventArgs(CellAt(e.RowIndex, e.ColumnIndex)));
            DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(RowOf(m_View.Rows[e.RowIndex])));
        }

        private void View_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell.Column.Style == ColumnStyle.EditButton || cell.Column.Style == ColumnStyle.Button || m_View.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
                ClickCellButton?.Invoke(this, new CellEventArgs(cell));
        }

        private void View_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
            if (e.Button != MouseButtons.Left || m_MouseDownAt == Point.Empty || SelectionDrag == null) return;
            var d = SystemInformation.DragSize;
            if (Math.Abs(e.X - m_MouseDownAt.X) < d.Width && Math.Abs(e.Y - m_MouseDownAt.Y) < d.Height) return;
            m_MouseDownAt = Point.Empty;
            if (Selected.Rows.Count == 0) return;
            // The CancelEventArgs is not read after the handler runs, so setting Cancel has no
            // effect here, unlike Infragistics, where cancelling stops the selection drag.
            SelectionDrag(this, new CancelEventArgs());
        }

        /// <summary>Cells with ColumnStyle.EditButton get a button look when the user clicks them (DoubleClick also reaches ClickCellButton).</summary>
        protected override void OnLoad(EventArgs e) { base.OnLoad(e); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_Rows.Clear();
            base.Dispose(disposing);
        }
    }
}
