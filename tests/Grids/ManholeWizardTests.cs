/*
 * Runs the manholes grid's wizard twice, first to create a manhole and then on that stored
 * manhole. Handlers for the entry dialog, the preset wizard and the parts dialog are queued before
 * ExecuteWizard. Each defers its clicks with BeginInvoke so they run once that dialog is shown.
 * The checks read the stored NODENTRY and NODPART rows for the new manhole, then confirm the parts
 * dialog still opens after its part loses its type.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.App.WinCan.VX.DIALOGS;
using TORLATIX.WinCan.Data.EF;
using Xunit;

namespace Tests.Grids
{
    /// <summary>The manholes grid's wizard, "new" → preset and parts wizard → parts dialog, stores the manhole with its parts and in-/outlets.</summary>
    public class ManholeWizardTests
    {
        [Fact]
        public void NewManholeFromWizardHasItsPartsAndConnections()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = ProjectSession.Grid(s.NewNodeForm(), "GridNodes");
                // Started from the program's folder, the data root gets the presets file the program ships (one preset, one inlet and one outlet).
                TORLATIX.WinCan.Common.Application.Environment.SetProgramRoot(Path.GetDirectoryName(typeof(MainForm).Assembly.Location));
                TORLATIX.WinCan.Common.Application.Environment.SetDataRoot(TORLATIX.WinCan.Common.Application.Environment.DataRoot);
                // OK without changing the entry dialog's choice leads on to the preset wizard.
                ProjectSession.OnNextDialog<WizardEntryDialog>(d => d.BeginInvoke((Action)(() => ProjectSession.Field<Button>(d, "buttonOK").PerformClick())));
                ProjectSession.OnNextDialog<WizardDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    VXWizardPanels wp = ProjectSession.Field<VXWizardPanels>(d, "m_Wizard");
                    ListBox presets = ProjectSession.Field<ListBox>(wp, "boxPresets");
                    presets.SelectedIndex = 0;
                    while (!d.IsLastStep()) ProjectSession.Field<Button>(d, "btnNext").PerformClick();
                    ProjectSession.Field<CheckedListBox>(wp, "checkedListManholeParts").SetItemChecked(0, true);
                    wp.UpdateWizardState();
                    ProjectSession.Field<Button>(d, "btnFinish").PerformClick();
                })));
                ProjectSession.OnNextDialog<ManholeWizardDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    ProjectSession.Field<NODE>(d, "m_EditNODE").OBJ_Key = "MW-1";
                    ProjectSession.Field<Button>(d, "cmdOk").PerformClick();
                })));
                grid.ExecuteWizard();
                NODE node = s.Project.UserDatabase.Entity.NODE.ToList().Single(n => n.OBJ_Key == "MW-1");
                // The preset's one inlet and one outlet give two entries, and the one checked part
                // gives one part row.
                Assert.Equal(2, s.Project.UserDatabase.Entity.NODENTRY.Count(e => e.NOE_Node_FK == node.OBJ_PK));
                Assert.Equal(1, s.Project.UserDatabase.Entity.NODPART.Count(p => p.NOP_Node_FK == node.OBJ_PK));
                // Reopened for the existing manhole, a stored part without a type still lets the dialog open.
                s.Project.UserDatabase.Entity.NODPART.ToList().Single(p => p.NOP_Node_FK == node.OBJ_PK).NOP_Type = null;
                s.Project.UserDatabase.Commit();
                grid.SetCurrentRecord(node.OBJ_PK);
                bool shown = false;
                ProjectSession.OnNextDialog<WizardEntryDialog>(d => d.BeginInvoke((Action)(() =>
                {
                    // Choosing the existing option leads straight to the parts dialog for the
                    // selected MW-1.
                    ProjectSession.Field<RadioButton>(d, "buttonExisting").Checked = true;
                    ProjectSession.Field<Button>(d, "buttonOK").PerformClick();
                })));
                // The dialog is closed at once, because only its opening is checked.
                ProjectSession.OnNextDialog<ManholeWizardDialog>(d => d.BeginInvoke((Action)(() => { shown = true; d.Close(); })));
                grid.ExecuteWizard();
                Assert.True(shown);
            }
        }
    }
}
