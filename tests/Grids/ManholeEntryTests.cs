/*
 * Checks that the manholes editor opens the manhole entry dialog for a new manhole once the
 * selected manhole uses the EN124 template, and that the entry is saved with one inspection. A
 * first manhole is stored and its single inspection is switched to that template. Selecting it in
 * a new node form sets the project's current node template, and the dialog is then filled through
 * its private fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan.Data.EF;
using Xunit;

namespace Tests.Grids
{
    /// <summary>With the shipped EN 124 manhole template, a new manhole is entered in the manhole entry dialog and saved with its inspection.</summary>
    public class ManholeEntryTests
    {
        [Fact]
        public void NewManholeOfEn124TemplateIsSavedFromTheEntryDialog()
        {
            using (ProjectSession s = new ProjectSession())
            {
                // A manhole surveyed with the shipped EN124 template is selected: the manholes editor takes its template.
                SYSTPL en124 = s.Project.SystemDatabase.Entity.SYSTPL.ToList().Single(t => t.TPL_Key == "EN124");
                s.Project.StartAddingNewMainObject();
                NODE first = (NODE)s.Project.NewObject(typeof(NODE), null, false);
                first.OBJ_Key = "M-1";
                s.Project.EndAddingNewMainObject_Save();
                // Single asserts that the saved manhole has exactly one inspection; the commit
                // stores the template change before the editor is opened.
                s.Project.UserDatabase.Entity.NODINSP.ToList().Single(i => i.INS_Node_FK == first.OBJ_PK).INS_Template_REF = en124.TPL_PK;
                s.Project.UserDatabase.Commit();
                GridContainer grid = ProjectSession.Grid(s.NewNodeForm(), "GridNodes");
                grid.SetCurrentRecord(first.OBJ_PK);
                ProjectSession.Pump();
                Assert.Equal("EN124", s.Project.CurrentTemplateNode.TPL_Key);
                bool shown = false;
                // BeginInvoke defers the action until the dialog's modal loop is running, so the
                // fields are set while it is shown; shown records that the dialog appeared.
                ProjectSession.OnNextDialog<ManholeEntryDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    shown = true;
                    ProjectSession.Field<NODE>(d, "m_EditNODE").OBJ_Key = "M-124";
                    ProjectSession.Field<Button>(d, "cmdOk").PerformClick();
                    if (d.Visible) d.Close();
                })));
                grid.ExecuteNew();
                Assert.True(shown);
                NODE node = s.Project.UserDatabase.Entity.NODE.ToList().Single(n => n.OBJ_Key == "M-124");
                Assert.Equal(1, s.Project.UserDatabase.Entity.NODINSP.Count(i => i.INS_Node_FK == node.OBJ_PK));
            }
        }
    }
}
