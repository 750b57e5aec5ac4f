using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan.Data.EF;
using Xunit;

namespace Tests.Grids
{
    /// <summary>The section grid of the sections editor (SectionForm) of an open project.</summary>
    public class SectionGridTests
    {
        private static SECTION NewSection(ProjectSession s, GridContainer grid, string key)
        {
            grid.ExecuteNew();
            SECTION sec = (SECTION)s.Project.GetCurrentObject(typeof(SECTION), false);
            sec.OBJ_Key = key;
            Assert.True(grid.ExecuteSave());
            return sec;
        }

        // New creates a section (with its first inspection) in the edit grid; Save commits it and the list shows it.
        [Fact]
        public void NewSectionIsSavedAndListed()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = ProjectSession.Grid(s.NewSectionForm(), "GridSections");
                SECTION sec = NewSection(s, grid, "S-100");
                Assert.Contains(grid.CurrentListObjects(), o => ((SECTION)o).OBJ_Key == "S-100");
                Assert.Equal(1, s.Project.UserDatabase.Entity.SECTION.Count(x => x.OBJ_Key == "S-100"));
                Assert.Equal(1, s.Project.UserDatabase.Entity.SECINSP.Count(i => i.INS_Section_FK == sec.OBJ_PK));
            }
        }

        // Cancel of a new section drops it from the database.
        [Fact]
        public void CancelledNewSectionIsDropped()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = ProjectSession.Grid(s.NewSectionForm(), "GridSections");
                grid.ExecuteNew();
                Guid pk = ((SECTION)s.Project.GetCurrentObject(typeof(SECTION), false)).OBJ_PK;
                grid.ExecuteCancel(true);
                Assert.Equal(0, s.Project.UserDatabase.Entity.SECTION.Count(x => x.OBJ_PK == pk));
                Assert.Empty(grid.CurrentListObjects());
            }
        }

        // Edit switches to the edit grid; a changed key is saved.
        [Fact]
        public void EditedSectionKeyIsSaved()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = ProjectSession.Grid(s.NewSectionForm(), "GridSections");
                SECTION sec = NewSection(s, grid, "S-1");
                grid.ExecuteEdit();
                Assert.Same(sec, grid.GridEdit.DataSource is System.Collections.IList l && l.Count > 0 ? l[0] : null);
                sec.OBJ_Key = "S-2";
                Assert.True(grid.ExecuteSave());
                Assert.Equal("S-2", s.Project.UserDatabase.Entity.SECTION.Where(x => x.OBJ_PK == sec.OBJ_PK).Select(x => x.OBJ_Key).First());
            }
        }

        // Delete (answered Yes) marks the section deleted and takes it off the list.
        [Fact]
        public void DeletedSectionIsMarkedAndUnlisted()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = ProjectSession.Grid(s.NewSectionForm(), "GridSections");
                SECTION sec = NewSection(s, grid, "S-DEL");
                ProjectSession.AnswerNextMessageBox(DialogResult.Yes);
                grid.ExecuteDelete();
                Assert.NotNull(sec.OBJ_Deleted);
                Assert.DoesNotContain(grid.CurrentListObjects(), o => ReferenceEquals(o, sec));
            }
        }

        // Copy and paste a section makes a second section with the copied values.
        [Fact]
        public void CopiedSectionIsPasted()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = ProjectSession.Grid(s.NewSectionForm(), "GridSections");
                SECTION sec = NewSection(s, grid, "S-COPY");
                grid.ExecuteCopy();
                grid.ExecutePaste();
                // The pasted section is added to the project and saved with the next commit.
                s.Project.UserDatabase.Commit();
                Assert.Equal(2, s.Project.UserDatabase.Entity.SECTION.Count(x => x.OBJ_Deleted == null));
                Assert.Equal(2, s.Project.UserDatabase.Entity.PROJHIST.Count());
            }
        }
    }
}
