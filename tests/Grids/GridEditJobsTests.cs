/*
 * Drives the sections and manholes editors through their grid commands and private handlers,
 * checking editing jobs end to end. Each test opens a ProjectSession and builds its data either
 * through the grid or directly on the project. It then calls ExecuteNew, ExecuteDelete, a context
 * menu item or a non-public handler reached by Invoke. Modal questions are answered in advance,
 * either by ProjectSession.AnswerNextMessageBox or by a forms timer that finds the open dialog
 * while its modal loop pumps messages. Results are checked on the entities and on the grid's
 * listed objects.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.WinCan.Data.EF;
using Xunit;

namespace Tests.Grids
{
    /// <summary>Edits in the grids and editors: paste and delete, laterals, distance, manhole guard.</summary>
    public class GridEditJobsTests
    {
        /// <summary>
        /// Creates a section the way a user does: ExecuteNew makes it the project's current
        /// SECTION, the key is set on that object, and ExecuteSave must report success before the
        /// test goes on.
        /// </summary>
        private static SECTION NewSection(ProjectSession s, GridContainer grid, string key)
        {
            grid.ExecuteNew();
            SECTION sec = (SECTION)s.Project.GetCurrentObject(typeof(SECTION), false);
            sec.OBJ_Key = key;
            Assert.True(grid.ExecuteSave());
            return sec;
        }

        /// <summary>
        /// Calls a non-public instance method by name through reflection, for handlers that a mouse
        /// or drag event would normally reach.
        /// </summary>
        private static void Invoke(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        // The pasted section is stored and listed, so it can be selected and deleted.
        [Fact]
        public void PastedSectionIsListedAndDeletable()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = ProjectSession.Grid(s.NewSectionForm(), "GridSections");
                SECTION sec = NewSection(s, grid, "S-1");
                // The clipboard list is emptied first so the paste copies only this section and
                // exactly one other section is listed afterwards.
                ClipboardLikeObject.Objects.Clear();
                grid.ExecuteCopy();
                grid.ExecutePaste();
                // The copy is the only listed section that is not the original object; Single
                // fails if the paste added none or more than one.
                SECTION pasted = grid.CurrentListObjects().Cast<SECTION>().Single(x => !ReferenceEquals(x, sec));
                // The delete is confirmed: answered Yes.
                Timer t = new Timer { Interval = 100 };
                // A forms timer only ticks while messages are pumped, which the modal question
                // does; any open form whose type name contains MessageBox gets Yes, which closes
                // it.
                t.Tick += (o, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.Yes; };
                t.Start();
                grid.SetCurrentRecord(pasted.OBJ_PK);
                grid.ExecuteDelete();
                t.Dispose();
                // The delete marks the entity by setting OBJ_Deleted instead of dropping the
                // object, and the grid no longer lists it.
                Assert.NotNull(pasted.OBJ_Deleted);
                Assert.DoesNotContain(grid.CurrentListObjects(), o => ReferenceEquals(o, pasted));
            }
        }

        // A manhole that a section starts at is not deleted (GridContainer.ExecuteDeleteSave.cs guard).
        [Fact]
        public void ManholeInUseIsKept()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer grid = ProjectSession.Grid(s.NewNodeForm(), "GridNodes");
                grid.ExecuteNew();
                NODE node = (NODE)s.Project.GetCurrentObject(typeof(NODE), false);
                node.OBJ_Key = "M-1";
                Assert.True(grid.ExecuteSave());
                // The section is made on the project, not through the grid, and points at the
                // manhole by its primary key in OBJ_FromNode_REF; the commit stores it so the
                // delete guard can find the reference.
                SECTION sec = (SECTION)s.Project.NewObject(typeof(SECTION), null, false);
                sec.OBJ_Key = "S-1";
                sec.OBJ_FromNode_REF = node.OBJ_PK;
                s.Project.UserDatabase.Commit();
                // Yes would also confirm the plain delete question, had the guard let it through.
                ProjectSession.AnswerNextMessageBox(DialogResult.Yes);
                grid.ExecuteDelete();
                Assert.Null(node.OBJ_Deleted);
            }
        }

        // Laterals are made for observations of a code with a lateral type flag only (the shipped connection
        // code, entered in the observation dialog); a right click on an observation's lateral cell offers the delete-context
        // item, which unlinks it once answered Yes.
        [Fact]
        public void AutoLateralsFollowTheTypeFlagsAndCanBeUnlinked()
        {
            using (ProjectSession s = new ProjectSession())
            {
                GridContainer obs = ObservationDialogTests.Observations(s);
                SectionForm form = (SectionForm)obs.ParentForm;
                // Each InDialog call must come before the ExecuteNew that opens the dialog; two
                // BCA observations are saved, at 3.0 and 6.0.
                ObservationDialogTests.InDialog("3.0", d => ObservationDialogTests.SaveCode(d, "BCA"));
                obs.ExecuteNew();
                ObservationDialogTests.InDialog("6.0", d => ObservationDialogTests.SaveCode(d, "BCA"));
                obs.ExecuteNew();
                // At this point the two BCA observations are the only ones stored, so they are the
                // connections; their inspection and section are read from the first.
                SECOBS[] connections = s.Project.UserDatabase.Entity.SECOBS.ToList().ToArray();
                SECINSP ins = connections[0].SECINSP;
                SECTION main = ins.SECTION;
                s.Project.StartAddingNewMainObject();
                // An observation of another code, BAB, is added so the test can check that
                // AutoLaterals gives it no lateral.
                SECOBS crack = (SECOBS)s.Project.NewObject(typeof(SECOBS), ins, false);
                crack.OBS_OpCode = "BAB";
                s.Project.EndAddingNewMainObject_Save();
                form.AutoLaterals(ins, false, true);
                Assert.Null(crack.OBS_LateralSection_REF);
                // Each connection's OBS_LateralSection_REF must match exactly one stored section
                // by primary key, and each such section must be a lateral whose OBJ_Section_REF is
                // the main section.
                SECTION[] laterals = connections.Select(c => s.Project.UserDatabase.Entity.SECTION.ToList().Single(x => x.OBJ_PK == c.OBS_LateralSection_REF)).ToArray();
                Assert.All(laterals, l => Assert.True(l.V_OBJ_IsLateral && l.OBJ_Section_REF == main.OBJ_PK));

                ProjectSession.Grid(form, "GridInspections").SetCurrentRecord(ins.INS_PK);
                // After the inspection is selected, pumping lets the observation grid fill its
                // rows before the view is searched.
                ProjectSession.Pump();
                DataGridView view = obs.GridList.Controls.OfType<DataGridView>().Single();
                ToolStripItem item = ProjectSession.Field<ToolStripItem>(obs, "contextMenuList_DeleteContext");
                // The user scrolls to the observation's lateral cell and right-clicks it.
                Func<SECOBS, bool> rightClick = o =>
                {
                    // The row is found by the object it is bound to, so the lookup does not depend
                    // on row order.
                    DataGridViewCell cell = view.Rows.Cast<DataGridViewRow>().Single(r => ReferenceEquals(r.DataBoundItem, o)).Cells["OBS_LateralSection_REF"];
                    view.CurrentCell = cell;
                    System.Drawing.Rectangle at = view.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
                    // OnMouseDown is protected, so it is reached by reflection; the right-button
                    // press lands 3 pixels inside the cell's displayed rectangle.
                    Invoke(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, at.X + 3, at.Y + 3, 0));
                    // The menu opened by the click is closed at once, because the test only needs
                    // the delete item's Available state.
                    ProjectSession.Field<ContextMenuStrip>(obs, "contextMenuList").Close();
                    return item.Available;
                };
                Assert.False(rightClick(crack));
                // Each pass picks the first connection still linked: No leaves the first linked,
                // Yes then unlinks it, and the last Yes unlinks the second, so after three passes
                // none is linked.
                foreach (DialogResult answer in new[] { DialogResult.No, DialogResult.Yes, DialogResult.Yes })
                {
                    SECOBS connection = connections.First(c => c.OBS_LateralSection_REF != null);
                    Assert.True(rightClick(connection));
                    ProjectSession.AnswerNextMessageBox(answer);
                    item.PerformClick();
                    // A connection stays linked exactly when the answer was No.
                    Assert.Equal(answer == DialogResult.No, connection.OBS_LateralSection_REF != null);
                }
                // Unlinking also clears each lateral section's reference to the main section.
                Assert.All(laterals, l => Assert.Null(l.OBJ_Section_REF));
            }
        }

        // A distance typed for an observation is stored and the observations are renumbered by distance.
        [Fact]
        public void TypedDistanceRenumbersTheObservations()
        {
            using (ProjectSession s = new ProjectSession())
            {
                SectionForm form = s.NewSectionForm();
                SECTION main = NewSection(s, ProjectSession.Grid(form, "GridSections"), "S-1");
                SECINSP ins = s.Project.UserDatabase.Entity.SECINSP.First(i => i.INS_Section_FK == main.OBJ_PK);
                s.Project.StartAddingNewMainObject();
                SECOBS first = (SECOBS)s.Project.NewObject(typeof(SECOBS), ins, false);
                // Distances 1.5 and 7 are set before the single save, so the observation that gets
                // changed starts last.
                first.OBS_Distance = 1.5m;
                SECOBS second = (SECOBS)s.Project.NewObject(typeof(SECOBS), ins, false);
                second.OBS_Distance = 7m;
                s.Project.EndAddingNewMainObject_Save();
                ProjectSession.Grid(form, "GridInspections").SetCurrentRecord(ins.INS_PK);
                // The distance dialog (a plain form) is answered with 0.5.
                Timer t = new Timer { Interval = 100 };
                t.Tick += (o, e) =>
                {
                    // Only a visible form of exactly type Form counts as the distance dialog; the
                    // timer is stopped so it answers once, putting 0.5 in the first NumericUpDown
                    // and closing with OK.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.GetType() == typeof(Form) && f.Visible) { t.Stop(); f.Controls.OfType<NumericUpDown>().First().Value = 0.5m; f.DialogResult = DialogResult.OK; }
                };
                t.Start();
                GridContainer obs = ProjectSession.Grid(form, "GridObservations");
                // The handler receives the observation, the property being set and its current
                // value 7.
                Invoke(obs, "GridList_RequestSetDistance", second, typeof(SECOBS).GetProperty("OBS_Distance"), (decimal?)7m);
                t.Dispose();
                Assert.Equal(0.5m, second.OBS_Distance);
                // At 0.5 the second observation now lies before the first at 1.5, so it takes sort
                // order 1 and the first takes 2.
                Assert.Equal(new int?[] { 1, 2 }, new[] { second.OBS_SortOrder, first.OBS_SortOrder });
            }
        }

        // A file dropped on the photo cell of an observation row, scrolled into view, is stored as that observation's
        // photo; one dropped on another cell is ignored (GridContainer.Photos.cs).
        [Fact]
        public void FileDroppedOnPhotoCellIsStoredWithItsObservation()
        {
            using (ProjectSession s = new ProjectSession())
            {
                SectionForm form = s.NewSectionForm();
                s.Project.StartAddingNewMainObject();
                SECTION main = (SECTION)s.Project.NewObject(typeof(SECTION), null, false);
                SECINSP ins = (SECINSP)s.Project.NewObject(typeof(SECINSP), main, false);
                ins.INS_Template_REF = s.Project.SystemDatabase.Entity.SYSTPL.First().TPL_PK;
                SECOBS[] obs = { (SECOBS)s.Project.NewObject(typeof(SECOBS), ins, false), (SECOBS)s.Project.NewObject(typeof(SECOBS), ins, false) };
                s.Project.EndAddingNewMainObject_Save();
                form.RefreshSECList();
                ProjectSession.Grid(form, "GridSections").SetCurrentRecord(main.OBJ_PK);
                ProjectSession.Grid(form, "GridInspections").SetCurrentRecord(ins.INS_PK);
                ProjectSession.Pump();
                // The drop handler belongs to the GridList held in the observation grid's grdList
                // field, and its rows are read from the DataGridView that its UltraGrid hosts.
                TORLATIX.WinCan.GridList list = ProjectSession.Field<TORLATIX.WinCan.GridList>(ProjectSession.Grid(form, "GridObservations"), "grdList");
                DataGridView view = list.UltraGrid.Controls.OfType<DataGridView>().Single();
                Action<SECOBS, string, string> drop = (o, column, file) =>
                {
                    // A one-byte file is written so the dropped path exists.
                    System.IO.File.WriteAllBytes(file, new byte[] { 1 });
                    int row = view.Rows.Cast<DataGridViewRow>().Single(r => ReferenceEquals(r.DataBoundItem, o)).Index;
                    view.CurrentCell = view.Rows[row].Cells[column];
                    System.Drawing.Rectangle cell = view.GetCellDisplayRectangle(view.Columns[column].Index, row, false);
                    // DragEventArgs carry screen coordinates, so the point 2 pixels inside the
                    // cell is converted from the view's client coordinates.
                    System.Drawing.Point at = view.PointToScreen(new System.Drawing.Point(cell.X + 2, cell.Y + 2));
                    // The data object holds the path as a FileDrop list; Copy is both the allowed
                    // and the chosen effect.
                    Invoke(list, "Grid_DragDrop", list.UltraGrid, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                };
                // The grid was scrolled to its last column; the user scrolls to the cell (makes it current) to drop on it.
                view.CurrentCell = view.Rows[0].Cells[view.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Last().Index];
                drop(obs[0], "FILE_PHOTO", System.IO.Path.Combine(s.Folder, "a.jpg"));
                drop(obs[1], "FILE_PHOTO", System.IO.Path.Combine(s.Folder, "b.jpg"));
                // This drop on obs[1]'s distance cell must change nothing.
                drop(obs[1], "OBS_Distance", System.IO.Path.Combine(s.Folder, "c.jpg"));
                // FILE_PHOTO holds only the file name, not the folder, and obs[1] keeps b.jpg
                // despite the later drop.
                Assert.Equal(new[] { "a.jpg", "b.jpg" }, obs.Select(o => o.FILE_PHOTO));
                // Exactly one media record refers to obs[1], so the ignored drop added none.
                Assert.Single(s.Project.UserDatabase.Entity.SECOBSMM.ToList(), m => m.OMM_Observation_FK == obs[1].OBS_PK);
            }
        }
    }
}
