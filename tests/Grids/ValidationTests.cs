/*
 * Drives a section form through a project session: two sections are saved, validation runs, and
 * the docked validation panel's grid is read and then double-clicked. A second test calls a
 * private grid check directly. Both tests reach private members by name through reflection, so
 * renaming those members breaks them at run time, not at build.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan.Data.EF;
using Xunit;
using SC = TORLATIX.WinCan.SEWERDAMAGECLASSES.DB;

namespace Tests.Grids
{
    /// <summary>Job I7: validation against the shipped definition lists the failing sections in the docked panel; a double-click selects one.</summary>
    public class ValidationTests
    {
        [Fact]
        public void FailingSectionIsListedAndDoubleClickSelectsIt()
        {
            using (ProjectSession s = new ProjectSession())
            {
                // The form is created before the sections exist, so its list has to be refreshed
                // once they are saved.
                SectionForm form = s.NewSectionForm();
                s.Project.StartAddingNewMainObject();
                SECTION ok = (SECTION)s.Project.NewObject(typeof(SECTION), null, false);
                ok.OBJ_Key = "S-1"; ok.OBJ_Length = 10;
                // Only S-1 gets a length; S-2 is left without one, and the test expects validation
                // to report exactly that section.
                SECTION noLength = (SECTION)s.Project.NewObject(typeof(SECTION), null, false);
                noLength.OBJ_Key = "S-2";
                s.Project.EndAddingNewMainObject_Save();
                form.RefreshSECList();
                // S-1 is made current first, so the final assertion can only pass if the
                // double-click moves the selection to S-2.
                ProjectSession.Grid(form, "GridSections").SetCurrentRecord(ok.OBJ_PK);
                ProjectSession.Pump();

                form.ExecuteValidation();
                UltraGrid list = ProjectSession.Field<UltraGrid>(form.CurrentValidationPanel, "ultraGrid1");
                ProjectSession.Pump();
                Assert.Equal(1, list.Rows.Count);
                Assert.Equal("S-2", list.Rows[0].Cells["Text"].Value);

                // Row 0, column 0 is the only listed row, S-2. The handler is private, hence the
                // reflection call.
                typeof(UltraGrid).GetMethod("View_CellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(list, new object[] { list, new DataGridViewCellEventArgs(0, 0) });
                Assert.Same(noLength, s.Project.GetCurrentObject(typeof(SECTION), false));
            }
        }

        // A manhole part without a cover insert and with no damage flag set passes the SHA check.
        [Fact]
        public void ShaPartWithoutCoverInsertAndNoFlagIsValid()
        {
            // The field is static, so it is set on the type before any grid is constructed.
            typeof(GridContainer).GetField("m_HasCoverInsert", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            var e = new TORLATIX.WinCan.GridEdit.EditRecordEventArgs();
            // One column is added per listed field, each tied to its database field through
            // Database.Field; no cell values are set.
            foreach (var f in new[] { SC.DEL, SC.NAM, SC.PLUSQ, SC.JRILF, SC.REMARK, SC.VALVE })
                e.AllColumns.Add(new TORLATIX.WinCan.GridColumn(f.Name, false, null, false) { Database = { Field = f } });
            using (GridContainer grid = new GridContainer())
                Assert.True((bool)typeof(GridContainer).GetMethod("Validate_NODPART_SHA_MACP6_LEVEL1", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { e, true }));
        }
    }
}
