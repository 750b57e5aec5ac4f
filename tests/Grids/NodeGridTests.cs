/*
 * Creates a manhole through the manholes grid and checks that saving it both lists it in the grid
 * and stores exactly one inspection for it.
 */
using System.Linq;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan.Data.EF;
using Xunit;

namespace Tests.Grids
{
    /// <summary>The manholes editor creates and saves a manhole through its grid.</summary>
    public class NodeGridTests
    {
        [Fact]
        public void NewManholeIsSavedWithItsInspection()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = ProjectSession.Grid(s.NewNodeForm(), "GridNodes");
                // ExecuteNew makes the new NODE the project's current object, which is how the
                // test gets hold of it.
                grid.ExecuteNew();
                NODE node = (NODE)s.Project.GetCurrentObject(typeof(NODE), false);
                node.OBJ_Key = "M-1";
                Assert.True(grid.ExecuteSave());
                Assert.Contains(grid.CurrentListObjects(), o => ((NODE)o).OBJ_Key == "M-1");
                Assert.Equal(1, s.Project.UserDatabase.Entity.NODINSP.Count(i => i.INS_Node_FK == node.OBJ_PK));
            }
        }
    }
}
