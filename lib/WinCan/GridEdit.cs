/*
 * Hosts an UltraGrid that shows one record object as a single row, and runs the edit cycle around
 * it. SetView filters and orders the column definitions, and ApplyView applies them each time the
 * grid builds its layout. NewRecord or EditRecord snapshot the record's simple properties before
 * binding. DataModified, CreateEditRecordEventArgs and CancelData compare against or restore that
 * snapshot. UpdateData raises BeforeSave and AfterSave and then takes a fresh snapshot. Apart from
 * the events and the snapshot, it writes nothing itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan
{
    /// <summary>
    /// The edit grid of a grid container: one record in one row, its columns laid out from the template's
    /// program view (caption, visibility, read-only, mandatory, order), with save (validated) and cancel.
    /// </summary>
    public class GridEdit : UserControl
    {
        public delegate void EditRecordEventHandler(EditRecordEventArgs e);

        /// <summary>The state of the record being saved: every column with its old and new value.</summary>
        public class EditRecordEventArgs : EventArgs
        {
            public object Record { get; set; }
            public List<GridColumn> AllColumns { get; set; } = new List<GridColumn>();
            public bool AllMandatoryFieldsFilled { get; set; } = true;
            public GridColumn NextRequiredColumn { get; set; }
            public bool Cancel { get; set; }
        }

        private readonly UltraGrid m_grid = new UltraGrid();
        private readonly BindingSource m_binding = new BindingSource();
        /// <summary>
        /// Property values as they were when the record was shown or last saved, keyed by property
        /// name.
        /// </summary>
        private readonly Dictionary<string, object> m_original = new Dictionary<string, object>();
        private List<USRCOL> m_columns = new List<USRCOL>();
        private object m_record;
        private bool m_isNew;
        /// <summary>
        /// Set by any cell update in the grid and reset with each snapshot; DataModified compares
        /// values only while it is set.
        /// </summary>
        private bool m_edited;

        public event EditRecordEventHandler BeforeSave;
        public event EditRecordEventHandler AfterSave;

        public GridEdit()
        {
            m_grid.Dock = DockStyle.Fill;
            m_grid.DataSource = m_binding;
            // Grid input is forwarded to the control's own handlers, so events attached to the
            // GridEdit fire.
            m_grid.KeyPress += (s, e) => OnKeyPress(e);
            m_grid.KeyDown += (s, e) => OnKeyDown(e);
            m_grid.MouseDown += (s, e) => OnMouseDown(e);
            // Runs whenever the grid builds a new layout, such as after a rebind, so the view
            // survives a change of data source.
            m_grid.InitializeLayout += (s, e) => ApplyView();
            m_grid.AfterCellUpdate += (s, e) => m_edited = true;
            Controls.Add(m_grid);
        }

        [Browsable(false)]
        public UltraGrid UltraGrid { get { return m_grid; } }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridEdit NextGridEdit { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridEdit PreviousGridEdit { get; set; }
        [DefaultValue("")]
        public string ProgView { get; set; } = "";
        public Color ThemeColor { get; set; }
        [DefaultValue(null)]
        public Font ThemeFont { get { return m_grid.Font; } set { if (value != null) m_grid.Font = value; } }
        [DefaultValue(null)]
        public Font ThemeHeadFont { get; set; }
        [Browsable(false)]
        public object CurrentRecord { get { return m_record; } }
        [Browsable(false)]
        public WCProject Project { get; private set; }
        [Browsable(false)]
        public Type DataType { get; private set; }

        public void InitializeDataSource(WCProject project, Type dataType)
        {
            Project = project;
            DataType = dataType;
        }

        /// <summary>Lays the grid out from the program view's columns; the back colour marks read-only cells.</summary>
        public void SetView(SYSTPL template, USRCOL[] columns, string progViewName, Color readOnlyColor, bool forceReload = false)
        {
            ProgView = progViewName ?? "";
            ThemeColor = readOnlyColor;
            // Sort orders are read by reflection. A missing or unconvertible one sorts last, and
            // ties keep their given order.
            m_columns = (columns ?? new USRCOL[0]).Where(c => !string.IsNullOrEmpty(c.COL_Bound_Column))
                .OrderBy(c => ToInt(Prop(c, "COL_SortOrder"))).ToList();
            if (forceReload) Rebind();
            ApplyView();
        }

        public void NewRecord(object record) { Show(record, true); }
        public void EditRecord(object record) { Show(record, false); }

        private void Show(object record, bool isNew)
        {
            m_record = record;
            m_isNew = isNew;
            TakeOriginal();
            Rebind();
        }

        private void Rebind()
        {
            // Without a record, the source gets a type instead of a list, which yields no rows.
            m_binding.DataSource = m_record == null ? (object)typeof(object) : new List<object> { m_record };
            m_grid.DataSource = m_binding;
            ApplyView();
        }

        private void ApplyView()
        {
            if (m_grid.DisplayLayout.Bands.Count() == 0) return;
            int position = 0;
            foreach (UltraGridColumn c in m_grid.DisplayLayout.Bands[0].Columns)
            {
                USRCOL uc = m_columns.FirstOrDefault(x => string.Equals(x.COL_Bound_Column, c.Key, StringComparison.OrdinalIgnoreCase));
                // Once any definitions exist, grid columns without one are hidden; with no
                // definitions the grid's own columns stay as they are.
                if (m_columns.Count > 0 && uc == null) { c.Hidden = true; continue; }
                if (uc == null) continue;
                object visible = Prop(uc, "COL_Visible");
                // Only an explicit false hides a column; a missing or non-boolean value shows it.
                c.Hidden = visible is bool && !(bool)visible;
                if (!string.IsNullOrEmpty(uc.COL_Caption)) c.Header.Caption = uc.COL_Caption;
                object readOnly = Prop(uc, "COL_ReadOnly");
                if (readOnly is bool && (bool)readOnly)
                {
                    c.CellActivation = Activation.NoEdit;
                    if (!ThemeColor.IsEmpty) c.CellAppearance.BackColor = ThemeColor;
                }
                // Positions follow the band's column order, counting only columns that have a
                // definition.
                c.Header.VisiblePosition = position++;
            }
        }

        private static object Prop(object o, string name)
        {
            if (o == null) return null;
            // Reading by name means a definition lacking the property gives null instead of
            // throwing.
            PropertyInfo p = o.GetType().GetProperty(name);
            return p == null ? null : p.GetValue(o, null);
        }

        private static int ToInt(object v)
        {
            if (v == null) return int.MaxValue;
            try { return Convert.ToInt32(v); } catch { return int.MaxValue; }
        }

        private IEnumerable<PropertyInfo> Properties()
        {
            if (m_record == null) return Enumerable.Empty<PropertyInfo>();
            // Only writable value types and strings take part. Entity references and collections
            // are left out of the snapshot, the comparison and the restore.
            return m_record.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)));
        }

        private void TakeOriginal()
        {
            m_edited = false;
            m_original.Clear();
            foreach (var p in Properties()) m_original[p.Name] = p.GetValue(m_record, null);
        }

        /// <summary>True when a value edited in the grid differs from the one the record was shown with, or the record is new and not yet stored; values the program sets on the record meanwhile are no edit.</summary>
        public bool DataModified
        {
            get
            {
                if (m_record == null) return false;
                // Commits a cell still in edit into the record before comparing.
                m_grid.UpdateData();
                // A new record counts as modified unless it is an entity in the Unchanged state,
                // so any new non-entity record counts. An edit typed back to its old value does
                // not count.
                return (m_isNew && (m_record as System.Data.Objects.DataClasses.EntityObject)?.EntityState != System.Data.EntityState.Unchanged) || m_edited && Properties().Any(p => { object o; return m_original.TryGetValue(p.Name, out o) && !Equals(o, p.GetValue(m_record, null)); });
            }
        }

        /// <summary>The columns of the record with old and new values, and the first empty mandatory column.</summary>
        public EditRecordEventArgs CreateEditRecordEventArgs()
        {
            m_grid.UpdateData();
            // With no record in edit, Record is a placeholder of no record type, so a check of the grid finds nothing to object to.
            var args = new EditRecordEventArgs { Record = m_record ?? new object() };
            if (m_record == null) return args;
            int index = 0;
            foreach (var p in Properties())
            {
                object original;
                m_original.TryGetValue(p.Name, out original);
                object current = p.GetValue(m_record, null);
                UltraGridColumn uc = m_grid.DisplayLayout.Bands.Count() == 0 ? null
                    : m_grid.DisplayLayout.Bands[0].Columns.FirstOrDefault(c => string.Equals(c.Key, p.Name, StringComparison.OrdinalIgnoreCase));
                // Nulls become DBNull; a column is marked changed when the snapshot and current
                // values differ by Equals.
                var column = new GridColumn(p.Name, original ?? DBNull.Value, current ?? DBNull.Value, !Equals(original, current), uc);
                // Field numbers follow the reflection order of the properties, not the grid's
                // column order.
                column.Database.Field = new DbField(index++, p.Name, null);
                args.AllColumns.Add(column);
                USRCOL def = m_columns.FirstOrDefault(c => string.Equals(c.COL_Bound_Column, p.Name, StringComparison.OrdinalIgnoreCase));
                bool mandatory = def != null && def.COL_Mandatory == true;
                // Only null or all-whitespace strings count as empty, so a value type at its
                // default, such as 0, passes. The first empty column in property order becomes
                // NextRequiredColumn.
                if (mandatory && (current == null || (current is string && ((string)current).Trim().Length == 0)))
                {
                    args.AllMandatoryFieldsFilled = false;
                    if (args.NextRequiredColumn == null) args.NextRequiredColumn = column;
                }
            }
            return args;
        }

        /// <summary>Takes the edits into the record; false when a BeforeSave handler cancels.</summary>
        public bool UpdateData()
        {
            var args = CreateEditRecordEventArgs();
            var before = BeforeSave;
            if (before != null) before(args);
            // A cancelled save keeps the snapshot and the new flag, so CancelData still returns to
            // the values the record was shown with.
            if (args.Cancel) return false;
            var after = AfterSave;
            if (after != null) after(args);
            m_isNew = false;
            // The snapshot moves to the saved values, so a later cancel undoes only edits made
            // since.
            TakeOriginal();
            return true;
        }

        /// <summary>Puts the values back the record was shown with.</summary>
        public void CancelData()
        {
            if (m_record == null) return;
            foreach (var p in Properties())
            {
                object o;
                // Only differing values are written back; the rebind then shows them.
                if (m_original.TryGetValue(p.Name, out o) && !Equals(o, p.GetValue(m_record, null))) p.SetValue(m_record, o, null);
            }
            Rebind();
        }

        public void ActivateFirstEditableCell()
        {
            if (m_grid.Rows.Count == 0 || m_grid.DisplayLayout.Bands.Count() == 0) return;
            var row = m_grid.Rows[0];
            foreach (UltraGridCell cell in row.Cells)
            {
                // Skips hidden columns and any not set to AllowEdit, which includes columns the
                // view made read-only.
                if (cell.Column.Hidden || cell.Column.CellActivation != Activation.AllowEdit) continue;
                m_grid.ActiveCell = cell;
                m_grid.Focus();
                return;
            }
        }
    }
}
