/*
 * Edits one table of a catalog DataSet. A read-only grid bound to a DataView shows the rows, and
 * an input line for each column shows the current row. The usual order is CreateControls for the
 * inputs, then Bind to a table, then Requery with parent rows, which narrows the view by key and
 * enables editing. User edits mark the editor dirty, and Update writes the inputs back and raises
 * OnUpdate. The tool buttons add, copy and delete rows and report to the owner through events. The
 * m_loading flag is set whenever the code itself moves the grid or fills the inputs, so those
 * changes do not count as edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.WinCan.CONTENT_EDITORS
{
    public delegate void BaseCatalogEditor_OnCurrentChanged(object sender, DataRow row);
    public delegate void BaseCatalogEditor_OnUpdate(object sender, DataRow row, int options);
    public delegate void BaseCatalogEditor_OnDelete(object sender, string type, string status, object undoPoint, string memo, string table, object record_REF, int deletedItems);
    public delegate void BaseCatalogEditor_OnLogging(object sender, string key, string type, string status, string memo);
    public delegate void BaseCatalogEditor_OnDirty(object sender, int state);
    public delegate void BaseCatalogEditor_OnError(object sender, Exception error, string module, string method);
    public delegate void BaseCatalogEditor_OnToolStripButtonClick(object sender, ToolStripButton button);
    public delegate void BaseCatalogEditor_OnInputButtonClick(object sender, BaseInput input, DataRow row);
    public delegate void BaseCatalogEditor_OnInputValueChanged(object sender, BaseInput input, DataRow row);
    public delegate void BaseCatalogEditor_OnPX_ColumnID(object sender, string foreignKey, object parentValue);

    /// <summary>
    /// Edits the rows of one catalog table: a tool strip (add, copy, delete, size), a grid of the rows that
    /// belong to the parent row and an input line for each column of the current row.
    /// </summary>
    public class CatalogEditor : BaseCatalogEditor
    {
    }

    public class BaseCatalogEditor : UserControl
    {
        public const int TB_ADD = 1;
        public const int TB_COPY = 2;
        public const int TB_DELETE = 4;
        public const int TB_SIZE = 8;
        public const int TB_COPY2 = 16;
        /// <summary>
        /// TB_ALL is 15 and leaves out TB_COPY2, so the Copy all button needs its own bit in
        /// HideToolButtons and ViewToolButtons.
        /// </summary>
        public const int TB_ALL = TB_ADD | TB_COPY | TB_DELETE | TB_SIZE;

        /// <summary>An appendix rating: a code mask and the formula applied to codes that match it.</summary>
        public class AppendixRating
        {
            public string CodeMask { get; set; }
            public string Formula { get; set; }
        }

        private readonly ToolStrip m_toolStrip = new ToolStrip();
        private readonly SplitContainer m_split = new SplitContainer();
        private readonly DataGridView m_grid = new DataGridView();
        private readonly FlowLayoutPanel m_inputs = new FlowLayoutPanel();
        private readonly Label m_appendixLabel = new Label();
        /// <summary>
        /// Buttons created by ChangeToolIcon, by name; a second call with the same name reuses the
        /// button.
        /// </summary>
        private readonly Dictionary<string, ToolStripButton> m_extraButtons = new Dictionary<string, ToolStripButton>();
        private List<CatalogColumn> m_columns;
        private DataView m_view;
        private string m_table;
        private List<AppendixRating> m_appendix;
        /// <summary>
        /// True while the code changes the grid or the inputs; SelectionChanged and
        /// Input_ValueChanged ignore events raised meanwhile.
        /// </summary>
        private bool m_loading;
        private bool m_isDirty;
        private bool m_deleteDisabled, m_deleteImmediately, m_loggingDisabled, m_autoAppendPlaceholder, m_viewDeletedShow;

        public ToolStripButton toolButtonAdd;
        public ToolStripButton toolButtonCopy;
        /// <summary>Copies the current row together with the rows that belong to it (raised to the owner).</summary>
        public ToolStripButton toolButtonCopy2;
        public ToolStripButton toolButtonDelete;
        public ToolStripButton toolButtonSize;

        public event BaseCatalogEditor_OnCurrentChanged OnCurrentChanged;
        public event BaseCatalogEditor_OnUpdate OnUpdate;
        public event BaseCatalogEditor_OnDelete OnDelete;
        public event BaseCatalogEditor_OnLogging OnLogging;
        public event BaseCatalogEditor_OnDirty OnDirty;
        public event BaseCatalogEditor_OnToolStripButtonClick OnToolStripButtonClick;
        public event BaseCatalogEditor_OnInputButtonClick OnInputButtonClick;
        public event BaseCatalogEditor_OnInputValueChanged OnInputValueChanged;
        public event BaseCatalogEditor_OnPX_ColumnID OnPX_ColumnID;

        public BaseCatalogEditor()
        {
            toolButtonAdd = NewButton("Add", TORLATIX.Core.Translation.Txt("BaseCatalogEditor", "Add", "Add"));
            toolButtonCopy = NewButton("Copy", TORLATIX.Core.Translation.Txt("BaseCatalogEditor", "Copy", "Copy"));
            toolButtonCopy2 = NewButton("Copy2", TORLATIX.Core.Translation.Txt("BaseCatalogEditor", "Copy2", "Copy all"));
            toolButtonCopy2.Visible = false;
            toolButtonDelete = NewButton("Delete", TORLATIX.Core.Translation.Txt("BaseCatalogEditor", "Delete", "Delete"));
            toolButtonSize = NewButton("Size", TORLATIX.Core.Translation.Txt("BaseCatalogEditor", "Size", "Size"));
            m_toolStrip.Dock = DockStyle.Top;
            m_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            m_toolStrip.Items.AddRange(new ToolStripItem[] { toolButtonAdd, toolButtonCopy, toolButtonCopy2, toolButtonDelete, toolButtonSize });

            m_grid.Dock = DockStyle.Fill;
            m_grid.ReadOnly = true;
            m_grid.AllowUserToAddRows = false;
            m_grid.AllowUserToDeleteRows = false;
            m_grid.MultiSelect = false;
            m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_grid.RowHeadersWidth = 24;
            m_grid.AutoGenerateColumns = true;
            // Grid cell errors are dropped instead of being thrown.
            m_grid.DataError += (s, e) => e.ThrowException = false;
            m_grid.SelectionChanged += (s, e) => { if (!m_loading) ShowCurrent(); };
            // AutoGenerateColumns recreates the grid columns on each binding, so captions, widths
            // and visibility are applied again every time.
            m_grid.DataBindingComplete += (s, e) => ApplyColumns();

            m_inputs.Dock = DockStyle.Fill;
            m_inputs.AutoScroll = true;
            m_inputs.FlowDirection = FlowDirection.TopDown;
            m_inputs.WrapContents = false;
            // Input lines follow the panel width, never going below 50 pixels.
            m_inputs.Resize += (s, e) => { foreach (Control c in m_inputs.Controls) c.Width = Math.Max(50, m_inputs.ClientSize.Width - 8); };
            m_appendixLabel.Dock = DockStyle.Bottom;
            m_appendixLabel.Height = 20;

            m_split.Dock = DockStyle.Fill;
            m_split.Orientation = Orientation.Horizontal;
            m_split.Panel1.Controls.Add(m_grid);
            m_split.Panel2.Controls.Add(m_inputs);
            m_split.Panel2.Controls.Add(m_appendixLabel);
            Controls.Add(m_split);
            Controls.Add(m_toolStrip);
            // Editing stays off until IsDisabled is cleared or Requery runs with a parent row, or
            // with no ParentKeyName.
            IsDisabled = true;
        }

        // Each button handles its own Click (Mono's PerformClick raises no ItemClicked on the strip).
        private ToolStripButton NewButton(string name, string text)
        {
            var b = new ToolStripButton(text) { Name = name, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
            // Every button, including those from ChangeToolIcon, goes through
            // ToolStrip_ItemClicked, so OnToolStripButtonClick is raised for all of them.
            b.Click += (s, e) => ToolStrip_ItemClicked(m_toolStrip, new ToolStripItemClickedEventArgs(b));
            return b;
        }

        #region properties
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CatalogBase CatalogBase { get; set; }
        [DefaultValue(null)]
        public string ParentKeyName { get; set; }
        [DefaultValue(null)]
        public string ChildKeyName { get; set; }
        [DefaultValue(new string[0])]
        public string[] ColumnPrefixes { get; set; } = new string[0];
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CatalogColumn> Columns { get { return m_columns; } set { m_columns = value; } }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string InitialMember { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataRow ObsParameter { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseCatalogEditor ParameterParent { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CatalogColumn> ParamXCols { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Action<bool> AppendPARAM { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseCatalogEditor_OnError OnError { get; set; }
        [DefaultValue(false)]
        public bool IsInitialized { get; set; }

        [DefaultValue(false)]
        public bool IsDirty
        {
            get { return m_isDirty; }
            set
            {
                // OnDirty is raised only on a real change, with 1 for dirty and 0 for clean.
                if (m_isDirty == value) return;
                m_isDirty = value;
                var h = OnDirty;
                if (h != null) h(this, value ? 1 : 0);
            }
        }

        [DefaultValue(true)]
        public bool IsDisabled
        {
            // Reads only the inputs panel; the setter switches the panel and the tool strip
            // together.
            get { return !m_inputs.Enabled; }
            set { m_inputs.Enabled = !value; m_toolStrip.Enabled = !value; }
        }

        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataRow CurrentRow
        {
            get
            {
                // Null when the grid has no current row or the row is not bound to a DataRowView.
                if (m_grid.CurrentRow == null) return null;
                var v = m_grid.CurrentRow.DataBoundItem as DataRowView;
                return v == null ? null : v.Row;
            }
            set
            {
                // Null, or no bound view, clears the inputs and raises OnCurrentChanged with null.
                // A row the filter hides from the grid matches no grid row, so nothing changes.
                if (value == null || m_view == null) { ShowRow(null); return; }
                for (int i = 0; i < m_grid.Rows.Count; i++)
                {
                    var v = m_grid.Rows[i].DataBoundItem as DataRowView;
                    if (v != null && v.Row == value) { SelectGridRow(i); return; }
                }
            }
        }

        public DataTable Table
        {
            get
            {
                DataSet ds = CatalogData(CatalogBase);
                // Null when there is no catalog, no table name, or no table of that name.
                return ds == null || m_table == null || !ds.Tables.Contains(m_table) ? null : ds.Tables[m_table];
            }
        }

        /// <summary>The tables of a catalog (a catalog is a DataSet).</summary>
        public static DataSet CatalogData(CatalogBase catalogBase)
        {
            // Null when the catalog object is not a DataSet.
            return (object)catalogBase as DataSet;
        }
        #endregion

        /// <summary>Settings of the catalog editor: deleting, logging, placeholders and deleted rows.</summary>
        public void InitializeSettings(bool deleteDisabled, bool deleteNewItems, bool deleteAllItems, bool deleteImmediately,
            bool loggingDisabled, bool loggingNewItems, bool loggingDeletedItems, bool loggingAddedProfiles, bool loggingSave, bool loggingExports,
            bool autoAppendPlaceholder, bool autoDeletePlaceholder, bool viewDeletedShow)
        {
            m_deleteDisabled = deleteDisabled;
            m_deleteImmediately = deleteImmediately;
            m_loggingDisabled = loggingDisabled;
            m_autoAppendPlaceholder = autoAppendPlaceholder;
            m_viewDeletedShow = viewDeletedShow;
            // DeleteCurrent also checks m_deleteDisabled, so the owner cannot delete with
            // PerformClick while the button is disabled.
            toolButtonDelete.Enabled = !deleteDisabled;
        }

        /// <summary>Builds one input line for each column.</summary>
        public void CreateControls(List<CatalogColumn> columns)
        {
            m_columns = columns;
            m_inputs.SuspendLayout();
            m_inputs.Controls.Clear();
            if (columns != null)
                foreach (var c in columns)
                {
                    BaseInput input = c.Input;
                    input.Width = Math.Max(50, m_inputs.ClientSize.Width - 8);
                    input.Visible = c.Visible || c.GridWidth != 0 || true;
                    // Removing before adding keeps a handler from being attached twice when
                    // CreateControls runs again with the same inputs; otherwise each change would
                    // be reported twice.
                    input.ValueChanged -= Input_ValueChanged;
                    input.ValueChanged += Input_ValueChanged;
                    input.ButtonClick -= Input_ButtonClick;
                    input.ButtonClick += Input_ButtonClick;
                    m_inputs.Controls.Add(input);
                }
            m_inputs.ResumeLayout();
        }

        /// <summary>Binds the editor to a table of the catalog; filter and sort as in DataView.</summary>
        public void Bind(CatalogBase catalogBase, string tableName, string filter, string sort)
        {
            CatalogBase = catalogBase;
            m_table = tableName;
            DataTable t = Table;
            m_loading = true;
            try
            {
                // Shown adds the deletion filter to the caller's filter; a null sort becomes an
                // empty one.
                m_view = t == null ? null : new DataView(t) { RowFilter = Shown(t, filter), Sort = sort ?? "" };
                m_grid.DataSource = m_view;
            }
            finally { m_loading = false; }
            // Runs once after the rebinding, because selection events during it were suppressed.
            ShowCurrent();
        }

        /// <summary>
        /// The parents of the last Requery, used again when Requery is called without arguments.
        /// </summary>
        private DataRow[] m_lastParents;

        /// <summary>Shows the rows whose child key matches the parent key of the given parent row(s); without parents the last ones again.</summary>
        public void Requery(params DataRow[] parents)
        {
            if (parents == null || parents.Length == 0) parents = m_lastParents;
            m_lastParents = parents;
            if (m_view == null) return;
            var conditions = new List<string>();
            // Keys are separated by commas or semicolons and paired by position. Example:
            // ParentKeyName "A,B" and ChildKeyName "X;Y" with two parent rows give [X] =
            // parents[0][A] AND [Y] = parents[1][B]. With one parent row, that row serves both
            // pairs. Keys beyond the shorter list are ignored.
            string[] parentKeys = (ParentKeyName ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] childKeys = (ChildKeyName ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (parents != null)
                for (int i = 0; i < Math.Min(parentKeys.Length, childKeys.Length); i++)
                {
                    DataRow parent = parents.Length > i ? parents[i] : parents.FirstOrDefault();
                    string pk = parentKeys[i].Trim();
                    // A missing parent row or parent column adds "1=0", which no row meets, so the
                    // grid is empty rather than unfiltered.
                    if (parent == null || !parent.Table.Columns.Contains(pk)) { conditions.Add("1=0"); continue; }
                    conditions.Add(Condition(childKeys[i].Trim(), parent[pk]));
                }
            m_loading = true;
            // With no parents at all there are no conditions, so the view shows every row that
            // Shown lets through.
            try { m_view.RowFilter = Shown(m_view.Table, string.Join(" AND ", conditions)); }
            finally { m_loading = false; }
            // Editing is off when parent keys are defined but every parent is null or missing;
            // with no ParentKeyName, editing is always on.
            IsDisabled = parentKeys.Length > 0 && (parents == null || parents.All(p => p == null));
            ShowCurrent();
        }

        // rows marked deleted (VX_DELETED) stay out of the grid unless the settings show them
        private string Shown(DataTable t, string filter)
        {
            if (m_viewDeletedShow || !t.Columns.Contains("VX_DELETED")) return filter ?? "";
            // Example: filter "[A] = 1" becomes "[VX_DELETED] IS NULL AND [A] = 1".
            return "[VX_DELETED] IS NULL" + (string.IsNullOrEmpty(filter) ? "" : " AND " + filter);
        }

        private static string Condition(string column, object value)
        {
            if (value == null || value is DBNull) return "[" + column + "] IS NULL";
            // Strings and Guids are quoted with inner quotes doubled, so O'Neil becomes 'O''Neil'.
            if (value is string || value is Guid) return "[" + column + "] = '" + Convert.ToString(value).Replace("'", "''") + "'";
            // Dates use the #MM/dd/yyyy HH:mm:ss# form in the invariant culture, so the filter
            // reads the same in every locale.
            if (value is DateTime) return "[" + column + "] = #" + ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (value is bool) return "[" + column + "] = " + ((bool)value ? "true" : "false");
            // Numbers are written in the invariant culture, so 2.5 stays 2.5 rather than 2,5.
            return "[" + column + "] = " + Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Makes the first row whose column equals value the current row; false when none does.</summary>
        public bool Find(string column, object value)
        {
            for (int i = 0; i < m_grid.Rows.Count; i++)
            {
                var v = m_grid.Rows[i].DataBoundItem as DataRowView;
                // Compares string forms, so 5 matches "5", and a null value matches a DBNull or
                // empty cell.
                if (v != null && v.Row.Table.Columns.Contains(column) && Equals(Convert.ToString(v.Row[column]), Convert.ToString(value)))
                {
                    SelectGridRow(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>Writes the inputs into the current row.</summary>
        public new void Update()
        {
            DataRow row = CurrentRow;
            if (row == null || m_columns == null) return;
            bool changed = false;
            foreach (var c in m_columns)
            {
                // Read-only columns and input names missing from the table are skipped.
                if (!row.Table.Columns.Contains(c.Name) || c.ReadOnly) continue;
                // Converting to the column type before comparing keeps "5" and 5 from counting as
                // a change.
                object value = ToColumnValue(c.Input.Value, row.Table.Columns[c.Name].DataType);
                if (!Equals(row[c.Name], value)) { row[c.Name] = value; changed = true; }
            }
            if (changed)
            {
                // the change stamp by which a save decides whether the row is newer than the stored record
                if (row.Table.Columns.Contains("VX_CHANGENAME")) row["VX_CHANGENAME"] = DateTime.Now;
                var h = OnUpdate;
                if (h != null) h(this, row, 0);
            }
            // Clears dirty whether or not anything changed, but only when there was a current row
            // to write.
            IsDirty = false;
        }

        private static object ToColumnValue(object value, Type type)
        {
            // Null, or an empty string for a non-string column, stores DBNull.
            if (value == null || (value is string && (string)value == "" && type != typeof(string))) return DBNull.Value;
            try
            {
                if (type == typeof(Guid)) return value is Guid ? value : new Guid(Convert.ToString(value));
                // Uses the current culture, so "2,5" under a comma-decimal culture becomes 2.5.
                // Any conversion failure stores DBNull, which clears the cell.
                return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            }
            catch (Exception) { return DBNull.Value; }
        }

        /// <summary>Empties the editor: no table, no rows, empty inputs.</summary>
        public void Clear()
        {
            m_loading = true;
            try
            {
                m_grid.DataSource = null;
                m_view = null;
                m_table = null;
                // Inputs are emptied under m_loading, so this does not mark the editor dirty.
                if (m_columns != null) foreach (var c in m_columns) c.Input.Value = null;
            }
            finally { m_loading = false; }
            IsInitialized = false;
            IsDirty = false;
            IsDisabled = true;
        }

        public void HideToolButtons(int mask) { SetToolButtons(mask, false); }
        public void ViewToolButtons(int mask) { SetToolButtons(mask, true); }

        private void SetToolButtons(int mask, bool visible)
        {
            // Each bit acts on its own; for example, mask TB_ADD | TB_DELETE (5) affects only Add
            // and Delete.
            if ((mask & TB_ADD) != 0) toolButtonAdd.Visible = visible;
            if ((mask & TB_COPY) != 0) toolButtonCopy.Visible = visible;
            if ((mask & TB_DELETE) != 0) toolButtonDelete.Visible = visible;
            if ((mask & TB_SIZE) != 0) toolButtonSize.Visible = visible;
            if ((mask & TB_COPY2) != 0) toolButtonCopy2.Visible = visible;
        }

        /// <summary>Shows a tool button of the given name with this image and tooltip (added when missing).</summary>
        public void ChangeToolIcon(string name, Image image, string toolTip)
        {
            ToolStripButton b;
            if (!m_extraButtons.TryGetValue(name, out b))
            {
                // The first tooltip also becomes the button's text; later calls for the same name
                // change only the image and tooltip.
                b = NewButton(name, toolTip);
                b.DisplayStyle = ToolStripItemDisplayStyle.Image;
                m_extraButtons[name] = b;
                m_toolStrip.Items.Add(b);
            }
            b.Image = image;
            b.ToolTipText = toolTip;
        }

        public void HideAppendix() { m_appendixLabel.Visible = false; m_appendix = null; }

        public void SetAppendix(List<AppendixRating> appendix)
        {
            m_appendix = appendix;
            m_appendixLabel.Visible = appendix != null && appendix.Count > 0;
            // Example: one rating with mask "B*" and formula "x*2" shows "B* = x*2". The label is
            // visible only for a non-empty list.
            m_appendixLabel.Text = appendix == null ? "" : string.Join("; ", appendix.Select(a => a.CodeMask + " = " + a.Formula));
        }

        /// <summary>Shows or hides the score class columns.</summary>
        public void RemoveScoreClass(bool remove)
        {
            // Matches SCORE or CLASS anywhere in the column name, ignoring case. ApplyColumns
            // resets visibility when the grid is bound again, so this must then be called again.
            foreach (DataGridViewColumn c in m_grid.Columns)
                if (c.Name.IndexOf("SCORE", StringComparison.OrdinalIgnoreCase) >= 0 || c.Name.IndexOf("CLASS", StringComparison.OrdinalIgnoreCase) >= 0)
                    c.Visible = !remove;
        }

        /// <summary>Adds a placeholder row (a parameter of this name) to the table when none exists.</summary>
        public void AppendParamPlaceholder(string name)
        {
            DataTable t = Table;
            // Returns when there is no table, or when automatic placeholders are off and no view
            // is bound.
            if (t == null || !m_autoAppendPlaceholder && m_view == null) return;
            // The name goes into the first string column of the table.
            string column = t.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).Select(c => c.ColumnName).FirstOrDefault();
            if (column == null) return;
            // Select sees rows marked with VX_DELETED but not rows in the Deleted state, so only a
            // marked row with this name also blocks a new one.
            if (t.Select("[" + column + "] = '" + name.Replace("'", "''") + "'").Length > 0) return;
            DataRow r = NewRow();
            if (r == null) return;
            // The row is already in the table (NewRow adds it) when the name is set.
            r[column] = name;
        }

        /// <summary>The current time as stored in the catalog's time stamp columns.</summary>
        public string TimeStamp()
        {
            // 24-hour clock in the invariant culture, for example 2024-01-05 14:03:09.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>The program version written into the catalog.</summary>
        public string SysData()
        {
            return System.Reflection.Assembly.GetEntryAssembly() != null ? System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString() : "1.0.0.0";
        }

        /// <summary>The largest value of an integer column of the table (0 when empty).</summary>
        public int MaxInt(string column)
        {
            DataTable t = Table;
            if (t == null || !t.Columns.Contains(column)) return 0;
            int max = 0;
            foreach (DataRow r in t.Rows)
            {
                // Rows in the Deleted state are skipped, since their values cannot be read this
                // way. Values that do not parse as integers, such as 2.5, are ignored. Because max
                // starts at 0, an all-negative column also gives 0.
                if (r.RowState == DataRowState.Deleted || r[column] is DBNull) continue;
                int v;
                if (int.TryParse(Convert.ToString(r[column], CultureInfo.InvariantCulture), out v)) max = Math.Max(max, v);
            }
            return max;
        }

        #region inner workings
        private void SelectGridRow(int index)
        {
            if (index < 0 || index >= m_grid.Rows.Count) return;
            // The current cell must be in a visible column, so the first visible one is used; with
            // none, only the row selection is set.
            var firstVisible = m_grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
            if (firstVisible != null) m_grid.CurrentCell = m_grid.Rows[index].Cells[firstVisible.Index];
            m_grid.Rows[index].Selected = true;
            // Fills the inputs and raises OnCurrentChanged for the chosen row.
            ShowCurrent();
        }

        private void ApplyColumns()
        {
            foreach (DataGridViewColumn gc in m_grid.Columns)
            {
                // Grid columns are matched to catalog columns by property name, ignoring case.
                CatalogColumn cc = m_columns == null ? null : m_columns.FirstOrDefault(c => string.Equals(c.Name, gc.DataPropertyName, StringComparison.OrdinalIgnoreCase));
                bool prefixOk = ColumnPrefixes == null || ColumnPrefixes.Length == 0 || ColumnPrefixes.Any(p => gc.DataPropertyName.StartsWith(p, StringComparison.OrdinalIgnoreCase));
                if (cc != null)
                {
                    gc.HeaderText = string.IsNullOrEmpty(cc.Caption) ? cc.Name : cc.Caption;
                    // GridWidth 0 hides the column, a positive value is a fixed width in pixels,
                    // and a negative value fills the remaining width.
                    gc.Visible = cc.GridWidth != 0;
                    if (cc.GridWidth > 0) gc.Width = cc.GridWidth;
                    else if (cc.GridWidth < 0) gc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else
                    gc.Visible = m_columns == null && prefixOk;
            }
        }

        private void ShowCurrent()
        {
            ShowRow(CurrentRow);
        }

        private void ShowRow(DataRow row)
        {
            m_loading = true;
            try
            {
                if (m_columns != null)
                    foreach (var c in m_columns)
                        c.Input.Value = row != null && row.RowState != DataRowState.Deleted && row.Table.Columns.Contains(c.Name) ? row[c.Name] : null;
            }
            finally { m_loading = false; }
            // Showing a row discards the dirty mark; unsaved input is not written first.
            IsDirty = false;
            var h = OnCurrentChanged;
            if (h != null) h(this, row);
        }

        private void Input_ValueChanged(object sender, EventArgs e)
        {
            // Ignores values the code puts into the inputs, so only user edits mark the editor
            // dirty.
            if (m_loading) return;
            IsDirty = true;
            var h = OnInputValueChanged;
            if (h != null) h(this, (BaseInput)sender, CurrentRow);
        }

        private void Input_ButtonClick(object sender, EventArgs e)
        {
            var h = OnInputButtonClick;
            if (h != null) h(this, (BaseInput)sender, CurrentRow);
        }

        private DataRow NewRow()
        {
            DataTable t = Table;
            if (t == null) return null;
            DataRow r = t.NewRow();
            foreach (DataColumn c in t.Columns)
                if (c.DataType == typeof(Guid) && !c.AllowDBNull && r[c] is DBNull) r[c] = Guid.NewGuid();
            string[] childKeys = (ChildKeyName ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            string filter = m_view == null ? "" : m_view.RowFilter;
            foreach (string ck in childKeys)
            {
                string key = ck.Trim();
                // Reads the child key back from the filter that Condition wrote. Example: key
                // "OBJ" in "[VX_DELETED] IS NULL AND [OBJ] = 'abc'" skips 3 + 5 characters past
                // "[OBJ] = " and yields abc. A "1=0" or IS NULL filter has no "= " match, so the
                // key stays unset.
                int at = filter.IndexOf("[" + key + "] = ", StringComparison.Ordinal);
                if (at < 0 || !t.Columns.Contains(key)) continue;
                string rest = filter.Substring(at + key.Length + 5);
                int end = rest.IndexOf(" AND ", StringComparison.Ordinal);
                string literal = (end < 0 ? rest : rest.Substring(0, end)).Trim().Trim('\'');
                // The text is converted to the column type through ToColumnValue, so a filter
                // value of 7 returns as an int for an int column.
                r[key] = ToColumnValue(literal, t.Columns[key].DataType);
                var px = OnPX_ColumnID;
                if (px != null) px(this, key, r[key]);
            }
            // The row joins the table before the caller copies values into it.
            t.Rows.Add(r);
            return r;
        }

        private void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var button = e.ClickedItem as ToolStripButton;
            if (button == null) return;
            try
            {
                if (button == toolButtonAdd) AddRow(false);
                else if (button == toolButtonCopy) AddRow(true);
                else if (button == toolButtonDelete) DeleteCurrent();
                else if (button == toolButtonSize) m_split.Panel1Collapsed = !m_split.Panel1Collapsed;
            }
            catch (Exception ex)
            {
                // Errors go to OnError when the owner set it; otherwise they are rethrown and
                // OnToolStripButtonClick is not raised.
                var err = OnError;
                if (err != null) err(this, ex, "TORLATIX.WinCan.CONTENT_EDITORS.BaseCatalogEditor", "ToolStrip_ItemClicked");
                else throw;
            }
            // Also raised for Copy all and ChangeToolIcon buttons, which have no built-in action
            // here.
            var h = OnToolStripButtonClick;
            if (h != null) h(this, button);
        }

        private void AddRow(bool copy)
        {
            DataRow source = CurrentRow;
            DataRow r = NewRow();
            if (r == null) return;
            if (copy && source != null)
                foreach (DataColumn c in r.Table.Columns)
                    if (!c.ReadOnly && !(c.DataType == typeof(Guid) && c.Ordinal == 0) && !c.Unique) r[c] = source[c];
            // Selects the new row only if the current filter shows it in the grid.
            CurrentRow = r;
            IsDirty = true;
            Log(copy ? "COPY" : "NEW", m_table);
        }

        private void DeleteCurrent()
        {
            DataRow row = CurrentRow;
            if (row == null || m_deleteDisabled) return;
            // The first column's value is passed on as the record key.
            object key = row.Table.Columns.Count > 0 ? row[0] : null;
            var h = OnDelete;
            // OnDelete runs before the row is touched, so the handler can still read it.
            if (h != null) h(this, m_table, "DELETED", null, null, m_table, key, 1);
            // a row with a deletion stamp is marked (and stamped changed), so the save deletes its stored record
            if (!row.Table.Columns.Contains("VX_DELETED")) row.Delete();
            else { row["VX_DELETED"] = DateTime.Now; if (row.Table.Columns.Contains("VX_CHANGENAME")) row["VX_CHANGENAME"] = row["VX_DELETED"]; }
            Log("DELETE", m_table);
            // Refreshes the inputs for whichever row is current after the removal.
            ShowCurrent();
        }

        private void Log(string type, string memo)
        {
            if (m_loggingDisabled) return;
            var h = OnLogging;
            // The control's Name is passed as the key, and the status is always "OK".
            if (h != null) h(this, Name, type, "OK", memo);
        }
        #endregion
    }
}
