/*
 * Editor controls for template records, built on WinForms binding. DataBindingMethod holds the
 * object being edited and exposes its entity record. TemplateEditor shows that record in a
 * property grid, tracks whether the user changed it, and forwards its navigator's current, add,
 * delete and error events with the binding and its item attached. TemplateColumnEditor splits the
 * detail area between that grid and a list of the column's data source values. BaseGridEditor
 * wraps a DataGridView over its own BindingSource and turns context menu picks and up/down buttons
 * into numbered events; the control itself adds, deletes or moves no rows for these commands.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan.UI
{
    /// <summary>Binds one business object (DataItem) of a database to an editor.</summary>
    public class DataBindingMethod
    {
        /// <summary>
        /// Written only through DataItem, so every change raises DataItemChanged.
        /// </summary>
        private object m_dataItem;

        public DataBindingMethod(TORLATIX.WinCan.Database.Database database, string dataMember)
        {
            Database = database;
            DataMember = dataMember;
        }

        public TORLATIX.WinCan.Database.Database Database { get; private set; }
        public string DataMember { get; private set; }

        public event EventHandler DataItemChanged;

        public object DataItem
        {
            get { return m_dataItem; }
            // Raises the event on every assignment, even when the same object is set again;
            // copying the handler first keeps a concurrent unsubscription from causing a null
            // call.
            set { m_dataItem = value; var h = DataItemChanged; if (h != null) h(this, EventArgs.Empty); }
        }

        /// <summary>The entity behind DataItem (the item itself when it is no business object).</summary>
        public object Record
        {
            // Unwraps BaseObjects to their Record; any other value, null included, is handed back
            // unchanged.
            get { var b = m_dataItem as BaseObjects; return b != null ? b.Record : m_dataItem; }
        }
    }

    /// <summary>The data bindings of a content editor.</summary>
    public class DataBindingSource : List<DataBindingMethod>
    {
    }

    public class DataBindingEventArgs : EventArgs
    {
        /// <summary>
        /// Captures the item at the time of the event; later changes to the binding's DataItem do
        /// not alter it.
        /// </summary>
        public DataBindingEventArgs(DataBindingMethod binding, object dataItem)
        {
            Binding = binding;
            DataItem = dataItem;
        }

        public DataBindingMethod Binding { get; private set; }
        public object DataItem { get; private set; }
    }

    /// <summary>A command of a grid editor's context menu: 1 add, 2 insert, 3 delete, 4..7 the special commands.</summary>
    public class ContextMenuArgs : EventArgs
    {
        /// <summary>
        /// The number is the 1-based position in BaseGridEditor's menu items, so 4 to 7 match
        /// ControlsSpecial1 to ControlsSpecial4.
        /// </summary>
        public ContextMenuArgs(int contextItem) { ContextItem = contextItem; }
        public int ContextItem { get; private set; }
    }

    /// <summary>A request to move a grid row: Direction 1 up, 2 down; Index the row, DataItem its record.</summary>
    public class RowMoveArgs : EventArgs
    {
        /// <summary>
        /// Index is the binding source's Position when the button was pressed; unlike the other two
        /// values, it has a public setter.
        /// </summary>
        public RowMoveArgs(int direction, int index, object dataItem)
        {
            Direction = direction;
            Index = index;
            DataItem = dataItem;
        }

        public int Direction { get; private set; }
        public int Index { get; set; }
        public object DataItem { get; private set; }
    }

    /// <summary>
    /// Edits the record of one business object: a navigator over the objects to choose from and a
    /// property list of the record's columns.
    /// </summary>
    public class TemplateEditor : UserControl
    {
        /// <summary>
        /// Feeds only the navigator; the property grid gets its object through DataBinding instead.
        /// </summary>
        private readonly BindingSource m_navigatorSource = new BindingSource();
        private readonly BindingNavigator m_navigator;
        protected readonly PropertyGrid m_properties = new PropertyGrid();
        protected readonly Panel m_detail = new Panel();
        private DataBindingMethod m_dataBinding;
        private List<NavigatorObjects> m_navigatorList;
        /// <summary>
        /// True while the editor itself sets the grid's object, so those changes are not counted as
        /// user edits.
        /// </summary>
        private bool m_updating;

        public event EventHandler<DataBindingEventArgs> Navigator_CurrentChanged;
        public event EventHandler<DataBindingEventArgs> Navigator_AddingNew;
        public event EventHandler<DataBindingEventArgs> Navigator_Delete;
        public event EventHandler<DataBindingEventArgs> Navigator_DataError;

        public TemplateEditor()
        {
            // Starts hidden until NavigatorVisible is set; the true argument adds the standard
            // buttons, including the AddNewItem and DeleteItem used by AllowNew and AllowDelete.
            m_navigator = new BindingNavigator(true) { Dock = DockStyle.Top, BindingSource = m_navigatorSource, Visible = false };
            m_navigatorSource.CurrentChanged += (s, e) => Raise(Navigator_CurrentChanged);
            // The AddingNewEventArgs are not passed on, so Navigator_AddingNew handlers cannot
            // supply the new object.
            m_navigatorSource.AddingNew += (s, e) => { PerformAddingNew(s, e); };
            m_navigatorSource.DataError += (s, e) => Raise(Navigator_DataError);
            // Navigator_Delete carries DataBinding's item, not the navigator's current row.
            m_navigator.DeleteItem.Click += (s, e) => Raise(Navigator_Delete);
            m_properties.Dock = DockStyle.Fill;
            m_properties.ToolbarVisible = false;
            m_properties.HelpVisible = false;
            m_properties.PropertySort = PropertySort.Alphabetical;
            // Only user edits set Modfied; within this class it is cleared only by
            // UpdateControls(true).
            m_properties.PropertyValueChanged += (s, e) => { if (!m_updating) Modfied = true; };
            m_detail.Dock = DockStyle.Fill;
            m_detail.Controls.Add(m_properties);
            Controls.Add(m_detail);
            Controls.Add(m_navigator);
        }

        private void Raise(EventHandler<DataBindingEventArgs> handler)
        {
            // Each event gets fresh args holding the binding and its item at that moment; with no
            // binding, both are null.
            if (handler != null) handler(this, new DataBindingEventArgs(m_dataBinding, m_dataBinding == null ? null : m_dataBinding.DataItem));
        }

        #region properties
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SystemDatabase SystemDatabase { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserDatabase UserDatabase { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetaDatabase MetaDatabase { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CatalogDatabase CatalogDatabase { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TORLATIX.WinCan.Business.Project CurrentProject { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseObjects CurrentObject { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseObjects PreviousObject { get; set; }
        [DefaultValue(true)]
        public bool AllowNew { get { return m_navigator.AddNewItem.Enabled; } set { m_navigator.AddNewItem.Enabled = value; } }
        [DefaultValue(true)]
        public bool AllowDelete { get { return m_navigator.DeleteItem.Enabled; } set { m_navigator.DeleteItem.Enabled = value; } }
        [DefaultValue(false)]
        public bool NavigatorVisible { get { return m_navigator.Visible; } set { m_navigator.Visible = value; } }
        [DefaultValue(false)]
        public bool ToolStripVisible { get { return m_properties.ToolbarVisible; } set { m_properties.ToolbarVisible = value; } }
        /// <summary>True when the record was changed since it was shown or saved.</summary>
        [DefaultValue(false)]
        public bool Modfied { get; set; }
        /// <summary>True once the editor's controls and handlers are set up.</summary>
        [DefaultValue(false), Browsable(false)]
        public new bool Created { get; set; }

        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataBindingMethod DataBinding
        {
            get { return m_dataBinding; }
            set { m_dataBinding = value; }
        }

        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<NavigatorObjects> NavigatorSource
        {
            get { return m_navigatorList; }
            // A null list binds the source to the NavigatorObjects type, giving the navigator an
            // item type but no rows.
            set { m_navigatorList = value; m_navigatorSource.DataSource = (object)value ?? typeof(NavigatorObjects); }
        }
        #endregion

        /// <summary>Prepares the editor for the records of the given template and program view.</summary>
        public virtual void CreateControls(Guid template, Guid progView)
        {
            // The base version only clears the grid and ignores both ids.
            ClearInputs();
        }

        public void ShowControls(bool visible)
        {
            // Hides the whole detail area, including anything a subclass placed in it, such as the
            // column editor's split view.
            m_detail.Visible = visible;
        }

        /// <summary>Shows the record of DataBinding.DataItem; reset clears the modified flag.</summary>
        public virtual void UpdateControls(bool reset)
        {
            // The flag covers the assignments below; finally clears it even if setting the object
            // throws.
            m_updating = true;
            try
            {
                m_properties.SelectedObject = m_dataBinding == null ? null : m_dataBinding.Record;
                // Showing A and then B leaves PreviousObject A and CurrentObject B; an item that
                // is not a BaseObjects makes CurrentObject null while the grid still shows it.
                PreviousObject = CurrentObject;
                CurrentObject = m_dataBinding == null ? null : m_dataBinding.DataItem as BaseObjects;
            }
            finally { m_updating = false; }
            // Without reset, a pending modified flag survives a switch to another record.
            if (reset) Modfied = false;
        }

        /// <summary>Ends editing: the values shown are in the record.</summary>
        public virtual void UpdateData()
        {
            // Only redraws from the record; the grid writes each accepted value into the record
            // itself.
            m_properties.Refresh();
        }

        public virtual void ClearInputs()
        {
            m_updating = true;
            m_properties.SelectedObject = null;
            // Leaves Modfied as it was.
            m_updating = false;
        }

        public void PerformAddingNew(object sender, AddingNewEventArgs e)
        {
            Raise(Navigator_AddingNew);
        }
    }

    /// <summary>Edits a system (SYSCOL) or project (USRCOL) column of a template, with an expert mode showing every field.</summary>
    public class TemplateColumnEditor : TemplateEditor
    {
        /// <summary>
        /// Public; its splitter moves are forwarded as TemplateColumnEditor_SplitterMoved.
        /// </summary>
        public readonly SplitContainer splitDetail = new SplitContainer();
        private readonly ListBox m_listItems = new ListBox();
        private bool m_expertMode;

        public event EventHandler<SplitterEventArgs> TemplateColumnEditor_SplitterMoved;

        public TemplateColumnEditor()
        {
            splitDetail.Dock = DockStyle.Fill;
            splitDetail.Orientation = Orientation.Horizontal;
            splitDetail.SplitterMoved += (s, e) => { var h = TemplateColumnEditor_SplitterMoved; if (h != null) h(this, e); };
            // Moves the property grid from the detail panel into the top half; the bottom half
            // holds the value list.
            m_detail.Controls.Remove(m_properties);
            splitDetail.Panel1.Controls.Add(m_properties);
            m_listItems.Dock = DockStyle.Fill;
            splitDetail.Panel2.Controls.Add(m_listItems);
            m_detail.Controls.Add(splitDetail);
        }

        /// <summary>1: system columns (SYSCOL), 2: project columns (USRCOL).</summary>
        [DefaultValue(0)]
        public int ContainsType { get; set; }
        [DefaultValue(true)]
        public bool ExpertMode
        {
            get { return m_expertMode; }
            // Sorts the grid alphabetically in expert mode and by category otherwise.
            set { m_expertMode = value; m_properties.PropertySort = value ? PropertySort.Alphabetical : PropertySort.Categorized; }
        }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ProgView { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SysTemplate { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<SYSCOL> SysColumns { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<USRCOL> UsrColumns { get; set; }

        /// <summary>Switches expert mode and hands back the new state.</summary>
        public bool ToggleExpertMode()
        {
            // Goes through the property so the grid's sort order changes too.
            ExpertMode = !ExpertMode;
            return ExpertMode;
        }

        /// <summary>Lists the value list (data source) of the column shown; reload forces a new read.</summary>
        public void FillListItemGrid(bool reload)
        {
            // Clearing first means that with no binding, no record or no data source, the list
            // ends up empty.
            m_listItems.Items.Clear();
            var record = DataBinding == null ? null : DataBinding.Record;
            if (record == null) return;
            // Looked up by name through reflection, so any record with a COL_DataSource property
            // works; a missing property or a non-string value yields an empty list.
            var prop = record.GetType().GetProperty("COL_DataSource");
            string source = prop == null ? null : prop.GetValue(record, null) as string;
            if (!string.IsNullOrEmpty(source))
                foreach (string item in source.Split(new[] { ';', '|', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    m_listItems.Items.Add(item.Trim());
        }

        public virtual void PerformKey(object sender, KeyEventArgs e)
        {
            // Not attached to any key event here, so a host must route key events to it; marking
            // the key handled stops further processing.
            if (e.KeyCode == Keys.F12) { ToggleExpertMode(); e.Handled = true; }
        }
    }

    /// <summary>
    /// A grid over a BindingSource with a context menu (add, insert, delete and up to four special commands)
    /// and optional row reordering.
    /// </summary>
    public class BaseGridEditor : UserControl
    {
        private readonly BindingSource m_binding = new BindingSource();
        private readonly DataGridView m_grid = new DataGridView();
        private readonly BindingNavigator m_navigator;
        private readonly ContextMenuStrip m_menu = new ContextMenuStrip();
        /// <summary>
        /// Add, Insert and Delete, then four special commands; the array index plus one is the
        /// ContextItem number.
        /// </summary>
        private readonly ToolStripMenuItem[] m_items = new ToolStripMenuItem[7];
        private readonly ToolStrip m_reorder = new ToolStrip();
        private bool m_enableReorder;

        public new event DataGridViewDataErrorEventHandler DataError;
        public event DataGridViewRowsAddedEventHandler RowsAdded;
        public event DataGridViewRowsRemovedEventHandler RowsRemoved;
        public event DataGridViewRowPrePaintEventHandler RowPrePaint;
        public event AddingNewEventHandler AddingNew;
        public event EventHandler CurrentChanged;
        public event EventHandler PositionChanged;
        public event EventHandler<ContextMenuArgs> ContextMenuClick;
        public event EventHandler<RowMoveArgs> RowMove;
        public event EventHandler EnableReorderChanged;

        public BaseGridEditor()
        {
            m_grid.Dock = DockStyle.Fill;
            // Columns are not generated from the data, so they must be added to Grid.
            m_grid.AutoGenerateColumns = false;
            m_grid.AllowUserToAddRows = false;
            m_grid.AllowUserToDeleteRows = false;
            m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_grid.MultiSelect = false;
            m_grid.AllowDrop = true;
            m_grid.DataSource = m_binding;
            // Mono's grid maps its columns to the list's properties only when bound: bind anew when the list changes.
            m_binding.DataSourceChanged += (s, e) => { m_grid.DataSource = null; m_grid.DataSource = m_binding; };
            m_grid.ContextMenuStrip = m_menu;
            // This handler is always attached and clears ThrowException, so errors are swallowed
            // when PerformEvents is false or no DataError handler is set.
            m_grid.DataError += (s, e) => { e.ThrowException = false; if (PerformEvents && DataError != null) DataError(this, e); };
            // While PerformEvents is false, these grid and binding events are dropped, not queued;
            // RowPrePaint is always forwarded.
            m_grid.RowsAdded += (s, e) => { if (PerformEvents && RowsAdded != null) RowsAdded(this, e); };
            m_grid.RowsRemoved += (s, e) => { if (PerformEvents && RowsRemoved != null) RowsRemoved(this, e); };
            m_grid.RowPrePaint += (s, e) => { if (RowPrePaint != null) RowPrePaint(this, e); };
            m_grid.DragOver += (s, e) => e.Effect = DragDropEffects.Move;
            // Drops are accepted as moves, and OnDragDrop raises this control's own DragDrop
            // event, leaving the reordering to its handlers.
            m_grid.DragDrop += (s, e) => OnDragDrop(e);
            m_binding.AddingNew += (s, e) => { if (PerformEvents && AddingNew != null) AddingNew(this, e); };
            // The sender is the binding source, as the editors' handlers read it (and pass Binding themselves).
            m_binding.CurrentChanged += (s, e) => { if (PerformEvents && CurrentChanged != null) CurrentChanged(s, e); };
            m_binding.PositionChanged += (s, e) => { if (PerformEvents && PositionChanged != null) PositionChanged(this, e); };

            string[] texts = { "Add", "Insert", "Delete", "", "", "", "" };
            for (int i = 0; i < m_items.Length; i++)
            {
                // Copied on each pass because the for variable is shared, so each click closure
                // reports its own number from 1 to 7.
                int item = i + 1;
                // Only the three fixed texts go through translation; empty slots stay empty so the
                // Opening handler can hide them.
                m_items[i] = new ToolStripMenuItem(texts[i].Length > 0 ? TORLATIX.Core.Translation.Txt("BaseGridEditor", texts[i], texts[i]) : "");
                m_items[i].Click += (s, e) => { var h = ContextMenuClick; if (h != null) h(this, new ContextMenuArgs(item)); };
                // The separator goes in before the first special item.
                if (i == 3) m_menu.Items.Add(new ToolStripSeparator());
                m_menu.Items.Add(m_items[i]);
            }
            // Visibility is decided each time the menu opens, so ControlsSpecial texts set later
            // take effect; the separator is not hidden with them.
            m_menu.Opening += (s, e) => { for (int i = 3; i < 7; i++) m_items[i].Visible = m_items[i].Text.Length > 0; };

            var up = new ToolStripButton("▲") { ToolTipText = TORLATIX.Core.Translation.Txt("BaseGridEditor", "Up", "Move up") };
            var down = new ToolStripButton("▼") { ToolTipText = TORLATIX.Core.Translation.Txt("BaseGridEditor", "Down", "Move down") };
            // 1 is up and 2 is down, matching RowMoveArgs.Direction.
            up.Click += (s, e) => Move(1);
            down.Click += (s, e) => Move(2);
            m_reorder.Items.Add(up);
            m_reorder.Items.Add(down);
            m_reorder.Dock = DockStyle.Top;
            m_reorder.GripStyle = ToolStripGripStyle.Hidden;
            m_reorder.Visible = false;
            // Shares m_binding, so the grid, the navigator and Binding all move the same Position.
            m_navigator = new BindingNavigator(true) { Dock = DockStyle.Bottom, BindingSource = m_binding, Visible = false };
            // Controls added later dock first, so the grid fills the space the top toolbar and
            // bottom navigator leave.
            Controls.Add(m_grid);
            Controls.Add(m_reorder);
            Controls.Add(m_navigator);
        }

        private void Move(int direction)
        {
            // With no current item, for example in an empty list, no event is raised; the control
            // reorders nothing itself, so RowMove handlers must move the item in the list.
            if (m_binding.Current == null) return;
            var h = RowMove;
            if (h != null) h(this, new RowMoveArgs(direction, m_binding.Position, m_binding.Current));
        }

        [Browsable(false)]
        public DataGridView Grid { get { return m_grid; } }
        [Browsable(false)]
        public BindingSource Binding { get { return m_binding; } }

        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource { get { return m_binding.DataSource; } set { m_binding.DataSource = value; } }
        [DefaultValue(true)]
        public bool PerformEvents { get; set; } = true;
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EventHandler AdvancedList_SelectedIndexChanged { get; set; }
        /// <summary>Indexes of the columns drawn as buttons.</summary>
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] ButtonCells { get; set; }
        [DefaultValue(false)]
        public bool CellReadOnly { get { return m_grid.ReadOnly; } set { m_grid.ReadOnly = value; } }
        [DefaultValue(true)]
        public bool ControlsAddAllowed { get { return m_items[0].Enabled; } set { m_items[0].Enabled = value; } }
        [DefaultValue(true)]
        public bool ControlsInsertAllowed { get { return m_items[1].Enabled; } set { m_items[1].Enabled = value; } }
        [DefaultValue(true)]
        public bool ControlsDeleteAllowed { get { return m_items[2].Enabled; } set { m_items[2].Enabled = value; } }
        [DefaultValue("")]
        public string ControlsSpecial1 { get { return m_items[3].Text; } set { m_items[3].Text = value ?? ""; } }
        [DefaultValue("")]
        public string ControlsSpecial2 { get { return m_items[4].Text; } set { m_items[4].Text = value ?? ""; } }
        [DefaultValue("")]
        public string ControlsSpecial3 { get { return m_items[5].Text; } set { m_items[5].Text = value ?? ""; } }
        [DefaultValue("")]
        public string ControlsSpecial4 { get { return m_items[6].Text; } set { m_items[6].Text = value ?? ""; } }
        [DefaultValue(false)]
        public bool GridAddAllowed { get { return m_grid.AllowUserToAddRows; } set { m_grid.AllowUserToAddRows = value; } }
        [DefaultValue(false)]
        public bool GridDeletellowed { get { return m_grid.AllowUserToDeleteRows; } set { m_grid.AllowUserToDeleteRows = value; } }
        [DefaultValue(true)]
        public bool RowSortingAllowed { get; set; } = true;
        [DefaultValue(false)]
        public bool NavigatorVisible { get { return m_navigator.Visible; } set { m_navigator.Visible = value; } }
        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        /// <summary>Shows the move up/down buttons.</summary>
        [DefaultValue(false)]
        public bool EnableReorder
        {
            get { return m_enableReorder; }
            set
            {
                // The early return also keeps EnableReorderChanged from firing for an unchanged
                // value.
                if (m_enableReorder == value) return;
                m_enableReorder = value;
                m_reorder.Visible = value;
                foreach (DataGridViewColumn c in m_grid.Columns)
                    c.SortMode = value || !RowSortingAllowed ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
                var h = EnableReorderChanged;
                if (h != null) h(this, EventArgs.Empty);
            }
        }
    }
}
