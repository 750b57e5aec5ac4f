/*
 * Checks that filters and sorting set in an InitializeLayout handler decide which rows the grid
 * displays, and in what order. WithGrid builds a three-row table and attaches the handler before
 * binding, so the handler runs during binding. It then shows the form, pumps messages and hands
 * the grid to the test body. Ids reads the displayed order back from the DataGridView the grid
 * hosts.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests.Gaps
{
    /// <summary>Column filters added in InitializeLayout hide the rows that fail them; a sorted column orders the rows.</summary>
    [Collection("WinForms")]
    public class GridFilterSortTests
    {
        private static DataTable Table()
        {
            var t = new DataTable("T");
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("IsChecked", typeof(bool));
            t.Columns.Add("SubObjectId", typeof(string));
            t.Rows.Add(1, true, null);
            t.Rows.Add(2, false, "A");
            t.Rows.Add(3, true, "B");
            return t;
        }

        /// <summary>
        /// Reads the Id cell of each row in display order, so hidden rows are missing and sorted
        /// rows come back in their new order; Single throws unless the grid hosts exactly one
        /// DataGridView.
        /// </summary>
        private static int[] Ids(UltraGrid grid) =>
            grid.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["Id"].Value).ToArray();

        private static void WithGrid(Action<UltraGrid> test, InitializeLayoutEventHandler layout)
        {
            using (var form = new Form { ShowInTaskbar = false })
            {
                var grid = new UltraGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                // The handler is attached before DataSource is set because binding is what raises
                // InitializeLayout; attached afterwards it would miss that binding.
                grid.InitializeLayout += layout;
                grid.DataSource = Table();
                form.Show();
                // Pumping messages lets the shown grid finish its layout before the test body
                // reads it.
                Application.DoEvents();
                test(grid);
            }
        }

        [Fact]
        public void BoolFilterShowsOnlyMatchingRowsAndClearingShowsAllAgain()
        {
            WithGrid(grid =>
            {
                // Only rows 1 and 3 have IsChecked true, so row 2 is hidden until the filters are
                // cleared.
                Assert.Equal(new[] { 1, 3 }, Ids(grid));
                grid.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
                Application.DoEvents();
                Assert.Equal(new[] { 1, 2, 3 }, Ids(grid));
            }, (s, e) =>
            {
                var filters = e.Layout.Bands[0].ColumnFilters;
                filters.ClearAllFilters();
                filters["IsChecked"].FilterConditions.Add(FilterComparisionOperator.Equals, true);
            });
        }

        [Fact]
        public void NullFilterKeepsRowsWithoutValue()
        {
            // Row 1 is the only row whose SubObjectId is null, so the DBNull condition leaves [1];
            // the Count check keeps the handler from adding a second condition if it runs again.
            WithGrid(grid => Assert.Equal(new[] { 1 }, Ids(grid)), (s, e) =>
            {
                var cf = e.Layout.Bands[0].ColumnFilters["SubObjectId"];
                if (cf.FilterConditions.Count == 0) cf.FilterConditions.Add(FilterComparisionOperator.Equals, DBNull.Value);
            });
        }

        [Fact]
        public void GroupBySortedColumnOrdersTheRows()
        {
            WithGrid(grid => Assert.Equal(new[] { 3, 2, 1 }, Ids(grid)), (s, e) =>
            {
                var band = e.Layout.Bands[0];
                // The first true asks for descending order, so ids 1, 2, 3 come back as 3, 2, 1.
                band.SortedColumns.Add(band.Columns["Id"], true, true);
            });
        }
    }
}
