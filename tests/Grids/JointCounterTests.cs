/*
 * Stores sections on the shipped Turkish catalog, each with one observation holding a counter, and
 * first enters an observation elsewhere through the observation dialog. It then picks each stored
 * observation's section and inspection and simulates a double click on the first row's AZKI cell.
 * A dialog hook presses increment and OK, and the test checks the text stored on each observation.
 */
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
    /// <summary>
    /// Sections of the shipped Turkish catalog are picked in the sections grid after an observation was entered
    /// on another section (its inspection then started by the program, not by an edit); a double click on an observation's
    /// AZKI cell steps the joint counter.
    /// </summary>
    public class JointCounterTests
    {
        [Fact]
        public void JointCounterStepsOnSectionsPickedAfterAnObservationWasEntered()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer observations = ObservationDialogTests.Observations(s);
                SectionForm form = (SectionForm)observations.ParentForm;
                // Single fails the test unless the system database holds exactly one catalog for
                // TUR.
                CATDIR turkish = s.Project.SystemDatabase.Entity.CATDIR.ToList().Single(c => c.CDIR_Country == "TUR");
                // The catalog is loaded as the observation dialog loads it.
                Assert.NotNull(CatalogHelper.GetCatalogHelper(turkish.CDIR_PK));
                // Section, inspection and observation are made between StartAddingNewMainObject
                // and EndAddingNewMainObject_Save, so the three are stored together; the
                // inspection takes the first system template.
                Func<string, string, SECOBS> joint = (key, counter) =>
                {
                    s.Project.StartAddingNewMainObject();
                    SECTION section = (SECTION)s.Project.NewObject(typeof(SECTION), null, false);
                    section.OBJ_Key = key;
                    SECINSP insp = (SECINSP)s.Project.NewObject(typeof(SECINSP), section, false);
                    insp.INS_Catalog_REF = turkish.CDIR_PK;
                    insp.INS_Template_REF = s.Project.SystemDatabase.Entity.SYSTPL.First().TPL_PK;
                    SECOBS obs = (SECOBS)s.Project.NewObject(typeof(SECOBS), insp, false);
                    obs.OBS_OpCode = "BAB"; obs.OBS_Distance = 1; obs.AZKI = counter;
                    s.Project.EndAddingNewMainObject_Save();
                    return obs;
                };
                SECOBS[] joints = { joint("S-2", "J5"), joint("S-3", "J9") };
                // The sections were stored outside the grid, so the list is re-read before they
                // are picked.
                form.RefreshSECList();
                ObservationDialogTests.InDialog("2.5", d => ObservationDialogTests.SaveCode(d, "BAC"));
                observations.ExecuteNew();

                DataGridView view = ProjectSession.Field<DataGridView>(observations.GridList, "m_View");
                // A question about a modified inspection would be answered Yes (its save then failed).
                ProjectSession.AnswerNextMessageBox(DialogResult.Yes);
                foreach (SECOBS obs in joints)
                {
                    ProjectSession.Grid(form, "GridSections").SetCurrentRecord(obs.SECINSP.INS_Section_FK);
                    ProjectSession.Grid(form, "GridInspections").SetCurrentRecord(obs.SECINSP.INS_PK);
                    ProjectSession.Pump();
                    // Looked up by its bound property, so the test does not rely on column order.
                    int column = view.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "AZKI").Index;
                    view.CurrentCell = view.Rows[0].Cells[column];
                    // The hook must be set before the double click, which shows the dialog
                    // modally; BeginInvoke posts the button clicks to run after the timer tick
                    // that found the dialog.
                    ProjectSession.OnNextDialog<JointCounterDialog>(d => d.BeginInvoke((Action)(() =>
                    {
                        ProjectSession.Field<Button>(d, "btnIncrement").PerformClick();
                        ProjectSession.Field<Button>(d, "btnOK").PerformClick();
                    })));
                    // The grid's private handler is called directly with column and row 0,
                    // standing in for a real double click.
                    typeof(UltraGrid).GetMethod("View_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(observations.GridList, new object[] { view, new DataGridViewCellEventArgs(column, 0) });
                }
                // Worked through: counter J5 incremented once gives J5/6, and J9 gives J9/10.
                Assert.Equal(new[] { "J5/6", "J9/10" }, joints.Select(o => o.OBS_Q3_Value));
            }
        }
    }
}
