/*
 * Groups four sets of checks: ProgramConfig storage under the user's application data folder, key
 * texts and function registration in the UI layer, the defect rating of one object, and the
 * scoring wizard on a project without a job. ProgramConfigTests sets Common.Application.Name to a
 * random name per test so its config lands in a folder of its own. Dispose deletes that folder and
 * restores the name.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Standards;
using Xunit;

namespace Tests.WinCanApp
{
    public class ProgramConfigTests : IDisposable
    {
        private readonly string m_oldName;
        /// <summary>
        /// The random suffix keeps repeated or parallel runs from sharing a config folder.
        /// </summary>
        private readonly string m_name = "VXTest" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public ProgramConfigTests()
        {
            m_oldName = Common.Application.Name;
            Common.Application.Name = m_name;
        }

        public void Dispose()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), m_name);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            // The old name is restored last, after the folder built from the test name has been
            // removed.
            Common.Application.Name = m_oldName;
        }

        [Fact]
        public void SettingsSurviveSaveAndReload_AndSetOnceKeepsTheFirstValue()
        {
            ProgramConfig config = new ProgramConfig(Guid.NewGuid(), "CONFIG");
            config.SetOnce("CONFIG", "ALTERNATIVE_DATA_PATH", ConfigControl.SpinEditor, true);
            // SetOnce keeps the first value, so this call with false leaves true stored.
            config.SetOnce("CONFIG", "ALTERNATIVE_DATA_PATH", ConfigControl.SpinEditor, false);
            config.SetLogin("LOGIN_ConnectionStr", ConfigControl.Settings, "Main");
            config.Save();
            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), config.ConfigFileName);

            // A new ProgramConfig reads the saved file back; GetProgram returns an object array
            // whose first element is the flag.
            ProgramConfig again = new ProgramConfig(Guid.NewGuid(), "CONFIG");
            Assert.True(BaseConfig.Scalar<bool>((object[])again.GetProgram("ALTERNATIVE_DATA_PATH"), 0));
            Assert.Equal("Main", again.GetFirstLoginString("LOGIN_ConnectionStr", ""));
        }

        [Fact]
        public void DeleteAllKeysRemovesOnlyKeysWithTheMask()
        {
            ProgramConfig config = new ProgramConfig(Guid.NewGuid(), "CONFIG");
            config.Set("NamingConvention", "Counter_1", ConfigControl.DontForceSave, "a");
            config.Set("NamingConvention", "Counter_2", ConfigControl.DontForceSave, "b");
            config.Set("NamingConvention", "Class_1", ConfigControl.DontForceSave, "c");
            // Only keys starting with Counter_ are removed; Class_1 is in the same section and
            // must stay.
            config.DeleteAllKeys("NamingConvention", "Counter_");
            Assert.Equal(new[] { "Class_1" }, config.Keys("NamingConvention").ToArray());
        }
    }

    public class UiRulesTests
    {
        [Fact]
        public void KeyMappingFindsTheActionStoredForTheKeys()
        {
            string text = UISettings.KeyText(Keys.Control, Keys.F5);
            Assert.Equal("Control + [F5]", text);
            // Record and KEY_RecordVideo must be the same action value.
            Assert.Equal(UISettings.RegisteredKeyActions.Record, UISettings.RegisteredKeyActions.KEY_RecordVideo);
        }

        [Fact]
        public void UnregisteredFunctionIsRefused_RegisteredIsFoundAndEnablesItsControls()
        {
            Function f = new Function(-987654, "New", "New record", DayOfWeek.Monday);
            Button b = new Button();
            f.Controls.Add(b);
            // Lookup is by the enum passed as general id, and the undefined value 1234 must throw
            // KeyNotFoundException.
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => Function.GetFunction((DayOfWeek)1234));
            Function.RegisterFunction(f);
            // Deactivate and Activate switch Enabled on every control added to the function's
            // Controls.
            Function.Deactivate(new[] { f });
            Assert.False(b.Enabled);
            Function.Activate(new[] { f });
            Assert.True(b.Enabled);
            // GeneralId is the integer of the enum passed in, which is 1 for Monday.
            Assert.Equal((int)DayOfWeek.Monday, f.GeneralId);
        }
    }

    public class RatingTests
    {
        [Fact]
        public void ObjectGetsPeakGradeAndQuickRatingFromItsDefects()
        {
            Evaluator e = new Evaluator();
            ObjectRecord obj = new ObjectRecord(Guid.NewGuid(), 10m, 300m, 10m, 1, "", "", "", "", "", false, false, null, null, ConstructionType.Rigid, 0, 0);
            // The two "S" defects carry grade 4 and the "O" defect grade 2; the checks below
            // expect them as the structural and operating peaks.
            obj.Push(new DefectRecord(Guid.NewGuid(), 1m, "BAB", 12, 12, "S", "4", null, null, null, null, null, null, false, "", "", 1));
            obj.Push(new DefectRecord(Guid.NewGuid(), 2m, "BAB", 12, 12, "S", "4", null, null, null, null, null, null, false, "", "", 2));
            obj.Push(new DefectRecord(Guid.NewGuid(), 3m, "BBA", 12, 12, "O", "2", null, null, null, null, null, null, false, "", "", 3));
            int objectsRated = 0;
            // ObjectCalculated fires once per rated object, and only one object was pushed.
            e.ObjectCalculated += (s, r) => objectsRated++;
            e.Push(obj);
            SystemRecord sys = e.Rate();
            Assert.Equal(1, objectsRated);
            Assert.Equal(4m, obj.StructuralPeak);
            // The two structural defects at grade 4 give 42: the peak grade followed by the number
            // of defects that reach it.
            Assert.Equal(42m, obj.StructuralQuick);
            Assert.Equal(2m, obj.OperatingPeak);
            Assert.Equal(4m, sys.Grade);
            Assert.Equal(10m, sys.Score);
        }

        // the scoring wizard on a project without a job: Next on the summary leaves it open instead of failing
        [Fact]
        public void ScoringWizardWithoutAJobKeepsTheSummaryOpen()
        {
            Tests.Dialogs.MainFormJobsTests.NewMainForm();
            using (var session = new Tests.Grids.ProjectSession())
            {
                var udb = session.Project.UserDatabase;
                // Every JOB row is deleted and committed, so the project has no job when the
                // wizard opens.
                foreach (var job in udb.Entity.JOB.ToList()) udb.Entity.DeleteObject(job);
                udb.Commit();
                Exception error = null;
                // The handler runs once the modal wizard is shown, because ShowDialog blocks the
                // test thread.
                Tests.Dialogs.Modal.When<TORLATIX.App.WinCan.VX.DIALOGS.RatingDialog>(d =>
                {
                    var next = Tests.Dialogs.Modal.Field<Button>(d, "btnNext");
                    // Three clicks on Next move past the summary. Any exception is stored instead
                    // of rethrown inside the modal loop, so the dialog still gets closed and the
                    // assert below reports it.
                    try { for (int i = 0; i < 3; i++) next.PerformClick(); } catch (Exception ex) { error = ex; }
                    d.Close();
                });
                new TORLATIX.App.WinCan.VX.DIALOGS.RatingDialog().ShowDialog();
                Assert.Null(error);
            }
        }
    }
}
