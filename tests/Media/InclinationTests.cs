/*
 * Runs the forward inclination function of the OSD panel from start to finish. A section with one
 * inspection is saved and made current in both grids. Device communication is started and its
 * counter set, then the panel's button is clicked and measuring is stopped. The stored measurement
 * and point rows are read back from the entity context. Communication is stopped in finally even
 * when an assertion fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCanCOMM_V4;
using TORLATIX.WinCanCOMM_V4.UI;
using Tests.Grids;
using Xunit;

namespace Tests.Media
{
    public class InclinationTests
    {
        // With the OSD device started (its counter set) and an inspection picked, the OSD panel's forward inclination button
        // measures until Stop and stores an inclinometer measurement with its point for the inspection.
        [Fact]
        public void OsdInclinationStoresAMeasurement()
        {
            using (var s = new ProjectSession())
            {
                var ctx = s.Project.UserDatabase.Entity;
                var sec = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = s.Project.Id, OBJ_Key = "S-1" };
                ctx.SECTION.AddObject(sec);
                ctx.SaveChanges();
                s.Project.StartAddingNewMainObject();
                var ins = (SECINSP)s.Project.NewObject(typeof(SECINSP), sec, false);
                s.Project.EndAddingNewMainObject_Save();
                var form = s.NewSectionForm();
                // The section must be current before its inspection can be picked in the
                // inspections grid.
                ProjectSession.Grid(form, "GridSections").SetCurrentRecord(sec.OBJ_PK); ProjectSession.Pump(200);
                ProjectSession.Grid(form, "GridInspections").SetCurrentRecord(ins.INS_PK); ProjectSession.Pump(200);
                Super.StartWinCanCOMM(null, false);
                try
                {
                    Super.WinCanCOMM.SetValue(WinCanCOMM.Values.dDistanceSet, 12.5);   // the device's counter set
                    form.ActivateOSDPanel();
                    var panel = (ctlOSDPanel)Super.CurrentOSDPanel;
                    // The button is found by its text among the buttons of the panel's first
                    // FlowLayoutPanel; First throws if none matches.
                    panel.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<Button>().First(b => b.Text == "ForwardInclination").PerformClick();
                    ProjectSession.Pump(400);
                    // Measuring runs until this Stop call. The measurement and its single point
                    // are read from the context only after it.
                    panel.ExecutePanelFunction(WinCanCOMM.PanelFunctions.Stop, null, null);
                    var mes = ctx.SECMES.Single(m => m.MES_Inspection_FK == ins.INS_PK);
                    Assert.Equal("Inclinometer", mes.MES_Method);
                    Assert.Equal(1, ctx.SECMESPNT.Count(p => p.MP_Measurement_FK == mes.MES_PK));
                }
                finally { Super.StopWinCanCOMM(); }
            }
        }
    }
}
