// Replaces Infragistics' controls: UltraGrid (Infragistics.Win.UltraWinGrid) as a control over the standard DataGridView.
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
    public enum Activation { AllowEdit, NoEdit, Disabled }
    public enum AllowAddNew { Default, No }
    public enum AllowColMoving { Default, NotAllowed }
    public enum AllowColSwapping { Default, NotAllowed }
    public enum AllowMultiCellOperation { Default, None }
    public enum AutoFitStyle { None, ResizeAllColumns }
    public enum CellClickAction { Default, RowSelect, EditAndSelectText }
    public enum ColumnAutoSizeMode { Default, WholeColumn }
    public enum ColumnStyle { Default, DropDownList, DropDownValidate, EditButton, Button }
    public enum FilterComparisionOperator { Equals }
    public enum HeaderClickAction { Default, SortMulti }
    public enum PerformAutoSizeType { None, VisibleRows }
    public enum RowFilterAction { Default, HideFilteredOutRows, DisableFilteredOutRows }
    public enum RowFilterMode { Default, AllRowsInBand }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Deferred, Immediate }
    public enum SelectType { Default, None }
    public enum SortIndicator { None, Ascending, Descending }
    public enum TabNavigation { NextCell, NextRowPageActiveCell }
    public enum UltraComboStyle { DropDown, DropDownList }
    public enum UltraGridAction { ExitEditMode, EnterEditMode }
    public enum ViewStyle { SingleBand }
    public enum ViewStyleBand { Vertical, OutlookGroupBy }
    public enum RowSelectorNumberStyle { None, VisibleIndex }
    public enum RowSelectorHeaderStyle { Default, None, ExtendFirstColumn }
    public enum EditAreaDisplayStyle { Default, DisplayText }

    public class ActivateableGridItemBase : Infragistics.Shared.SubObjectBase { }

    // Events
    public class InitializeLayoutEventArgs : EventArgs
    {
        internal InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; }
    }
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    public class InitializeRowEventArgs : EventArgs
    {
        internal InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
        public UltraGridRow Row { get; }
        public bool ReInitialize { get; }
    }
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    public class CellEventArgs : EventArgs
    {
        internal CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public class BeforeCellUpdateEventArgs : CancelEventArgs
    {
        internal BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) { Cell = cell; NewValue = newValue; }
        public UltraGridCell Cell { get; }
        public object NewValue { get; }
    }
    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);

    public class DoubleClickCellEventArgs : EventArgs
    {
        internal DoubleClickCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }
    public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);

    public class DoubleClickRowEventArgs : EventArgs
    {
        internal DoubleClickRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);

    public class UltraGridGroupByRow : UltraGridRow
    {
        internal UltraGridGroupByRow(UltraGrid grid, DataGridViewRow row, UltraGridColumn column, object value) : base(grid, row) { Column = column; Value = value; }
        public UltraGridColumn Column { get; }
        public object Value { get; }
        public string Description { get; set; }
    }

    public class InitializeGroupByRowEventArgs : EventArgs
    {
        internal InitializeGroupByRowEventArgs(UltraGridGroupByRow row) { Row = row; }
        public UltraGridGroupByRow Row { get; }
    }
    public delegate void InitializeGroupByRowEventHandler(object sender, InitializeGroupByRowEventArgs e);

    public class RowSelectedEventArgs : EventArgs
    {
        internal RowSelectedEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }
    public delegate void RowSelectedEventHandler(object sender, RowSelectedEventArgs e);

    // Layout objects
    public class UltraGridOverride
    {
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public AllowAddNew AllowAddNew { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean ActiveAppearancesEnabled { get; set; }
        public DefaultableBoolean SelectedAppearancesEnabled { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public int RowSelectorWidth { get; set; }
        public RowSelectorNumberStyle RowSelectorNumberStyle { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public int CellPadding { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public RowFilterAction RowFilterAction { get; set; }
        public RowFilterMode RowFilterMode { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
        public Appearance SelectedRowAppearance { get; set; } = new Appearance();
    }

    public class GroupByBox
    {
        public bool Hidden { get; set; } = true;
        public UIElementBorderStyle BorderStyle { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance BandLabelAppearance { get; set; } = new Appearance();
        public Appearance PromptAppearance { get; set; } = new Appearance();
    }

    public class BandsSerializer
    {
        private readonly UltraGridLayout m_Layout;
        internal BandsSerializer(UltraGridLayout layout) { m_Layout = layout; }
        public void Add(UltraGridBand band)
        {
            var bands = m_Layout.Bands.List;
            // a root band made on first access, before the designer's bands arrive, gives way to them
            if (bands.Count == 1 && bands[0].AutoCreated && bands[0].Columns.Count == 0) bands.Clear();
            m_Layout.Bands.Add(band);
        }
    }

    public class UltraGridLayout
    {
        private readonly UltraGrid m_Grid;
        internal UltraGridLayout(UltraGrid grid)
        {
            m_Grid = grid;
            Bands = new BandsCollection(this);
            BandsSerializer = new BandsSerializer(this);
        }
        internal UltraGrid Grid { get { return m_Grid; } }
        public BandsCollection Bands { get; }
        public BandsSerializer BandsSerializer { get; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ValueListsCollection ValueLists { get; } = new ValueListsCollection();
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public Appearance Appearance { get; set; } = new Appearance();
        private AutoFitStyle m_AutoFit;
        public AutoFitStyle AutoFitStyle { get { return m_AutoFit; } set { m_AutoFit = value; m_Grid?.ApplyLayout(); } }
        public DefaultableBoolean CaptionVisible { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public int MaxColScrollRegions { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public TabNavigation TabNavigation { get; set; }
        public UIElement UIElement { get { return new GridUIElement(m_Grid); } }

        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType type)
        {
            if (m_Grid != null && type != PerformAutoSizeType.None) m_Grid.View.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
    }

    /// <summary>Hit test over the grid: the context is the cell, row or column at the point.</summary>
    internal class GridUIElement : UIElement
    {
        private readonly UltraGrid m_Grid;
        public GridUIElement(UltraGrid grid) : base(grid, null) { m_Grid = grid; }
        public override UIElement ElementFromPoint(Point p) { return m_Grid.ElementFromPoint(p); }
    }

    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly List<UltraGridBand> m_Bands = new List<UltraGridBand>();
        private readonly UltraGridLayout m_Layout;
        internal BandsCollection(UltraGridLayout layout) { m_Layout = layout; }
        public int Count { get { EnsureRoot(); return m_Bands.Count; } }
        public UltraGridBand this[int index] { get { EnsureRoot(); return m_Bands[index]; } }
        public UltraGridBand this[string key] { get { return m_Bands.FirstOrDefault(b => b.Key == key); } }
        public void Add(UltraGridBand band) { band.Layout = m_Layout; m_Bands.Add(band); }
        public void Clear() { m_Bands.Clear(); }
        internal List<UltraGridBand> List { get { return m_Bands; } }
        private void EnsureRoot() { if (m_Bands.Count == 0) Add(new UltraGridBand("", -1) { AutoCreated = true }); }
        public IEnumerator<UltraGridBand> GetEnumerator() { EnsureRoot(); return m_Bands.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SortedColumnsCollection : List<UltraGridColumn>
    {
        private readonly UltraGridBand m_Band;
        internal SortedColumnsCollection(UltraGridBand band) { m_Band = band; }
        public int Add(UltraGridColumn column, bool descending)
        {
            column.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
            Remove(column); base.Add(column); m_Band.ApplySort();
            return Count - 1;
        }

        /// <summary>Sorts by the column; the grid shows no group rows, so a group-by column only sorts.</summary>
        public int Add(UltraGridColumn column, bool descending, bool groupBy) { return Add(column, descending); }
    }

    public class FilterCondition
    {
        internal FilterCondition(FilterComparisionOperator op, object value) { ComparisionOperator = op; CompareValue = value; }
        internal FilterComparisionOperator ComparisionOperator { get; }
        internal object CompareValue { get; }
    }

    public class ColumnFilter
    {
        internal ColumnFilter(UltraGridBand band, string key) { Key = key; FilterConditions = new FilterConditionsCollection(band); }
        internal string Key { get; }
        public FilterConditionsCollection FilterConditions { get; }
    }

    /// <summary>The conditions on one column; adding one filters the rows at once.</summary>
    public class FilterConditionsCollection : List<FilterCondition>
    {
        private readonly UltraGridBand m_Band;
        internal FilterConditionsCollection(UltraGridBand band) { m_Band = band; }
        public FilterCondition Add(FilterComparisionOperator op, object value)
        {
            var c = new FilterCondition(op, value);
            base.Add(c);
            m_Band.ApplyFilter();
            return c;
        }
    }

    public class ColumnFiltersCollection
    {
        private readonly UltraGridBand m_Band;
        private readonly Dictionary<string, ColumnFilter> m_Filters = new Dictionary<string, ColumnFilter>();
        internal ColumnFiltersCollection(UltraGridBand band) { m_Band = band; }
        public ColumnFilter this[string key] { get { if (!m_Filters.TryGetValue(key, out var f)) m_Filters[key] = f = new ColumnFilter(m_Band, key); return f; } }
        public ColumnFilter this[UltraGridColumn column] { get { return this[column.Key]; } }
        public void ClearAllFilters() { foreach (var f in m_Filters.Values) f.FilterConditions.Clear(); m_Band.ApplyFilter(); }
        internal IEnumerable<ColumnFilter> All { get { return m_Filters.Values; } }
    }

    public class UltraGridBand
    {
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key; ParentIndex = parentIndex;
            Columns = new ColumnsCollection(this);
            SortedColumns = new SortedColumnsCollection(this);
            ColumnFilters = new ColumnFiltersCollection(this);
        }
        internal UltraGridLayout Layout { get; set; }
        internal int ParentIndex { get; }
        internal bool AutoCreated { get; set; }
        public string Key { get; set; }
        public int Index { get { return Layout == null ? 0 : Layout.Bands.List.IndexOf(this); } }
        public ColumnsCollection Columns { get; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public SortedColumnsCollection SortedColumns { get; }
        public ColumnFiltersCollection ColumnFilters { get; }
        private bool m_ColHeaders = true;
        public bool ColHeadersVisible { get { return m_ColHeaders; } set { m_ColHeaders = value; Layout?.Grid?.ApplyLayout(); } }
        public int VisiblePosition { get; set; }
        internal bool Hidden { get; set; }

        public void ResetSortedColumns() { foreach (var c in SortedColumns) c.SortIndicator = SortIndicator.None; SortedColumns.Clear(); ApplySort(); }
        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType type) { Layout?.PerformAutoResizeColumns(sizeHiddenColumns, type); }

        internal bool IsRoot { get { return Index == 0; } }

        internal void ApplySort()
        {
            var grid = Layout?.Grid;
            if (grid == null || !IsRoot) return;
            var view = grid.BoundView;
            if (view == null) return;
            view.Sort = string.Join(", ", SortedColumns.Select(c => "[" + c.Key + "]" + (c.SortIndicator == SortIndicator.Descending ? " DESC" : "")));
        }

        internal void ApplyFilter()
        {
            var grid = Layout?.Grid;
            if (grid == null || !IsRoot) return;
            var view = grid.BoundView;
            if (view == null) return;
            var parts = new List<string>();
            foreach (var f in ColumnFilters.All)
                foreach (var c in f.FilterConditions)
                    parts.Add(FilterExpression(f.Key, c));
            view.RowFilter = string.Join(" AND ", parts);
        }

        private static string FilterExpression(string key, FilterCondition c)
        {
            string col = "[" + key + "]";
            if (c.CompareValue == null || c.CompareValue == DBNull.Value) return col + " IS NULL";
            if (c.CompareValue is bool b) return col + " = " + (b ? "true" : "false");
            string v = c.CompareValue is string s ? "'" + s.Replace("'", "''") + "'" : Convert.ToString(c.CompareValue, System.Globalization.CultureInfo.InvariantCulture);
            return col + " = " + v;
        }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> m_Columns = new List<UltraGridColumn>();
        private readonly UltraGridBand m_Band;
        internal ColumnsCollection(UltraGridBand band) { m_Band = band; }
        public int Count { get { return m_Columns.Count; } }
        public UltraGridColumn this[int index] { get { return m_Columns[index]; } }
        public UltraGridColumn this[string key]
        {
            get
            {
                var c = m_Columns.FirstOrDefault(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (c == null) throw new ArgumentException("Key not found: " + key, nameof(key));
                return c;
            }
        }
        public bool Exists(string key) { return m_Columns.Any(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public UltraGridColumn Add(string key) { return Add(key, key); }
        public UltraGridColumn Add(string key, string caption)
        {
            var c = new UltraGridColumn(key) { Band = m_Band };
            c.Header.Caption = caption;
            m_Columns.Add(c);
            m_Band.Layout?.Grid?.SyncUnboundColumn(c);
            return c;
        }
        internal void AddExisting(UltraGridColumn c) { c.Band = m_Band; m_Columns.Add(c); }
        public void AddRange(object[] columns) { foreach (UltraGridColumn c in columns) AddExisting(c); }
        public void Clear() { m_Columns.Clear(); m_Band.Layout?.Grid?.ClearUnboundColumns(); }
        public void Remove(UltraGridColumn c) { m_Columns.Remove(c); }
        public IEnumerator<UltraGridColumn> GetEnumerator() { return m_Columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraGridColumnHeader
    {
        private readonly UltraGridColumn m_Column;
        internal UltraGridColumnHeader(UltraGridColumn column) { m_Column = column; }
        private string m_Caption;
        public string Caption { get { return m_Caption ?? m_Column.Key; } set { m_Caption = value; m_Column.Push(); } }
        private int m_Pos = -1;
        public int VisiblePosition { get { return m_Pos; } set { m_Pos = value; m_Column.Push(); } }
        public Appearance Appearance { get; set; } = new Appearance();
        internal UltraGridColumn Column { get { return m_Column; } }
    }

    public class UltraGridColumn : Infragistics.Shared.SubObjectBase
    {
        public UltraGridColumn(string key) { Key = key; Header = new UltraGridColumnHeader(this); }
        public UltraGridColumn(string key, int index, int valueListId) : this(key) { }
        internal UltraGridColumn(string key, int index, bool unbound) : this(key) { }
        internal DataGridViewColumn GridColumn { get; set; }
        public string Key { get; set; }
        public UltraGridBand Band { get; internal set; }
        public int Index { get { return Band == null ? -1 : Band.Columns.ToList().IndexOf(this); } }
        public UltraGridColumnHeader Header { get; }
        private bool m_Hidden;
        public bool Hidden { get { return m_Hidden; } set { m_Hidden = value; Push(); } }
        private int m_Width;
        public int Width { get { return GridColumn != null ? GridColumn.Width : m_Width; } set { m_Width = value; Push(); } }
        private Activation m_Activation;
        public Activation CellActivation { get { return m_Activation; } set { m_Activation = value; Push(); } }
        public Appearance CellAppearance { get; set; } = new Appearance();
        public ColumnStyle Style { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        private ValueList m_ValueList;
        public ValueList ValueList
        {
            get { return m_ValueList; }
            set
            {
                if (m_ValueList != null) m_ValueList.ValueListItems.Changed -= OnValueListChanged;
                m_ValueList = value;
                if (value != null) value.ValueListItems.Changed += OnValueListChanged;
                Push();
            }
        }
        private void OnValueListChanged(object sender, EventArgs e) { Push(); }
        public string Format { get; set; }
        public object Editor { get; set; }
        public SortIndicator SortIndicator { get; set; }
        public Type DataType { get { return GridColumn?.ValueType; } }

        /// <summary>Writes the settings onto the DataGridView column the band is shown with.</summary>
        internal void Push()
        {
            var gc = GridColumn;
            if (gc == null) return;
            gc.Visible = !m_Hidden;
            if (m_Width > 0) gc.Width = m_Width;
            gc.HeaderText = Header.Caption;
            gc.ReadOnly = m_Activation != Activation.AllowEdit;
            if (Header.VisiblePosition >= 0 && gc.DataGridView != null && Header.VisiblePosition < gc.DataGridView.Columns.Count) gc.DisplayIndex = Header.VisiblePosition;
            if (!string.IsNullOrEmpty(Format) && !Format.Contains("{")) gc.DefaultCellStyle.Format = Format;
            CellAppearance.ApplyTo(gc.DefaultCellStyle, gc.DataGridView?.Font);
        }

    }

    public class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }
        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }
        internal DataGridViewCell GridCell { get { var gc = Column.GridColumn; return gc == null || Row.GridRow.Index < 0 && Row.GridRow.DataGridView != null ? null : Row.GridRow.Cells[gc.Index]; } }
        public object Value
        {
            get { var c = GridCell; return c == null ? null : c.Value; }
            set { var c = GridCell; if (c != null) c.Value = value; }
        }
        public string Text
        {
            get
            {
                var c = GridCell;
                if (c == null) return "";
                if (c.IsInEditMode && c.DataGridView.EditingControl != null) return c.DataGridView.EditingControl.Text;
                if (Column.ValueList != null) return Column.ValueList.GetText(c.Value);
                return Convert.ToString(c.FormattedValue);
            }
        }
        private Appearance m_Appearance;
        public Appearance Appearance { get { if (m_Appearance == null) m_Appearance = new Appearance(); return m_Appearance; } set { m_Appearance = value; } }
        internal bool HasAppearance { get { return m_Appearance != null; } }
        public object Tag { get; set; }
        public bool IsInEditMode { get { var c = GridCell; return c != null && c.IsInEditMode; } }
        internal Activation Activation { get; set; }
        public ColumnStyle StyleResolved { get { return Column.Style; } }
        public void Activate() { var c = GridCell; if (c != null) c.DataGridView.CurrentCell = c; }
    }

    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly UltraGridRow m_Row;
        private readonly Dictionary<UltraGridColumn, UltraGridCell> m_Cells = new Dictionary<UltraGridColumn, UltraGridCell>();
        internal CellsCollection(UltraGridRow row) { m_Row = row; }
        public UltraGridCell this[UltraGridColumn column] { get { if (!m_Cells.TryGetValue(column, out var c)) m_Cells[column] = c = new UltraGridCell(m_Row, column); return c; } }
        public UltraGridCell this[string key] { get { return this[m_Row.Band.Columns[key]]; } }
        public UltraGridCell this[int index] { get { return this[m_Row.Band.Columns[index]]; } }
        public int Count { get { return m_Row.Band.Columns.Count; } }
        public bool Exists(string key) { return m_Row.Band.Columns.Exists(key); }
        internal IEnumerable<UltraGridCell> Created { get { return m_Cells.Values; } }
        public IEnumerator<UltraGridCell> GetEnumerator() { return m_Row.Band.Columns.Select(c => this[c]).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraGridRow
    {
        private readonly UltraGrid m_Grid;
        internal UltraGridRow(UltraGrid grid, DataGridViewRow row) { m_Grid = grid; GridRow = row; Cells = new CellsCollection(this); }
        internal DataGridViewRow GridRow { get; }
        public UltraGridBand Band { get { return m_Grid.DisplayLayout.Bands[0]; } }
        public CellsCollection Cells { get; }
        public int Index { get { return GridRow.Index; } }
        public object ListObject { get { return GridRow.DataBoundItem; } }
        private Appearance m_Appearance;
        public Appearance Appearance { get { if (m_Appearance == null) m_Appearance = new Appearance(); return m_Appearance; } set { m_Appearance = value; m_Grid.View.InvalidateRow(GridRow.Index); } }
        internal bool HasAppearance { get { return m_Appearance != null; } }
        public bool Selected { get { return GridRow.Selected; } set { GridRow.Selected = value; } }
        public bool Hidden { get { return !GridRow.Visible; } set { SetVisible(!value); } }

        // The row at the binding's position can't be hidden; a sole bound row stays shown.
        private void SetVisible(bool visible)
        {
            DataGridView v = GridRow.DataGridView;
            CurrencyManager cm = !visible && v?.DataSource != null && v.BindingContext != null ? v.BindingContext[v.DataSource, v.DataMember] as CurrencyManager : null;
            if (cm == null || cm.Position != GridRow.Index) { GridRow.Visible = visible; return; }
            // The position moves to another row first (a visible one if there is).
            DataGridViewRow other = v.Rows.Cast<DataGridViewRow>().Where(r => r.Index != GridRow.Index && !r.IsNewRow).OrderBy(r => r.Visible ? 0 : 1).FirstOrDefault();
            if (other == null) return;
            if (v.CurrentRow?.Index == GridRow.Index) v.CurrentCell = null;
            cm.Position = other.Index;
            GridRow.Visible = visible;
        }
        public int Height { get { return GridRow.Height; } set { GridRow.Height = value; } }
        public bool Expanded { get; set; }
        public void ExpandAll() { Expanded = true; }
        public object Tag { get; set; }
        public bool Activate()
        {
            if (GridRow.Index < 0) return false;
            var col = m_Grid.View.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
            // Mono's DataGridView fails scrolling to a row when it is too low to show one whole row.
            try { if (col != null) m_Grid.View.CurrentCell = GridRow.Cells[col.Index]; }
            catch (ArgumentOutOfRangeException) when (m_Grid.View.DisplayedRowCount(false) == 0) { }
            return true;
        }
        public bool Delete() { return Delete(true); }
        public bool Delete(bool displayPrompt)
        {
            if (GridRow.IsNewRow || GridRow.DataGridView == null) return false;
            GridRow.DataGridView.Rows.Remove(GridRow);
            return true;
        }
        public bool Update() { m_Grid.UpdateData(); return true; }
        public void Refresh() { if (GridRow.Index >= 0) m_Grid.View.InvalidateRow(GridRow.Index); }
    }

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid m_Grid;
        internal RowsCollection(UltraGrid grid) { m_Grid = grid; }
        public int Count { get { return m_Grid.View.Rows.Count - (m_Grid.View.AllowUserToAddRows ? 1 : 0); } }
        public UltraGridRow this[int index] { get { return m_Grid.RowOf(m_Grid.View.Rows[index]); } }
        public UltraGridBand Band { get { return m_Grid.DisplayLayout.Bands[0]; } }
        /// <summary>Moves a row to another position in the bound list (DataTable rows are copied over).</summary>
        public void Move(UltraGridRow row, int index)
        {
            if (row == null || index < 0 || index >= Count) return;
            if (row.ListObject is DataRowView drv)
            {
                DataTable t = drv.Row.Table;
                DataRow copy = t.NewRow();
                copy.ItemArray = drv.Row.ItemArray;
                int from = t.Rows.IndexOf(drv.Row);
                t.Rows.Remove(drv.Row);
                t.Rows.InsertAt(copy, Math.Min(index, t.Rows.Count));
                if (from < 0) return;
            }
            else if (m_Grid.View.DataSource == null)
            {
                var r = row.GridRow;
                m_Grid.View.Rows.Remove(r);
                m_Grid.View.Rows.Insert(index, r);
            }
            else if (m_Grid.ListOf() is IList list && !list.IsReadOnly && !list.IsFixedSize)
            {
                object o = row.ListObject;
                list.Remove(o); list.Insert(index, o);
                m_Grid.View.Refresh();
            }
        }
        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            foreach (DataGridViewRow r in m_Grid.View.Rows)
                if (!r.IsNewRow) yield return m_Grid.RowOf(r);
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid m_Grid;
        internal SelectedRowsCollection(UltraGrid grid) { m_Grid = grid; }
        private List<UltraGridRow> Items
        {
            get
            {
                var rows = m_Grid.View.SelectedRows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).OrderBy(r => r.Index).Select(r => m_Grid.RowOf(r)).ToList();
                if (rows.Count == 0 && m_Grid.View.SelectionMode != DataGridViewSelectionMode.FullRowSelect)
                    rows = m_Grid.View.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Where(r => !r.IsNewRow).Distinct().OrderBy(r => r.Index).Select(r => m_Grid.RowOf(r)).ToList();
                return rows;
            }
        }
        public int Count { get { return Items.Count; } }
        public UltraGridRow this[int index] { get { return Items[index]; } }
        public void Clear() { m_Grid.View.ClearSelection(); }
        public void Add(UltraGridRow row) { row.GridRow.Selected = true; }
        public IEnumerator<UltraGridRow> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Selected
    {
        internal Selected(UltraGrid grid) { Rows = new SelectedRowsCollection(grid); }
        public SelectedRowsCollection Rows { get; }
    }

    public class RowScrollRegion
    {
        private readonly UltraGrid m_Grid;
        internal RowScrollRegion(UltraGrid grid) { m_Grid = grid; }
        public void Scroll(RowScrollAction action)
        {
            var v = m_Grid.View;
            if (v.Rows.Count == 0) return;
            int first = Math.Max(0, v.FirstDisplayedScrollingRowIndex);
            int target = first;
            switch (action)
            {
                case RowScrollAction.LineUp: target = first - 1; break;
                case RowScrollAction.LineDown: target = first + 1; break;
            }
            target = Math.Max(0, Math.Min(v.Rows.Count - 1, target));
            try { v.FirstDisplayedScrollingRowIndex = target; } catch (InvalidOperationException) { }
        }
    }

    public enum RowScrollAction { LineUp, LineDown }
}
