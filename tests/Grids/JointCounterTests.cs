using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Standards;
using Xunit;

namespace Tests.Grids
{
    /// <summary>Job E7: on an inspection of the shipped Turkish catalog, a double click on an observation's AZKI cell steps the joint counter.</summary>
    public class JointCounterTests
    {
        [Fact]
        public void DoubleClickOnJointCellStoresTheSteppedCounter()
        {
            using (ProjectSession s = new ProjectSession())
            {
                SectionForm form = s.NewSectionForm();
                CATDIR turkish = s.Project.SystemDatabase.Entity.CATDIR.ToList().Single(c => c.CDIR_Country == "TUR");
                // The catalog is loaded as the observation dialog loads it.
                Assert.NotNull(CatalogHelper.GetCatalogHelper(turkish.CDIR_PK));

                s.Project.StartAddingNewMainObject();
                SECTION section = (SECTION)s.Project.NewObject(typeof(SECTION), null, false);
                section.OBJ_Key = "S-1";
                SECINSP insp = (SECINSP)s.Project.NewObject(typeof(SECINSP), section, false);
                insp.INS_Catalog_REF = turkish.CDIR_PK;
                insp.INS_Template_REF = s.Project.SystemDatabase.Entity.SYSTPL.First().TPL_PK;
                SECOBS obs = (SECOBS)s.Project.NewObject(typeof(SECOBS), insp, false);
                obs.OBS_OpCode = "BAB"; obs.OBS_Distance = 1; obs.AZKI = "J5";
                s.Project.EndAddingNewMainObject_Save();
                form.RefreshSECList();
                ProjectSession.Grid(form, "GridSections").SetCurrentRecord(section.OBJ_PK);
                ProjectSession.Grid(form, "GridInspections").SetCurrentRecord(insp.INS_PK);
                ProjectSession.Pump();

                GridContainer observations = ProjectSession.Grid(form, "GridObservations");
                UltraGrid grid = observations.GridList;
                DataGridView view = ProjectSession.Field<DataGridView>(grid, "m_View");
                int column = view.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "AZKI").Index;
                view.CurrentCell = view.Rows[0].Cells[column];
                ProjectSession.OnNextDialog<JointCounterDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    ProjectSession.Field<Button>(d, "btnIncrement").PerformClick();
                    ProjectSession.Field<Button>(d, "btnOK").PerformClick();
                })));
                typeof(UltraGrid).GetMethod("View_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { view, new DataGridViewCellEventArgs(column, 0) });
                Assert.Equal("J5/6", s.Project.UserDatabase.Entity.SECOBS.ToList().Single().OBS_Q3_Value);
            }
        }
    }
}
