/*
 * Shows, in a read-only grid, the rows of one table of a catalog DataSet that match a filter,
 * limited to the columns whose names start with a prefix. The grid is filled when the dialog is
 * first shown, so CatalogBase, Table, Prefix and Filter must be set before that. The rows are
 * copied into a new table, so nothing shown is bound to the catalog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.WinCan.UI
{
    /// <summary>Shows the deleted catalog rows that a restore would bring back (table, column prefix, filter) and asks to go on.</summary>
    public class CatalogEditorUndoDelete : BaseDialog
    {
        private readonly DataGridView m_grid = new DataGridView();

        public CatalogEditorUndoDelete(string title)
            : base(TORLATIX.Core.Translation.Txt("CatalogEditorUndoDelete", "Title", "Undo delete") + (string.IsNullOrEmpty(title) ? "" : ": " + title))
        {
            ClientSize = new Size(640, 400);
            m_grid.Dock = DockStyle.Fill;
            m_grid.ReadOnly = true;
            m_grid.AllowUserToAddRows = false;
            m_grid.AllowUserToDeleteRows = false;
            m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            midPanel.Controls.Add(m_grid);
            // Filling waits for Shown so that the properties set after construction are used.
            Shown += (s, e) => Fill();
        }

        public CatalogBase CatalogBase { get; set; }
        public string Table { get; set; }
        public string Prefix { get; set; }
        public string Filter { get; set; }

        private void Fill()
        {
            // The cast goes through object, so a CatalogBase that is not a DataSet gives null and
            // the grid stays empty.
            DataSet ds = (object)CatalogBase as DataSet;
            if (ds == null || string.IsNullOrEmpty(Table) || !ds.Tables.Contains(Table)) return;
            DataTable source = ds.Tables[Table];
            DataRow[] rows;
            // A filter that Select rejects shows no rows instead of failing.
            try { rows = string.IsNullOrEmpty(Filter) ? source.Select() : source.Select(Filter); }
            catch (Exception) { rows = new DataRow[0]; }
            var shown = new DataTable(Table);
            // An empty Prefix keeps every column. Otherwise the match ignores case.
            var columns = source.Columns.Cast<DataColumn>().Where(c => string.IsNullOrEmpty(Prefix) || c.ColumnName.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase)).ToList();
            foreach (var c in columns) shown.Columns.Add(c.ColumnName, c.DataType);
            // Values are copied column by column in the same order as the new table's columns.
            foreach (var r in rows) shown.Rows.Add(columns.Select(c => r[c]).ToArray());
            m_grid.DataSource = shown;
        }
    }
}
