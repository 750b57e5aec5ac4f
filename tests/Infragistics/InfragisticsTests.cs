/*
 * Exercises the Infragistics grid, toolbar, dock and tab controls on real, shown forms.
 * UltraGridTests routes every case through WithGrid, which builds a form, lets the caller hook
 * events, binds a two-row table and then runs the test body. Edit simulates typing into one cell
 * through the grid's hosted DataGridView. The other tests build their own forms and call
 * Application.DoEvents after each step whose effect arrives through the message queue.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Tests.Infragistics
{
    /// <summary>The grid stand-in: edits reach the bound table, BeforeCellUpdate can refuse them, value lists map texts to values.</summary>
    [Collection("WinForms")]
    public class UltraGridTests
    {
        /// <summary>
        /// Row 0 is Id 1, Material 1, Length 12.5, and row 1 is Id 2, Material 2, Length 40. The
        /// edit and value-list tests rely on these numbers.
        /// </summary>
        private static DataTable Table()
        {
            var t = new DataTable("T");
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("Material", typeof(int));
            t.Columns.Add("Length", typeof(double));
            t.Rows.Add(1, 1, 12.5);
            t.Rows.Add(2, 2, 40.0);
            return t;
        }

        /// <summary>
        /// Goes through edit mode as a user would: the cell is activated, the text is put into the
        /// editing control, and leaving edit mode commits it, so BeforeCellUpdate and value-list
        /// mapping both run. Single() throws unless the grid hosts exactly one DataGridView.
        /// </summary>
        private static void Edit(UltraGrid grid, int row, string column, string text)
        {
            grid.Rows[row].Cells[column].Activate();
            grid.PerformAction(UltraGridAction.EnterEditMode);
            var view = grid.Controls.OfType<DataGridView>().Single();
            view.EditingControl.Text = text;
            // Marking the cell dirty tells the DataGridView that it holds an uncommitted change,
            // which is then committed when edit mode ends.
            view.NotifyCurrentCellDirty(true);
            grid.PerformAction(UltraGridAction.ExitEditMode);
            Application.DoEvents();
        }

        /// <summary>
        /// The setup callback runs before DataSource is assigned. This attaches handlers such as
        /// InitializeLayout or BeforeCellUpdate before the grid builds its layout and before any
        /// edit.
        /// </summary>
        private static void WithGrid(Action<UltraGrid, DataTable> test, Action<UltraGrid> setup = null)
        {
            using (var form = new Form { ShowInTaskbar = false })
            {
                var grid = new UltraGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                setup?.Invoke(grid);
                var table = Table();
                grid.DataSource = table;
                // The form is shown and messages are pumped before the test body runs, so the
                // grid's child controls and handles exist when cells are activated.
                form.Show();
                Application.DoEvents();
                test(grid, table);
            }
        }

        [Fact]
        public void CancelledBeforeCellUpdateKeepsTheOldValue()
        {
            WithGrid((grid, table) =>
            {
                // The handler below refuses -3, so the table keeps 12.5. It accepts 20, which
                // reaches the row.
                Edit(grid, 0, "Length", "-3");
                Assert.Equal(12.5, (double)table.Rows[0]["Length"]);
                Edit(grid, 0, "Length", "20");
                Assert.Equal(20.0, (double)table.Rows[0]["Length"]);
            }, grid => grid.BeforeCellUpdate += (s, e) => e.Cancel = Convert.ToDouble(e.NewValue) < 0);
        }

        [Fact]
        public void ValueListColumnShowsTextsAndStoresDataValues()
        {
            WithGrid((grid, table) =>
            {
                // The list maps data value 1 to Concrete and 2 to PVC. Row 1 stores 2, so its cell
                // reads PVC, and typing Concrete stores 1.
                var vl = grid.DisplayLayout.ValueLists.Add("Material");
                vl.ValueListItems.Add(1, "Concrete");
                vl.ValueListItems.Add(2, "PVC");
                grid.DisplayLayout.Bands[0].Columns["Material"].ValueList = vl;
                Assert.Equal("PVC", grid.Rows[1].Cells["Material"].Text);
                Edit(grid, 1, "Material", "Concrete");
                Assert.Equal(1, (int)table.Rows[1]["Material"]);
                Assert.Equal("Concrete", grid.Rows[1].Cells["Material"].Text);
            });
        }

        [Fact]
        public void NoEditColumnIsReadOnlyAndHiddenColumnIsNotShown()
        {
            WithGrid((grid, table) =>
            {
                // Activation.NoEdit and Hidden, set in InitializeLayout, show up on the hosted
                // DataGridView as ReadOnly and as Visible false.
                var view = grid.Controls.OfType<DataGridView>().Single();
                Assert.True(view.Columns["Id"].ReadOnly);
                Assert.False(view.Columns["Length"].Visible);
            }, grid => grid.InitializeLayout += (s, e) =>
            {
                e.Layout.Bands[0].Columns["Id"].CellActivation = Activation.NoEdit;
                e.Layout.Bands[0].Columns["Length"].Hidden = true;
            });
        }
    }

    /// <summary>
    /// Tests in the same xUnit collection never run in parallel with each other, which these
    /// shown-form tests need.
    /// </summary>
    [Collection("WinForms")]
    public class ToolbarsAndDockTests
    {
        [Fact]
        public void RibbonButtonClickRaisesToolClickWithItsKeyAndStateButtonToggles()
        {
            using (var form = new Form { ShowInTaskbar = false })
            {
                var mgr = new UltraToolbarsManager(new System.ComponentModel.Container());
                mgr.Tools.Add(new ButtonTool("Save"));
                mgr.Tools.Add(new StateButtonTool("Show"));
                var tab = mgr.Ribbon.Tabs.Add("Home");
                var group = new RibbonGroup("G");
                tab.Groups.Add(group);
                group.Tools.AddTool("Save");
                group.Tools.AddTool("Show");
                string clicked = null;
                mgr.ToolClick += (s, e) => clicked = e.Tool.Key;
                mgr.DockWithinContainer = form;
                form.Show();
                Application.DoEvents();
                // Ribbon buttons are looked up by tool key as items of the first ToolStrip inside
                // the RibbonBar control that is not a MenuStrip.
                var strip = form.Controls.Find("RibbonBar", true).Single().Controls.OfType<ToolStrip>().First(x => !(x is MenuStrip));
                strip.Items["Save"].PerformClick();
                Assert.Equal("Save", clicked);
                strip.Items["Show"].PerformClick();
                Assert.Equal("Show", clicked);
                // The state button must report Checked both through the manager's tool and through
                // the group's instance of it.
                Assert.True(((StateButtonTool)mgr.Tools["Show"]).Checked);
                Assert.True(((StateButtonTool)group.Tools["Show"]).Checked);
            }
        }

        [Fact]
        public void ClosedPaneStaysHiddenInTheFormAndShowPutsItBack()
        {
            using (var form = new Form { ShowInTaskbar = false, Size = new Size(600, 400) })
            {
                var tree = new TreeView();
                var dock = new UltraDockManager(new System.ComponentModel.Container());
                dock.HostControl = form;
                var area = new DockAreaPane(DockedLocation.DockedLeft, Guid.NewGuid());
                area.Panes.Add(new DockableControlPane(tree) { Key = "Tree" });
                dock.DockAreas.AddRange(new[] { area });
                form.Show();
                Application.DoEvents();
                Assert.Same(form, tree.FindForm());
                // Closing the pane hides the tree but leaves it parented to the form, so FindForm
                // still returns that form.
                dock.ControlPanes["Tree"].Close();
                Application.DoEvents();
                Assert.Same(form, tree.FindForm());
                Assert.False(tree.Visible);
                dock.PaneFromControl(tree).Show();
                Application.DoEvents();
                Assert.True(tree.Visible);

                var saved = new MemoryStream();
                dock.ControlPanes["Tree"].Close();
                dock.SaveAsXML(saved);
                dock.ControlPanes["Tree"].Show();
                // SaveAsXML leaves the stream at its end, so it is rewound before LoadFromXML.
                // Loading then restores the closed state that was saved before Show.
                saved.Position = 0;
                dock.LoadFromXML(saved);
                Assert.True(dock.ControlPanes["Tree"].Closed);
            }
        }

        [Fact]
        public void TabControlShowsOnlyTheSelectedPage()
        {
            using (var form = new Form { ShowInTaskbar = false })
            {
                var tabs = new UltraTabControl { Dock = DockStyle.Fill };
                form.Controls.Add(tabs);
                var a = new UltraTab("A", "A");
                var b = new UltraTab("B", "B");
                tabs.Tabs.AddRange(new[] { a, b });
                string changed = null;
                tabs.SelectedTabChanged += (s, e) => changed = e.Tab.Key;
                form.Show();
                Assert.Same(a, tabs.SelectedTab);
                // The first tab is selected when the form is shown. Stepping to the next tab
                // raises SelectedTabChanged with key B and leaves only B's page visible.
                tabs.PerformAction(UltraTabControlAction.SelectNextTab);
                Assert.Equal("B", changed);
                Assert.True(b.TabPage.Visible);
                Assert.False(a.TabPage.Visible);
            }
        }
    }
}
