/*
 * Checks how inspections are added, picked and validated on the sections editor. Each test saves a
 * new section through the sections grid, which gives that section one inspection, then works on
 * the inspections grid beneath it. The new-inspection dialog and the question about keeping edits
 * are answered before ExecuteNew opens them. Results are read from the stored SECINSP rows or from
 * the project's current objects.
 */
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan.Data.EF;
using Xunit;

namespace Tests.Grids
{
    /// <summary>Inspections on the sections editor.</summary>
    public class InspectionGridTests
    {
        [Fact]
        public void NewInspectionDialogAddsAnInspection()
        {
            using (ProjectSession s = new ProjectSession())
            {
                SectionForm form = s.NewSectionForm();
                GridContainer sections = ProjectSession.Grid(form, "GridSections");
                sections.ExecuteNew();
                SECTION sec = (SECTION)s.Project.GetCurrentObject(typeof(SECTION), false);
                sec.OBJ_Key = "S-I1";
                Assert.True(sections.ExecuteSave());
                GridContainer inspections = ProjectSession.Grid(form, "GridInspections");
                // The handler picks the option for a new inspection and presses OK; if OK leaves
                // the dialog open, setting DialogResult closes it so ExecuteNew can return.
                ProjectSession.OnNextDialog<NewInspectionDialog>(d =>
                {
                    ProjectSession.Field<RadioButton>(d, "optNew").Checked = true;
                    ProjectSession.Field<Button>(d, "cmdOk").PerformClick();
                    if (d.Visible) d.DialogResult = DialogResult.OK;
                });
                // The inspection shown in the edit area asks whether to keep its changes first.
                ProjectSession.AnswerNextMessageBox(DialogResult.Yes);
                inspections.ExecuteNew();
                Assert.True(inspections.ExecuteSave());
                // The saved section already had one inspection, so the one added through the
                // dialog makes two.
                Assert.Equal(2, s.Project.UserDatabase.Entity.SECINSP.Count(i => i.INS_Section_FK == sec.OBJ_PK));
            }
        }

        // From just behind the inclination analysis's licence (MainForm.ToolClick.cs "Inclination"): the analysis is handed the current
        // inspection of the project, the one picked in the inspection grid; with none picked it is not opened.
        [Fact]
        public void InspectionPickedInTheGridIsTheCurrentOne()
        {
            using (ProjectSession s = new ProjectSession())
            {
                SectionForm form = s.NewSectionForm();
                GridContainer sections = ProjectSession.Grid(form, "GridSections");
                sections.ExecuteNew();
                SECTION sec = (SECTION)s.Project.GetCurrentObject(typeof(SECTION), false);
                sec.OBJ_Key = "S-I10";
                Assert.True(sections.ExecuteSave());
                // The current inspection is cleared first, so the later Assert.Same checks can
                // only pass through selection in the grid.
                s.Project.ResetCurrentObject(typeof(SECINSP), false);
                Assert.Null(s.Project.GetCurrentObject(typeof(SECINSP), false));
                GridContainer inspections = ProjectSession.Grid(form, "GridInspections");
                ProjectSession.OnNextDialog<NewInspectionDialog>(d =>
                {
                    ProjectSession.Field<RadioButton>(d, "optNew").Checked = true;
                    ProjectSession.Field<Button>(d, "cmdOk").PerformClick();
                    if (d.Visible) d.DialogResult = DialogResult.OK;
                });
                ProjectSession.AnswerNextMessageBox(DialogResult.Yes);
                inspections.ExecuteNew();
                Assert.True(inspections.ExecuteSave());
                SECINSP[] both = s.Project.UserDatabase.Entity.SECINSP.Where(i => i.INS_Section_FK == sec.OBJ_PK).ToArray();
                Assert.Equal(2, both.Length);
                foreach (SECINSP insp in both)
                {
                    // Each inspection's row is made active in turn and must then be the current
                    // one, so the result follows the selection and does not stay on either
                    // inspection.
                    inspections.GridList.ActiveRow = inspections.GridList.Rows.Cast<global::Infragistics.Win.UltraWinGrid.UltraGridRow>().Single(r => r.ListObject == insp);
                    Assert.Same(insp, s.Project.GetCurrentObject(typeof(SECINSP), false));
                }
            }
        }

        // Saving an inspection validates it against its catalog and template; the observation grid shows the result.
        [Fact]
        public void SavedInspectionIsValidated()
        {
            using (ProjectSession s = new ProjectSession())
            {
                SectionForm form = s.NewSectionForm();
                GridContainer sections = ProjectSession.Grid(form, "GridSections");
                sections.ExecuteNew();
                ((SECTION)s.Project.GetCurrentObject(typeof(SECTION), false)).OBJ_Key = "S-I8";
                Assert.True(sections.ExecuteSave());
                GridContainer inspections = ProjectSession.Grid(form, "GridInspections");
                // Editing and saving the existing inspection unchanged is enough for the save to
                // validate it.
                inspections.ExecuteEdit();
                Assert.True(inspections.ExecuteSave());
                // The result is read from the observation grid's private m_LastValidationResult
                // field; only its presence is checked, not its content.
                Assert.NotNull(ProjectSession.Field<object>(ProjectSession.Grid(form, "GridObservations"), "m_LastValidationResult"));
            }
        }
    }
}
