/*
 * Hosts catalog editor controls on a WinForms form and checks their behaviour once handles exist.
 * The first test builds a parent table and a child table inside a catalog, then binds a
 * `BaseCatalogEditor` that links parent `ID` to child `PID`. It requeries with one parent row,
 * searches the visible rows, edits the current row through its column input and checks the change
 * reaches the catalog table. The second test only checks that six editor controls can be
 * constructed and hosted without failing.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TORLATIX.WinCan;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.WinCan.UI;
using Xunit;

namespace Tests.WinCanUI
{
    public class ControlsTests
    {
        [Fact]
        public void CatalogEditor_RequeryShowsOnlyChildRowsOfParent()
        {
            var parents = new DataTable("P");
            parents.Columns.Add("ID", typeof(int));
            var p1 = parents.Rows.Add(1);
            var p2 = parents.Rows.Add(2);
            var catalog = new TORLATIX.WinCan.Standards.CatalogBase();
            var children = catalog.Tables.Add("C");
            children.Columns.Add("PID", typeof(int));
            children.Columns.Add("NAME", typeof(string));
            children.Rows.Add(1, "a");
            children.Rows.Add(2, "b");
            // Two children belong to parent 2 and one to parent 1, so the requery has rows both to
            // show and to hide.
            children.Rows.Add(2, "c");

            using (var form = new Form())
            {
                var editor = new BaseCatalogEditor { Dock = DockStyle.Fill, ParentKeyName = "ID", ChildKeyName = "PID" };
                form.Controls.Add(editor);
                // Handle creation happens before `CreateControls` and `Bind`, so the editor works
                // as it would on a shown form.
                form.CreateControl();
                var name = new CatalogColumn("NAME", "Name", 0, 0, 0, 100, 50);
                editor.CreateControls(new List<CatalogColumn> { name });
                editor.Bind(catalog, "C", null, "NAME");
                // `p2` carries ID 2, so only the "b" and "c" rows match; "a" has PID 1.
                editor.Requery(new[] { p2 });
                Assert.True(editor.Find("NAME", "c"));
                Assert.False(editor.Find("NAME", "a"));
                // The failed search for "a" must leave the position on "c".
                Assert.Equal("c", editor.CurrentRow["NAME"]);
                name.Input.Value = "z";
                editor.Update();
                // Index 2 is the third row added, "c", so this shows `Update` wrote the input
                // value back into the catalog's own table.
                Assert.Equal("z", children.Rows[2]["NAME"]);
                Assert.False(editor.IsDisabled);
            }
        }

        [Fact]
        public void EditorsAreCreatedAsTheDesignersDo()
        {
            using (var form = new Form())
            {
                form.Controls.Add(new NavigatorTree());
                form.Controls.Add(new AdvancedUltraGrid());
                form.Controls.Add(new TemplateEditor());
                form.Controls.Add(new TemplateColumnEditor());
                form.Controls.Add(new BaseGridEditor());
                form.Controls.Add(new GridEdit());
                form.CreateControl();
                // A count of six shows every control was added and created without throwing.
                Assert.Equal(6, form.Controls.Count);
            }
        }
    }
}
