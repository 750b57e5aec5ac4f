using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.WinCan
{
    /// <summary>Asks listeners before or after the current record changes; they may cancel.</summary>
    public delegate void GridListRecordChangeHandler(object record, out bool cancel);

    /// <summary>A grid row was filled with a record.</summary>
    public delegate void GridRowPopulateHandler(EntityObject record, UltraGridRow ultraGridRow, UltraDataRow ultraDataRow);

    /// <summary>A file was dropped on a media cell of a record.</summary>
    public delegate void GridInsertFileHandler(EntityObject record, PropertyInfo property, string file);

    /// <summary>A cell asks for a value (media file, distance, time) of a record.</summary>
    public delegate void GridValueRequestHandler(EntityObject record, PropertyInfo property, object value);

    /// <summary>
    /// The list of records of a grid container: a grid showing the records with the columns of a
    /// program view of a template; it keeps the current record and reports record changes.
    /// </summary>
    public class GridList : UserControl
    {
        private readonly UltraGrid m_grid = new UltraGrid { Dock = DockStyle.Fill };
        private List<EntityObject> m_records = new List<EntityObject>();
        private USRCOL[] m_view = new USRCOL[0];
        private EntityObject m_current;
        private WCProject m_project;
        private Type m_dataType;

        public GridList()
        {
            Controls.Add(m_grid);
            m_grid.AfterRowActivate += Grid_AfterRowActivate;
            m_grid.InitializeRow += (s, e) => GridRowPopulate?.Invoke(e.Row.ListObject as EntityObject, e.Row, null);
            m_grid.DoubleClickCell += Grid_DoubleClickCell;
            m_grid.AllowDrop = true;
            m_grid.DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
            m_grid.DragDrop += Grid_DragDrop;
            m_grid.DoubleClickRow += (s, e) => DoubleClickRow?.Invoke(this, e);
            m_grid.KeyDown += (s, e) => OnKeyDown(e);
            m_grid.MouseDown += (s, e) => OnMouseDown(e);
        }

        public event GridListRecordChangeHandler BeforeRecordChange;
        public event GridListRecordChangeHandler AfterRecordChange;
        /// <summary>For a lateral created from the list; the list offers no lateral creation, so it is not raised.</summary>
        public event GridListRecordChangeHandler NewLateralCreated;
        public event DoubleClickCellEventHandler DoubleClickCell;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event GridRowPopulateHandler GridRowPopulate;
        public event GridInsertFileHandler InsertFile;
        public event GridValueRequestHandler RequestMediaFile;
        public event GridValueRequestHandler RequestSetDistance;
        public event GridValueRequestHandler RequestSetTime;

        /// <summary>The grid that shows the records.</summary>
        public UltraGrid UltraGrid => m_grid;

        /// <summary>Suppresses the before/after record change events while set.</summary>
        public bool DontFireRecordChange { get; set; }

        /// <summary>True once the last ShowRecords has put all records in the grid.</summary>
        public bool FinishedDataLoading { get; private set; }

        /// <summary>Name of the program view whose columns are shown.</summary>
        public string ProgView { get; set; } = "";

        public Color ThemeColor { get; set; }
        public Font ThemeFont { get; set; }
        public Font ThemeHeadFont { get; set; }

        /// <summary>Bind the grid to a fresh list on every ShowRecords (true) or refill the list in place.</summary>
        public bool UseNewGridDatasource { get; set; }

        /// <summary>The current record; setting it selects its row (null clears the selection).</summary>
        public EntityObject CurrentObject
        {
            get { return m_current; }
            set
            {
                if (ReferenceEquals(m_current, value)) return;
                if (!Change(BeforeRecordChange, value)) return;
                m_current = value;
                // A record not yet listed (a new one) gets its row.
                if (value != null && (m_dataType == null || m_dataType.IsInstanceOfType(value)) && !m_records.Contains(value)) ShowRecords(m_records.Concat(new[] { value }), false);
                SelectRow(value);
                Change(AfterRecordChange, value);
            }
        }

        /// <summary>Selects the shown record with that key.</summary>
        public Guid CurrentObjectKey
        {
            get { return (m_current as RecordBase_PK)?.PrimaryKey ?? Guid.Empty; }
            set { CurrentObject = m_records.OfType<RecordBase_PK>().FirstOrDefault(r => r.PrimaryKey == value); }
        }

        /// <summary>Which project and record type the list shows.</summary>
        public void InitializeDataSource(WCProject project, Type dataType)
        {
            m_project = project;
            m_dataType = dataType;
            TORLATIX.Core.Messaging.NewMessage -= Messaging_NewMessage;
            TORLATIX.Core.Messaging.NewMessage += Messaging_NewMessage;
        }

        /// <summary>A record the project deleted leaves the list; one pasted in this list's form joins it.</summary>
        private void Messaging_NewMessage(object sender, TORLATIX.Core.Messages message, params object[] args)
        {
            if (IsDisposed) { TORLATIX.Core.Messaging.NewMessage -= Messaging_NewMessage; return; }
            // The forms announce a pasted record with these (SectionForm.GridEvents.cs PasteSection, LSForm.cs PasteSection).
            if ((message == TORLATIX.Core.Messages.OBJECTS_UPDATE || message == TORLATIX.Core.Messages.MSG_DB_ObjectPasted) && args != null && args.Length > 0 && args[0] is EntityObject pasted
                && sender != null && ReferenceEquals(sender, FindForm()) && m_dataType != null && m_dataType.IsInstanceOfType(pasted) && !m_records.Contains(pasted))
            {
                // The pasted record is stored (its editor then reads its inspections from the database), and added to the
                // bound list (a BindingList of EntityObject holds m_records itself), where the grid adds its row.
                m_project?.UserDatabase?.Commit();
                System.Collections.IList bound = m_grid.DataSource as System.Collections.IList;
                if (!(bound is BindingList<EntityObject>)) m_records.Add(pasted);
                bound?.Add(pasted);
                return;
            }
            if (message != TORLATIX.Core.Messages.MSG_DB_ObjectDeleted || args == null || args.Length == 0 || !(args[0] is EntityObject gone) || !m_records.Contains(gone)) return;
            if (ReferenceEquals(m_current, gone)) m_current = null;
            ShowRecords(m_records.Where(r => !ReferenceEquals(r, gone)), false);
        }

        /// <summary>The columns to show (program view of the template); the others are hidden.</summary>
        public void SetView(SYSTPL template, USRCOL[] view, string progViewName, Color color, bool forceReload = false)
        {
            m_view = view ?? new USRCOL[0];
            ProgView = progViewName ?? "";
            if (!color.IsEmpty) ThemeColor = color;
            if (forceReload) ShowRecords(m_records.ToList(), false);
            else ApplyView();
        }

        /// <summary>Shows the records; the current record stays selected when it is among them and is announced again, as the rebound grid activates its row anew.</summary>
        public void ShowRecords(IEnumerable<EntityObject> records) { ShowRecords(records, true); }

        private void ShowRecords(IEnumerable<EntityObject> records, bool announce)
        {
            FinishedDataLoading = false;
            // A list made of a null record (SetDataSource((EntityObject)null) empties a grid) has no rows.
            m_records = records == null ? new List<EntityObject>() : records.Where(r => r != null).ToList();
            m_grid.DataSource = UseNewGridDatasource || m_dataType == null ? (object)new BindingList<EntityObject>(m_records) : CreateTypedList();
            ApplyView();
            bool stays = m_current != null && m_records.Contains(m_current);
            if (stays) SelectRow(m_current);
            FinishedDataLoading = true;
            if (stays && announce) Change(AfterRecordChange, m_current);
            // As the bound grid does, the first row becomes the active one when the current record is not shown.
            if (m_records.Count > 0 && (m_current == null || !m_records.Contains(m_current))) CurrentObject = m_records[0];
        }

        /// <summary>
        /// Shows the records of the list's type that the project database selects with an Entity SQL
        /// filter, joins and order (the record is named "it").
        /// </summary>
        public void ShowRecords2(string filter, string orderby, string joins)
        {
            if (m_project?.UserDatabase == null || m_dataType == null) return;
            System.Data.Objects.ObjectContext context = m_project.UserDatabase.Entity;
            // The manhole list passes its ID column ("Nodes.OBJ_PK", then " AND conditions") as filter and " ORDER BY ..." as order.
            System.Text.RegularExpressions.Match idTerm = System.Text.RegularExpressions.Regex.Match(filter ?? "", @"^\s*\w+\.OBJ_PK\s*(AND\s+|$)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (idTerm.Success) filter = filter.Substring(idTerm.Length).Trim();
            orderby = System.Text.RegularExpressions.Regex.Replace(orderby ?? "", @"^\s*ORDER\s+BY\s+", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Sort terms that name no column of the record (a view's sort name) are left out; bare names get "it.".
            orderby = string.Join(", ", (orderby ?? "").Split(',').Select(t => t.Trim()).Where(t => t != "")
                .Select(t => t.StartsWith("it.") ? t : "it." + t).Where(t => m_dataType.GetProperty(t.Substring(3).Split(' ')[0]) != null));
            // The section list passes its FROM part: the table name, optionally followed by " WHERE conditions".
            if (filter != null && filter.Trim().Split(' ')[0] == m_dataType.Name)
                filter = filter.Trim().Length == m_dataType.Name.Length ? "" : filter.Trim().Substring(m_dataType.Name.Length).Trim().Replace("WHERE ", "").Trim();
            string esql = "SELECT VALUE it FROM " + context.DefaultContainerName + "." + m_dataType.Name + " AS it"
                          + (string.IsNullOrEmpty(joins) ? "" : " " + joins)
                          + (string.IsNullOrEmpty(filter) ? "" : " WHERE " + filter)
                          + (string.IsNullOrEmpty(orderby) ? "" : " ORDER BY " + orderby);
            MethodInfo create = typeof(System.Data.Objects.ObjectContext).GetMethod("CreateQuery").MakeGenericMethod(m_dataType);
            object query = create.Invoke(context, new object[] { esql, new System.Data.Objects.ObjectParameter[0] });
            ShowRecords(((System.Collections.IEnumerable)query).Cast<EntityObject>().ToList());
        }

        /// <summary>A list typed with the record type, so the grid shows the record's columns.</summary>
        private object CreateTypedList()
        {
            Type listType = typeof(BindingList<>).MakeGenericType(m_dataType);
            System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(listType);
            foreach (EntityObject r in m_records) if (m_dataType.IsInstanceOfType(r)) list.Add(r);
            return list;
        }

        /// <summary>The records shown (not hidden by a filter or grouping).</summary>
        public IEnumerable<EntityObject> CurrentVisibleObjects()
        {
            List<EntityObject> visible = new List<EntityObject>();
            foreach (UltraGridRow row in m_grid.Rows)
                if (!row.Hidden && row.ListObject is EntityObject e) visible.Add(e);
            return visible;
        }

        public IEnumerable<Guid> CurrentVisibleObjectIds() => CurrentVisibleObjects().OfType<RecordBase_PK>().Select(r => r.PrimaryKey).ToList();

        /// <summary>Shows only the records whose key is listed in the first table of the query result (column 0).</summary>
        public void GroupBy(DataSet query)
        {
            if (query == null || query.Tables.Count == 0) return;
            HashSet<Guid> keys = new HashSet<Guid>();
            foreach (DataRow r in query.Tables[0].Rows)
                if (!r.IsNull(0) && Guid.TryParse(Convert.ToString(r[0]), out Guid g)) keys.Add(g);
            foreach (UltraGridRow row in m_grid.Rows)
                row.Hidden = !(row.ListObject is RecordBase_PK pk && keys.Contains(pk.PrimaryKey));
        }

        /// <summary>Shows every record again.</summary>
        public void UnGroup()
        {
            foreach (UltraGridRow row in m_grid.Rows) row.Hidden = false;
        }

        /// <summary>Drops values computed for display so the next paint reads the records again.</summary>
        public void ResetCachedValues()
        {
            m_grid.Refresh();
        }

        public override void Refresh()
        {
            base.Refresh();
            m_grid.Refresh();
        }

        private void ApplyView()
        {
            if (m_grid.DisplayLayout.Bands.Count == 0 || m_view.Length == 0) return;
            UltraGridBand band = m_grid.DisplayLayout.Bands[0];
            foreach (UltraGridColumn col in band.Columns)
            {
                USRCOL c = m_view.FirstOrDefault(v => string.Equals(v.COL_Bound_Column, col.Key, StringComparison.OrdinalIgnoreCase));
                col.Hidden = c == null;
                if (c != null && !string.IsNullOrEmpty(c.COL_Caption)) col.Header.Caption = c.COL_Caption;
            }
        }

        private void SelectRow(EntityObject record)
        {
            foreach (UltraGridRow row in m_grid.Rows)
            {
                if (ReferenceEquals(row.ListObject, record))
                {
                    m_grid.ActiveRow = row;
                    return;
                }
            }
        }

        /// <summary>The media columns the container's RequestMediaFile acts on (ValvaRia GridContainer.cs).</summary>
        private static readonly string[] s_mediaColumns = { "NODINSP_PHOTO", "NODINSP_JPGPIPE", "NODINSP_VIDEO", "NODINSP_SCANNERSCAN", "NODINSP_LASERSCAN" };

        /// <summary>A double click on a media, distance or time cell asks for that value; every double click is passed on.</summary>
        private void Grid_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            EntityObject record = e.Cell?.Row?.ListObject as EntityObject;
            string key = e.Cell?.Column?.Key;
            if (record != null && key != null)
            {
                PropertyInfo p = record.GetType().GetProperty(key);
                object value = p?.GetValue(record, null);
                if (key.EndsWith("_Distance", StringComparison.OrdinalIgnoreCase) || key.EndsWith("_Depth", StringComparison.OrdinalIgnoreCase)) RequestSetDistance?.Invoke(record, p, value);
                else if (key.EndsWith("_TimeCtr", StringComparison.OrdinalIgnoreCase)) RequestSetTime?.Invoke(record, p, value);
                else if (s_mediaColumns.Contains(key.ToUpperInvariant())) RequestMediaFile?.Invoke(record, p, value);
            }
            // Handed on with the grid that was clicked as sender (the sections editor reads its active cell).
            DoubleClickCell?.Invoke(sender, e);
        }

        /// <summary>Files dropped on a cell are handed to the record of its row with the property of its column.</summary>
        private void Grid_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            UltraGridCell cell = m_grid.DisplayLayout.UIElement.ElementFromPoint(m_grid.PointToClient(new Point(e.X, e.Y)))?.GetContext(typeof(UltraGridCell), true) as UltraGridCell;
            EntityObject record = cell?.Row?.ListObject as EntityObject;
            PropertyInfo property = record?.GetType().GetProperty(cell.Column.Key);
            if (files == null || property == null) return;
            foreach (string file in files) InsertFile?.Invoke(record, property, file);
        }

        private void Grid_AfterRowActivate(object sender, EventArgs e)
        {
            EntityObject record = m_grid.ActiveRow?.ListObject as EntityObject;
            // Rows activated while ShowRecords binds the grid are no choice of the user: ShowRecords picks the current record itself.
            if (record == null || ReferenceEquals(record, m_current) || !FinishedDataLoading) return;
            if (!Change(BeforeRecordChange, record))
            {
                SelectRow(m_current);
                return;
            }
            m_current = record;
            Change(AfterRecordChange, record);
        }

        /// <summary>Raises a record change event; false when a listener cancelled.</summary>
        private bool Change(GridListRecordChangeHandler handler, object record)
        {
            if (DontFireRecordChange || handler == null) return true;
            bool cancel;
            handler(record, out cancel);
            return !cancel;
        }
    }
}
