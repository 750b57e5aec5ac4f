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
    /// <summary>Job I11: the manholes grid's wizard, "new" → preset and parts wizard → parts dialog, stores the manhole with its parts and in-/outlets.</summary>
    public class ManholeWizardTests
    {
        [Fact]
        public void NewManholeFromWizardHasItsPartsAndConnections()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = ProjectSession.Grid(s.NewNodeForm(), "GridNodes");
                // A presets file the user already has (the program writes its markup from hidden texts, whose keys are the element names).
                string dir = Path.Combine(TORLATIX.WinCan.Common.Application.Environment.ConfigPath, "_cpCfOgR1yBUqopjd7");
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "_cSfmoePDz3nb2pHz"), "<p><_cB4mrfvCYNC><_cpuidcawPEe>P</_cpuidcawPEe><_cmedyIl9cYS>2</_cmedyIl9cYS><_cNlMjJa1RP1>1</_cNlMjJa1RP1></_cB4mrfvCYNC></p>");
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
                Assert.Equal(3, s.Project.UserDatabase.Entity.NODENTRY.Count(e => e.NOE_Node_FK == node.OBJ_PK));
                Assert.Equal(1, s.Project.UserDatabase.Entity.NODPART.Count(p => p.NOP_Node_FK == node.OBJ_PK));
            }
        }
    }
}
