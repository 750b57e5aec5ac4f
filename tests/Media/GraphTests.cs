using System;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.App.WinCan.VX.PIPEGRAPH;
using TORLATIX.WinCan.Data.EF;
using Tests.Grids;
using Xunit;

namespace Tests.Media
{
    public class GraphTests
    {
        // D1: after S-2 then S-1 are picked, the 2D graph's Back button brings the grid and the graph back to S-2.
        [Fact]
        public void BackButtonSelectsThePreviousSectionInGridAndGraph()
        {
            using (var s = new ProjectSession())
            {
                var ctx = s.Project.UserDatabase.Entity;
                Guid s1 = Guid.NewGuid(), s2 = Guid.NewGuid();
                ctx.SECTION.AddObject(new SECTION { OBJ_PK = s1, OBJ_Project_FK = s.Project.Id, OBJ_Key = "S-1", OBJ_Length = 40 });
                ctx.SECTION.AddObject(new SECTION { OBJ_PK = s2, OBJ_Project_FK = s.Project.Id, OBJ_Key = "S-2", OBJ_Length = 20 });
                ctx.SaveChanges();
                var form = s.NewSectionForm();
                var grid = ProjectSession.Grid(form, "GridSections");
                foreach (var pk in new[] { s2, s1 }) { grid.SetCurrentRecord(pk); ProjectSession.Pump(200); }
                var vp = ProjectSession.Field<VisualPipe>(form, "visualPipeNetwork");
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(ProjectSession.Field<Button>(vp, "cmdBack"), new object[] { EventArgs.Empty });
                ProjectSession.Pump(300);
                Assert.Equal(s2, ((SECTION)grid.CurrentObject).OBJ_PK);
                Assert.Equal(s2, ProjectSession.Field<Guid?>(vp, "m_CurrentSectionKey"));
            }
        }
    }
}
