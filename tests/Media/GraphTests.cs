/*
 * Checks the 2D views of the section and manhole editors and the radius-scan mesh reader. The
 * editor tests write records straight through the entity context, save them, and open the editor.
 * They then pick records in its grid, pumping messages between picks, and read the pipe or manhole
 * control's private fields by reflection. The scan test parses a temporary file.
 */
using System;
using System.Linq;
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
        // After S-2 then S-1 are picked, the 2D graph's Back button brings the grid and the graph back to S-2.
        [Fact]
        public void BackButtonSelectsThePreviousSectionInGridAndGraph()
        {
            using (var s = new ProjectSession())
            {
                var ctx = s.Project.UserDatabase.Entity;
                Guid s1 = Guid.NewGuid(), s2 = Guid.NewGuid();
                ctx.SECTION.AddObject(new SECTION { OBJ_PK = s1, OBJ_Project_FK = s.Project.Id, OBJ_Key = "S-1", OBJ_Length = 40 });
                ctx.SECTION.AddObject(new SECTION { OBJ_PK = s2, OBJ_Project_FK = s.Project.Id, OBJ_Key = "S-2", OBJ_Length = 20 });
                // Saved before the editor opens, so its section list reads both.
                ctx.SaveChanges();
                var form = s.NewSectionForm();
                var grid = ProjectSession.Grid(form, "GridSections");
                // S-2 is picked first so it is the previous section once S-1 is current; each pump
                // lets the graph follow the grid.
                foreach (var pk in new[] { s2, s1 }) { grid.SetCurrentRecord(pk); ProjectSession.Pump(200); }
                var vp = ProjectSession.Field<VisualPipe>(form, "visualPipeNetwork");
                // OnClick is protected, so it is called by reflection; unlike PerformClick, it
                // raises Click even when the button cannot be selected.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(ProjectSession.Field<Button>(vp, "cmdBack"), new object[] { EventArgs.Empty });
                ProjectSession.Pump(300);
                Assert.Equal(s2, ((SECTION)grid.CurrentObject).OBJ_PK);
                // Back must move both the grid and the graph.
                Assert.Equal(s2, ProjectSession.Field<Guid?>(vp, "m_CurrentSectionKey"));
            }
        }

        // A radius-scan file (two stacks of four points, each point written as two numbers) becomes a mesh.
        [Fact]
        public void RadiusScanStacksBecomeAMesh()
        {
            // GetTempFileName creates an empty file, which WriteAllText then overwrites.
            string file = System.IO.Path.GetTempFileName();
            // The two entries, 0 and 1, differ only in Dist, 605 and 705; each MPoints lists four
            // pairs.
            System.IO.File.WriteAllText(file, "[Setting]\nUsePointValues=1\n[RadiusScan]\n"
                + "0=\"Radius:191 150;Dist:605;MPoints:150 72700,160 72750,170 72800,180 72850;MExt:72700,72700;Flags:0,0\"\n"
                + "1=\"Radius:191 150;Dist:705;MPoints:150 72700,160 72750,170 72800,180 72850;MExt:72700,72700;Flags:0,0\"\n");
            var scan = new RadiusScan();
            scan.RadiusMesh(file);
            Assert.NotEmpty(scan.m_esEntities);
            // The expected 0.705, to three places, is the larger Dist of 705 divided by a
            // thousand.
            Assert.Equal(0.705, scan.m_maxDistM, 3);
        }

        // Manholes picked in the manholes editor (the second one without an inspection) are drawn in its 2D manhole control.
        [Fact]
        public void PickedManholeIsDrawnIn2D()
        {
            using (var s = new ProjectSession())
            {
                var ctx = s.Project.UserDatabase.Entity;
                Guid n1 = Guid.NewGuid(), n2 = Guid.NewGuid();
                // Only MH-1 gets a size and depth.
                ctx.NODE.AddObject(new NODE { OBJ_PK = n1, OBJ_Project_FK = s.Project.Id, OBJ_Key = "MH-1", OBJ_Size1 = 1000, OBJ_DepthToInvert = 2.5m });
                ctx.NODE.AddObject(new NODE { OBJ_PK = n2, OBJ_Project_FK = s.Project.Id, OBJ_Key = "MH-2" });
                ctx.SaveChanges();
                s.Project.StartAddingNewMainObject();
                // The inspection is added to MH-2 only, inside one add-and-save bracket.
                s.Project.NewObject(typeof(NODINSP), ctx.NODE.First(n => n.OBJ_PK == n2), false);
                s.Project.EndAddingNewMainObject_Save();
                var form = s.NewNodeForm();
                // MH-1 is picked last, so it is the current manhole.
                foreach (var pk in new[] { n2, n1 }) { ProjectSession.Grid(form, "GridNodes").SetCurrentRecord(pk); ProjectSession.Pump(200); }
                var mc = ProjectSession.Field<ManholeControl>(form, "manhole2DControl");
                Assert.Equal(n1, ProjectSession.Field<Guid?>(mc, "m_CurrentManholeKey"));
                // The control is sized to match the bitmap it is drawn into.
                mc.Size = new System.Drawing.Size(300, 200);
                var bmp = new System.Drawing.Bitmap(300, 200);
                mc.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, 300, 200));
                int dark = 0;
                // Every second pixel in each direction is sampled, 150 by 100 samples, and one
                // with brightness under 0.5 counts as dark.
                for (int x = 0; x < 300; x += 2) for (int y = 0; y < 200; y += 2) if (bmp.GetPixel(x, y).GetBrightness() < 0.5) dark++;
                Assert.True(dark > 0);
            }
        }
    }
}
