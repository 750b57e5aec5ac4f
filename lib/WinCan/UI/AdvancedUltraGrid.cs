/*
 * Extends the UltraGrid so it always binds through one private BindingSource. Setting DataSource,
 * Sort or Filter stores the value and calls Rebind. Rebind turns a DataTable into its DefaultView
 * and applies the sort, the filter and a hidden-pending-rows condition to that view, or copies and
 * sorts a plain list by reflection. It then hands the binding back to the base grid and re-applies
 * the catalog column layout. The layout is also re-applied whenever the grid raises
 * InitializeLayout, so columns created by a later rebind follow the catalog too. Current and
 * CurrentChanged come straight from that binding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan.UI
{
    /// <summary>
    /// An UltraGrid over a BindingSource: sort and filter by column names, columns limited to some prefixes
    /// or laid out from catalog columns, and the current record.
    /// </summary>
    public class AdvancedUltraGrid : UltraGrid
    {
        /// <summary>
        /// The only object ever given to the base grid, so Current and the position stay tied to
        /// this one binding across rebinds.
        /// </summary>
        private readonly BindingSource m_binding = new BindingSource();
        /// <summary>
        /// The source exactly as it was assigned. It is kept so each Sort or Filter change can
        /// rebuild the view or list from it again.
        /// </summary>
        private object m_source;
        private string m_sort;
        private string m_filter;
        /// <summary>
        /// Stays null until CreateColumns is called, and ApplyColumns does nothing while it is
        /// null.
        /// </summary>
        private List<CatalogColumn> m_columns;

        public event EventHandler CurrentChanged;

        public AdvancedUltraGrid()
        {
            // Relays the binding's CurrentChanged event with the grid as sender, so handlers never
            // see the BindingSource itself.
            m_binding.CurrentChanged += (s, e) => { var h = CurrentChanged; if (h != null) h(this, e); };
            // The grid raises InitializeLayout when it builds columns for a new source.
            // Re-applying the layout here keeps hidden columns, captions and order after every
            // rebind.
            InitializeLayout += (s, e) => ApplyColumns();
        }

        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SystemDatabase SystemDatabase { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserDatabase UserDatabase { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetaDatabase MetaDatabase { get; set; }
        [DefaultValue(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CatalogDatabase CatalogDatabase { get; set; }
        /// <summary>Name of the layout profile the grid is shown with.</summary>
        [DefaultValue(null)]
        public object LayoutProfile { get; set; }
        /// <summary>
        /// An empty array makes HideColumns show every column.
        /// </summary>
        [DefaultValue(new string[0])]
        public string[] ColumnPrefixes { get; set; } = new string[0];

        [Browsable(false)]
        public BindingSource BindingSource { get { return m_binding; } }

        [Browsable(false)]
        public object Current { get { return m_binding.Current; } }

        /// <summary>The records: a DataTable/DataView or any list of objects.</summary>
        [DefaultValue(null)]
        public new object DataSource
        {
            get { return m_source; }
            // Always rebinds, even for null. With null the binding is emptied.
            set { m_source = value; Rebind(); }
        }

        /// <summary>Sort expression: "Column [ASC|DESC], ...".</summary>
        [DefaultValue(null)]
        public string Sort
        {
            get { return m_sort; }
            // Without a source there is nothing to sort, so the value is only stored and applied
            // at the next rebind.
            set { m_sort = value; if (m_source != null) Rebind(); }
        }

        /// <summary>Filter expression (DataView syntax for tables; "Column = value" for lists).</summary>
        [DefaultValue(null)]
        public string Filter
        {
            get { return m_filter; }
            set { m_filter = value; if (m_source != null) Rebind(); }
        }

        /// <summary>
        /// The order matters. Unbind the base grid, derive the view or list, set the binding's
        /// source, then rebind the base grid and lay out the columns.
        /// </summary>
        private void Rebind()
        {
            object source = m_source;
            // Unbound first: re-sourcing the bound binding makes the view leave a cell whose column is gone.
            if (base.DataSource != null) base.DataSource = null;
            // A DataTable is shown through its DefaultView, so the Sort and RowFilter set below
            // change that view of the table itself.
            if (source is DataTable) source = ((DataTable)source).DefaultView;
            if (source is DataView)
            {
                var view = (DataView)source;
                // ValidSort drops columns the table lacks. If the rest is still rejected, the
                // exception is swallowed and the view keeps its previous sort.
                try { view.Sort = ValidSort(m_sort, view.Table) ?? ""; } catch (Exception) { }
                m_binding.DataSource = view;
                // the filter after the binding (Mono's BindingSource empties it); base-data rows marked pending are no longer listed (delete log
                // marks the lines the grid lists until it lists none)
                string listed = view.Table != null && view.Table.Columns.Contains(BaseData.COLUMN_NAME_BASE_DATA_PENDING) ? "[" + BaseData.COLUMN_NAME_BASE_DATA_PENDING + "] IS NULL" : null;
                try { view.RowFilter = listed == null ? m_filter ?? "" : string.IsNullOrEmpty(m_filter) ? listed : "(" + m_filter + ") AND " + listed; }
                catch (Exception) { if (listed != null) view.RowFilter = listed; }
            }
            else if (source is IEnumerable && !(source is string))
                m_binding.DataSource = SortList(((IEnumerable)source).Cast<object>().ToList());
            else
                m_binding.DataSource = source;
            // Set last, so the grid builds its columns once from the finished view or list.
            base.DataSource = m_binding;
            ApplyColumns();
        }

        /// <summary>
        /// Keeps only the sort parts whose first word, without brackets, is a column of the table.
        /// For example, "Name DESC, Missing, [Id]" becomes "Name DESC, [Id]". Null or empty input
        /// comes back unchanged, and if every part is dropped the result is "".
        /// </summary>
        private static string ValidSort(string sort, DataTable table)
        {
            if (string.IsNullOrEmpty(sort) || table == null) return sort;
            var parts = sort.Split(',').Select(p => p.Trim()).Where(p => table.Columns.Contains(p.Split(' ')[0].Trim('[', ']')));
            return string.Join(", ", parts);
        }

        /// <summary>
        /// Sorts by the public properties named in m_sort. The properties are looked up on the
        /// first item's type, so every item is expected to be of that type. An empty list or an
        /// empty sort returns the list unchanged.
        /// </summary>
        private List<object> SortList(List<object> items)
        {
            if (string.IsNullOrEmpty(m_sort) || items.Count == 0) return items;
            IOrderedEnumerable<object> ordered = null;
            foreach (string part in m_sort.Split(','))
            {
                string[] words = part.Trim().Split(' ');
                // A name that is not a property of that type is skipped rather than treated as an
                // error.
                PropertyInfo prop = items[0].GetType().GetProperty(words[0].Trim('[', ']'));
                if (prop == null) continue;
                // Only a second word of DESC, in any case, sorts descending. Anything else sorts
                // ascending.
                bool desc = words.Length > 1 && words[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
                // prop is declared inside the loop, so each key selector captures its own
                // property. This matters because the ordering only runs at ToList, after the loop
                // has finished.
                Func<object, object> key = o => prop.GetValue(o, null);
                ordered = ordered == null
                    ? (desc ? items.OrderByDescending(key, Comparer<object>.Default) : items.OrderBy(key, Comparer<object>.Default))
                    : (desc ? ordered.ThenByDescending(key, Comparer<object>.Default) : ordered.ThenBy(key, Comparer<object>.Default));
            }
            // If no part matched a property, the original order is kept.
            return ordered == null ? items : ordered.ToList();
        }

        /// <summary>Hides every column whose name starts with none of the ColumnPrefixes.</summary>
        public void HideColumns()
        {
            // There are no bands before data has been bound, so there is nothing to hide yet.
            if (DisplayLayout.Bands.Count() == 0) return;
            foreach (UltraGridColumn c in DisplayLayout.Bands[0].Columns)
                c.Hidden = ColumnPrefixes != null && ColumnPrefixes.Length > 0 && !ColumnPrefixes.Any(p => c.Key.StartsWith(p, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A read-only list: whole-row selection, no adding or deleting.</summary>
        public void MakeSimpleGrid()
        {
            DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            if (DisplayLayout.Bands.Count() == 0) return;
            // Only columns that exist now become read-only. The AllowAddNew, AllowDelete and click
            // settings above are on the layout override, so they still apply after a rebind.
            foreach (UltraGridColumn c in DisplayLayout.Bands[0].Columns) c.CellActivation = Activation.NoEdit;
        }

        /// <summary>Shows the catalog columns in their order with their captions and widths (0 hidden).</summary>
        public void CreateColumns(List<CatalogColumn> columns)
        {
            m_columns = columns;
            ApplyColumns();
        }

        private void ApplyColumns()
        {
            // Runs in two passes: first hide grid columns that are not in the catalog list, then
            // show, caption, size and order the ones that are. Names are matched ignoring case.
            if (m_columns == null || DisplayLayout.Bands.Count() == 0) return;
            int position = 0;
            foreach (UltraGridColumn c in DisplayLayout.Bands[0].Columns)
            {
                CatalogColumn cc = m_columns.FirstOrDefault(x => string.Equals(x.Name, c.Key, StringComparison.OrdinalIgnoreCase));
                // A grid column with no catalog entry is always hidden, whatever its prefix.
                if (cc == null) { c.Hidden = true; continue; }
            }
            foreach (CatalogColumn cc in m_columns)
            {
                UltraGridColumn c = DisplayLayout.Bands[0].Columns.FirstOrDefault(x => string.Equals(x.Key, cc.Name, StringComparison.OrdinalIgnoreCase));
                if (c == null) continue;
                // A GridWidth of 0 hides a catalog column. A width is applied only when it is
                // above 0.
                c.Hidden = cc.GridWidth == 0;
                if (!string.IsNullOrEmpty(cc.Caption)) c.Header.Caption = cc.Caption;
                if (cc.GridWidth > 0) c.Width = cc.GridWidth;
                // Positions count only catalog columns found in the grid. For example, a catalog
                // of X, Missing, Y gives X position 0 and Y position 1.
                c.Header.VisiblePosition = position++;
            }
        }
    }
}
