/*
 * Exercises the observation entry dialog opened from the sections editor's observation grid, and
 * provides helpers that other tests reuse. Observations builds a section with an inspection of the
 * first catalog and returns the observation grid. InDialog queues a handler for the next
 * observation dialog, plus an optional distance answer, before the caller's ExecuteNew or
 * ExecuteEdit opens it. Inside the handler, SaveCode or SaveDefect fills the dialog and presses OK
 * through its private click handler, reached by Call. ObservationOsdTests reuses the same helpers
 * with a started device.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX;
using TORLATIX.WinCan.Data.EF;
using Xunit;

namespace Tests.Grids
{
    /// <summary>
    /// The observation dialog, opened from the sections editor's observation grid on the shipped
    /// catalog (its codes BAC and BDC have parameters), with the distance asked by the distance dialog.
    /// </summary>
    public class ObservationDialogTests
    {
        /// <summary>
        /// Covers public and non-public instance members, so Call reaches private click handlers as
        /// well as public methods.
        /// </summary>
        internal const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Invokes a method by name through reflection and returns its result; a name that is not
        /// found throws and fails the test.
        /// </summary>
        internal static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);

        /// <summary>A section with its inspection (of the shipped catalog) shown in the editor.</summary>
        internal static GridContainer Observations(ProjectSession s)
        {
            SectionForm form = s.NewSectionForm();
            s.Project.StartAddingNewMainObject();
            SECTION section = (SECTION)s.Project.NewObject(typeof(SECTION), null, false);
            section.OBJ_Key = "S-1";
            SECINSP insp = (SECINSP)s.Project.NewObject(typeof(SECINSP), section, false);
            insp.INS_Catalog_REF = s.Project.SystemDatabase.Entity.CATDIR.First().CDIR_PK;
            s.Project.EndAddingNewMainObject_Save();
            form.RefreshSECList();
            ProjectSession.Grid(form, "GridSections").SetCurrentRecord(section.OBJ_PK);
            ProjectSession.Grid(form, "GridInspections").SetCurrentRecord(insp.INS_PK);
            // Pumping lets the grids fill after both selections, before the observation grid is
            // returned.
            ProjectSession.Pump();
            return ProjectSession.Grid(form, "GridObservations");
        }

        /// <summary>Runs the action in the next observation dialog; a distance asked meanwhile is answered (when given).</summary>
        internal static void InDialog(string distance, Action<ObservationEntryDialog> action)
        {
            // The distance answer is queued before the dialog handler; with null, no distance
            // dialog is answered.
            if (distance != null) AnswerDistance(distance);
            ProjectSession.OnNextDialog<ObservationEntryDialog>(d => d.BeginInvoke((Action)(() =>
            {
                // Closing in finally ends the dialog even when the action throws, so the caller's
                // ExecuteNew returns and the failure surfaces.
                try { action(d); }
                finally { if (d.Visible) d.Close(); }
            })));
        }

        static void AnswerDistance(string distance) => ProjectSession.OnNextDialog<DistanceDialog>(d => d.BeginInvoke((Action)(() =>
        {
            ProjectSession.Field<Control>(d, "txtDistance").Text = distance;
            ProjectSession.Field<Button>(d, "buttonOK1").PerformClick();
        })));

        /// <summary>
        /// Returns the parameter boxes in the order the panel holds them, and values are matched to
        /// them by position.
        /// </summary>
        static TextBox[] Params(ObservationEntryDialog d) => ProjectSession.Field<Panel>(d, "panelParameter").Controls.OfType<TextBox>().ToArray();

        internal static void SaveCode(ObservationEntryDialog d, string code, params string[] values)
        {
            d.OpenCode(code);
            TextBox[] boxes = Params(d);
            // Values fill the boxes from the first; fewer values leave the remaining boxes as they
            // are, and more values than boxes throw.
            for (int i = 0; i < values.Length; i++) boxes[i].Text = values[i];
            Call(d, "buttonOK1_Click", d, EventArgs.Empty);
        }

        [Fact]
        public void NewObservationIsSavedWithCodeAndParameters()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = Observations(s);
                // BAC's two values fill its first two boxes and are stored as OBS_Q1_Value and
                // OBS_U1_Value.
                InDialog("2.5", d => SaveCode(d, "BAC", "30", "roots"));
                grid.ExecuteNew();
                SECOBS obs = s.Project.UserDatabase.Entity.SECOBS.ToList().Single();
                Assert.Equal("BAC", obs.OBS_OpCode);
                Assert.Equal(2.5m, obs.OBS_Distance);
                Assert.Equal("30", obs.OBS_Q1_Value);
                Assert.Equal("roots", obs.OBS_U1_Value);
            }
        }

        // A save whose commit fails keeps the dialog open with the entry; OK again saves it once.
        [Fact]
        public void FailedCommitKeepsTheDialogOpenAndSavesOnRetry()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = Observations(s);
                bool openAfterFailure = false;
                // The handler throws while it is attached to SavingChanges, so the first commit
                // fails; it is removed again before the retry.
                EventHandler fail = (o, e) => { throw new IOException("disk full"); };
                InDialog("2.5", d =>
                {
                    s.Project.UserDatabase.Entity.SavingChanges += fail;
                    SaveCode(d, "BAC", "30", "roots");
                    s.Project.UserDatabase.Entity.SavingChanges -= fail;
                    openAfterFailure = d.Visible;
                    // Another distance answer is queued before the retry, in case the second OK
                    // asks for the distance again.
                    AnswerDistance("2.5");
                    if (openAfterFailure) Call(d, "buttonOK1_Click", d, EventArgs.Empty);
                });
                grid.ExecuteNew();
                Assert.True(openAfterFailure);
                // Single shows that the failed attempt left no row and the retry stored exactly
                // one.
                Assert.Equal("roots", s.Project.UserDatabase.Entity.SECOBS.ToList().Single().OBS_U1_Value);
            }
        }

        [Fact]
        public void EditedObservationKeepsItsCodeAndTakesNewValues()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = Observations(s);
                InDialog("2.5", d => SaveCode(d, "BDC", "end"));
                grid.ExecuteNew();
                SECOBS obs = s.Project.UserDatabase.Entity.SECOBS.ToList().Single();
                grid.SetCurrentRecord(obs.OBS_PK);
                string shown = null;
                // The first box's text is captured before SaveCode overwrites it, showing that the
                // dialog opened with the stored value "end".
                InDialog("7.0", d => { shown = Params(d)[0].Text; SaveCode(d, "BDC", "blocked"); });
                grid.ExecuteEdit();
                SECOBS edited = s.Project.UserDatabase.Entity.SECOBS.ToList().Single();
                Assert.Equal("end", shown);
                Assert.Equal(7.0m, edited.OBS_Distance);
                Assert.Equal("blocked", edited.OBS_U1_Value);
            }
        }

        /// <summary>BAC's continuous-defect list: A opens a defect (A01, A02), B closes the one picked from the open defects.</summary>
        static void SaveDefect(ObservationEntryDialog d, string item)
        {
            ComboBox cd = ProjectSession.Field<Panel>(d, "panelParameter").Controls.OfType<ComboBox>().Single();
            // The list item is matched on ItemEx, which holds A or B as given.
            cd.SelectedItem = cd.Items.Cast<TORLATIX.WinCan.Standards.ListItem>().Single(i => i.ItemEx == item);
            Call(d, "buttonOK1_Click", d, EventArgs.Empty);
        }

        [Fact]
        public void ContinuousDefectPickedFromTheOpenOnesIsClosed()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = Observations(s);
                // The two A entries, at 2.5 and then 4.0, become A01 and A02.
                InDialog("2.5", d => { d.OpenCode("BAC"); SaveDefect(d, "A"); });
                grid.ExecuteNew();
                InDialog("4.0", d => { d.OpenCode("BAC"); SaveDefect(d, "A"); });
                grid.ExecuteNew();
                int afterRefused = -1;
                // No distance is queued in advance; each B save gets its own distance answer.
                InDialog(null, d =>
                {
                    object search = ProjectSession.Field<object>(d, "m_SearchControl");
                    DataGridView open = ProjectSession.Field<DataGridView>(search, "gridContDefects");
                    open.Rows.Cast<DataGridViewRow>().Single(r => ((SECOBS)r.DataBoundItem).OBS_CD_Code1 == "A02").Selected = true;
                    Call(search, "CloseContDefect");
                    // an end before its start is refused with a message, and nothing is saved
                    AnswerDistance("3.0");
                    ProjectSession.AnswerNextMessageBox(DialogResult.OK);
                    SaveDefect(d, "B");
                    afterRefused = s.Project.UserDatabase.Entity.SECOBS.ToList().Count;
                    // 6.0 lies after 4.0, so this save stores B02 and closes A02, while A01 stays
                    // open.
                    AnswerDistance("6.0");
                    SaveDefect(d, "B");
                });
                grid.ExecuteNew();
                Assert.Equal(2, afterRefused);
                var obs = s.Project.UserDatabase.Entity.SECOBS.ToList().ToDictionary(o => o.OBS_CD_Code1);
                Assert.Equal(new[] { "A01", "A02", "B02" }, obs.Keys.OrderBy(k => k));
                Assert.True(obs["A01"].V_OBS_OpenContDefect);
                Assert.False(obs["A02"].V_OBS_OpenContDefect);
                Assert.Equal("M", obs["B02"].OBS_CD_Code2);
            }
        }

        [Fact]
        public void ShortcutsAreAddedOrderedAndRemoved()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = Observations(s);
                string[] shown = null;
                InDialog(null, d =>
                {
                    object search = ProjectSession.Field<object>(d, "m_SearchControl");
                    Call(search, "AddNewShortcut", "BAC");
                    Call(search, "AddNewShortcut", "BDC");
                    Call(search, "ShortcutMoveUp", "BDC");
                    Call(search, "RemoveShortcut", "BAC");
                    // Only shortcut rows have a backslash in their Element value; once BAC is
                    // removed, BDC is the one left, listed as 01\BDC.
                    shown = ProjectSession.Field<DataGridView>(search, "dataGridList").Rows.Cast<DataGridViewRow>()
                        .Select(r => (string)r.Cells["Element"].Value).Where(v => v.Contains("\\")).ToArray();
                });
                grid.ExecuteNew();
                Assert.Equal(new[] { "01\\BDC" }, shown);
            }
        }

        [Fact]
        public void DialogLayoutIsSavedUnderTheProfile()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = Observations(s);
                // The profile file is pointed into the session folder so the saved layout can be
                // read back.
                LayoutProfile.FileName = Path.Combine(s.Folder, "LayoutProfiles.xml");
                InDialog(null, d => Call(d, "buttonSaveLayout_Click", d, EventArgs.Empty));
                grid.ExecuteNew();
                // Only a Dock element with a Form attribute is looked for in the saved XML.
                Assert.Contains("<Dock Form=", File.ReadAllText(LayoutProfile.FileName));
            }
        }
    }

    /// <summary>In a process of its own: the started OSD device stays, and with it OK first writes the text to the OSD.</summary>
    public class ObservationOsdTests
    {
        [Fact]
        public void ObservationTextGoesToTheOsd()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = ObservationDialogTests.Observations(s);
                // The device is started on Super before the dialog opens, so the dialog's display
                // command has a device to write to.
                Super.StartWinCanCOMM(null);
                ObservationDialogTests.InDialog(null, d => { d.OpenCode("BAC"); ObservationDialogTests.Call(d, "cmdDisplayObsTextOnOSD_Click", d, EventArgs.Empty); });
                grid.ExecuteNew();
                // The texts the device received are read from its private m_texts dictionary.
                var texts = (System.Collections.IDictionary)Super.WinCanCOMM.GetType().GetField("m_texts", ObservationDialogTests.Any).GetValue(Super.WinCanCOMM);
                // BAC's text reaches the device even though nothing is saved, because InDialog
                // closes the dialog without OK.
                Assert.Contains("Break/collapse", texts.Values.Cast<string>());
                Assert.Empty(s.Project.UserDatabase.Entity.SECOBS.ToList());
            }
        }
    }
}
