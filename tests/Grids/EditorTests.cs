using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan.Data.EF;
using Xunit;

namespace Tests.Grids
{
    /// <summary>The editors of an open project.</summary>
    public class EditorTests
    {
        // The sections editor opens by its tab as an MDI child of the main window, its observation grid hosted in
        // it (the observation dialog needs that parent form); it lists the project's sections, and selecting one fills the inspection grid.
        [Fact]
        public void SectionsEditorListsSectionsAndTheirInspections()
        {
            using (ProjectSession s = new ProjectSession())
            {
                s.Project.StartAddingNewMainObject();
                SECTION sec = (SECTION)s.Project.NewObject(typeof(SECTION), null, false);
                sec.OBJ_Key = "S-7";
                s.Project.EndAddingNewMainObject_Save();
                SectionForm form = s.NewSectionForm();
                Assert.Contains(form, ProjectSession.Main.MdiChildren);
                Assert.Same(form, ProjectSession.Grid(form, "GridObservations").ParentForm);
                GridContainer sections = ProjectSession.Grid(form, "GridSections");
                Assert.Contains(sections.CurrentListObjects(), o => ((SECTION)o).OBJ_Key == "S-7");
                sections.SetCurrentRecord(sec.OBJ_PK);
                Assert.Single(ProjectSession.Grid(form, "GridInspections").CurrentListObjects());
            }
        }

        // The project editor saves an edited project and a new job; its grids look up their edit views by name and
        // object type (PROGVIEW NAME, OBJTYPE) without a database error.
        [Fact]
        public void ProjectEditorSavesProjectAndNewJob()
        {
            using (ProjectSession s = new ProjectSession())
            {
                ProjectForm form = Tests.Start.StartSession.Editor<ProjectForm>(ProjectSession.Main.RunFunction_ProjectEditor, p => p.ProjectForm);
                GridContainer project = ProjectSession.Grid(form, "GridPROJECT");
                project.ExecuteEdit();
                s.Project.ThisProject.PRJ_Key = "Renamed";
                Assert.True(project.ExecuteSave());
                GridContainer jobs = ProjectSession.Grid(form, "GridJOB");
                jobs.ExecuteNew();
                ((JOB)s.Project.GetCurrentObject(typeof(JOB), false)).JOB_Key = "Job2";
                Assert.True(jobs.ExecuteSave());
                Assert.Equal("Renamed", s.Project.UserDatabase.Entity.PROJECT.Select(p => p.PRJ_Key).First());
                Assert.Equal(2, s.Project.UserDatabase.Entity.JOB.Count());
            }
        }

        // Refreshing the list re-reads the project, so a section stored meanwhile appears.
        [Fact]
        public void RefreshShowsSectionsStoredMeanwhile()
        {
            using (ProjectSession s = new ProjectSession())
            {
                SectionForm form = s.NewSectionForm();
                GridContainer sections = ProjectSession.Grid(form, "GridSections");
                Assert.Empty(sections.CurrentListObjects());
                SECTION sec = (SECTION)s.Project.NewObject(typeof(SECTION), null, false);
                sec.OBJ_Key = "S-8";
                s.Project.UserDatabase.Commit();
                form.RefreshSECList();
                Assert.Contains(sections.CurrentListObjects(), o => ((SECTION)o).OBJ_Key == "S-8");
            }
        }
    
        // Laterals made one after the other in the laterals editor, on the main section the user gives, are stored
        // and listed there; the stored lateral's inspection asks nothing when the next one is made.
        [Fact]
        public void LateralsEditorStoresAndListsLaterals()
        {
            using (ProjectSession s = new ProjectSession())
            {
                SECTION main = (SECTION)s.Project.NewObject(typeof(SECTION), null, false);
                main.OBJ_Key = "S-1";
                s.Project.UserDatabase.Commit();
                LSForm form = Tests.Start.StartSession.Editor<LSForm>(ProjectSession.Main.RunFunction_LSEditor, p => p.LSForm);
                GridContainer grid = ProjectSession.Grid(form, "GridSections");
                int asked = 0;
                Timer t = new Timer { Interval = 100 };
                t.Tick += (o, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f.GetType().Name.Contains("MessageBox")) { asked++; f.DialogResult = DialogResult.Cancel; } };
                t.Start();
                foreach (string key in new[] { "L-1", "L-2" })
                {
                    grid.ExecuteNew();
                    SECTION lateral = (SECTION)s.Project.GetCurrentObject(typeof(SECTION), true);
                    lateral.OBJ_Key = key;
                    lateral.OBJ_Section_REF = main.OBJ_PK;
                    Assert.True(grid.ExecuteSave());
                }
                t.Dispose();
                Assert.Equal(0, asked);
                Assert.Equal(2, s.Project.UserDatabase.Entity.SECTION.Where(x => x.OBJ_Section_REF == main.OBJ_PK).ToList().Count(x => x.V_OBJ_IsLateral));
                Assert.Equal(new[] { "L-1", "L-2" }, grid.CurrentListObjects().Cast<SECTION>().Select(x => x.OBJ_Key).OrderBy(k => k));
            }
        }
}
}
