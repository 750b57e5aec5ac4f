/*
 * Drives the template editor in the shared main window, through its public methods and, via
 * SettingsSession's Field and Call, through its private controls and handlers. One test opens the
 * tool twice and expects a single document. The other makes a SQL CE project database in a temp
 * folder and sets it as the environment's user database. It then edits, reorders, derives and
 * copies the columns of the "Survey" system template, and deletes a program view and the template.
 * Both close the documents they open, and the second clears the user database, since StartSession
 * keeps one main window for all tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.App.WinCan.VX.CONTENT_EDITORS;
using TORLATIX.Data;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.UI;
using WApp = TORLATIX.WinCan.Common.Application;
using Xunit;
using static Tests.Settings.SettingsSession;

namespace Tests.Settings
{
    /// <summary>The "TemplateEditor" tool (MainForm.RunFunction_TemplateEditor): one template document in the main window.</summary>
    public class TemplateEditorTests
    {
        [Fact]
        public void TemplateEditorOpensOnceWithItsEditor()
        {
            MainForm main = Open();
            main.RunFunction_TemplateEditor();
            Pump();
            // The second call must reuse the open document; Assert.Single below fails if it opens
            // another.
            main.RunFunction_TemplateEditor();
            Pump();
            Document[] docs = main.MdiChildren.OfType<Document>().ToArray();
            try
            {
                Document doc = Assert.Single(docs);
                Assert.IsType<TemplateContentEditor>(doc.DocumentEditor);
            }
            finally
            {
                // Closes every document found even when an assertion fails, so later tests on the
                // shared main window start without one.
                foreach (Document d in docs) d.Close();
            }
        }

        [Fact]
        public void ColumnsOfATemplateAreEditedAndDerivedForTheOpenProject()
        {
            MainForm main = Open();
            SystemDatabase sys = WApp.Environment.SystemDatabase;
            // a project open, as MainForm.OpenProject.cs leaves it: the editor then gets its Project tab
            string folder = Path.Combine(Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ConnectionInfo info = new ConnectionInfo(DatabaseType.SQLCE) { DatabaseName = "P1" };
            UserDatabase.Create(20, info, folder);
            UserDatabase udb = new UserDatabase(new DataConnector(new DataConnector(info), UserDatabase.DefaultPassword, true), false);
            udb.SetProject(Guid.NewGuid(), "P1", "", "de-DE", "de", 7, 71, folder, "", "Master V1", "admin", Guid.Empty, Guid.Empty);
            udb.Commit();
            // Set before the editor is opened below; the finally block resets it to null.
            WApp.Environment.UserDatabase = udb;
            main.RunFunction_TemplateEditor();
            Pump();
            Document doc = main.MdiChildren.OfType<Document>().Single();
            try
            {
                var editor = (TemplateContentEditor)doc.DocumentEditor;
                // the template picked in the navigator tree, then the program view
                SYSTPL tpl = sys.SYSTPLS("", "", 0, 0).First(t => t.TPL_Key == "Survey");
                editor.NavigatorSource = new List<NavigatorObjects> { new NavigatorObjects(tpl.TPL_PK) };
                ComboBox views = Field<ComboBox>(editor, "comboProgramView");
                views.SelectedIndex = 0;
                Pump();
                BaseGridEditor grid = Field<BaseGridEditor>(editor, "columnGridEditor");
                BindingSource rows = grid.Binding;
                // From four rows, one added, one inserted at position 0 and the last one deleted
                // leave the five asserted below; the "" entry is a row whose COL_Bound_Column is
                // null.
                Assert.Equal(4, rows.Count);
                editor.AddNewColumn();
                rows.Position = 0;
                editor.InsertColumn();
                rows.Position = rows.Count - 1;
                editor.DeleteColumn();
                Assert.Equal(new[] { "", "OBJ_Key", "OBJ_Length", "OBS_Distance", "FILE_PHOTO" }, rows.Cast<SYSCOL>().Select(c => c.COL_Bound_Column ?? ""));
                // The same five columns are counted in the system database by the template's key,
                // so the edits were stored and not only bound.
                Assert.Equal(5, sys.SYSCOLS("COL_Template_FK = '" + tpl.TPL_PK + "'", "", 0, 0).Length);
                // the reorder arrow moves the first named column one down
                rows.Position = 1;
                Call(grid, "Move", 2);
                Assert.Equal(new[] { "", "OBJ_Length", "OBJ_Key", "OBS_Distance", "FILE_PHOTO" }, rows.Cast<SYSCOL>().Select(c => c.COL_Bound_Column ?? ""));
                // a row dropped on the header, where no row is, stays where it was
                System.Drawing.Point header = grid.Grid.PointToScreen(new System.Drawing.Point(5, 5));
                // DragEventArgs carries screen coordinates, hence PointToScreen; rows[2] is the
                // dragged item.
                Call(editor, "columnGridEditor_DragDrop", grid, new DragEventArgs(new DataObject(rows[2]), 0, header.X, header.Y, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal(new[] { "", "OBJ_Length", "OBJ_Key", "OBS_Distance", "FILE_PHOTO" }, rows.Cast<SYSCOL>().Select(c => c.COL_Bound_Column ?? ""));
                // the Project tab: the Length column becomes a derivative of the project, kept by Save
                Field<TabControl>(editor, "tabColumns").SelectedIndex = 1;
                Pump();
                // On the Project tab the rows are USRCOL; FindIndex selects the Length row by its
                // bound column.
                rows.Position = rows.Cast<USRCOL>().ToList().FindIndex(c => c.COL_Bound_Column == "OBJ_Length");
                editor.CreateDerivative();
                editor.Save();
                // Read back from the user database after Save; Single fails if the derivative is
                // stored twice or not at all.
                USRCOL derived = udb.Entity.USRCOL.ToList().Single(c => c.COL_Bound_Column == "OBJ_Length");
                Assert.True(derived.COL_Modified);
                // a new program view (its properties answered OK) joins the list, and is deleted again
                Answer<ProgramViewProperties>(f => f.DialogResult = DialogResult.OK);
                Call(editor, "contextMenuNew_Click", null, EventArgs.Empty);
                Assert.Equal(2, views.Items.Count);
                // the first view's columns copied and pasted into the new one; the editor's template stays deletable
                AnswerBox("OK", "Yes", "OK");
                Field<TabControl>(editor, "tabColumns").SelectedIndex = 0;
                int fresh = views.SelectedIndex;
                // 1 - fresh selects the other of the two views: with fresh 1 it selects 0, with
                // fresh 0 it selects 1.
                views.SelectedIndex = 1 - fresh;
                Call(editor, "contextMenuCopy_Click", null, EventArgs.Empty);
                views.SelectedIndex = fresh;
                Call(editor, "contextMenuPaste_Click", null, EventArgs.Empty);
                // The pasted columns give the new view the copied view's five rows.
                Assert.Equal(5, rows.Count);
                Call(editor, "contextMenuDelete_Click", null, EventArgs.Empty);
                // The selected new view is deleted, leaving only the first.
                Assert.Equal(1, views.Items.Count);
                // the template itself deleted, its columns with it
                editor.Delete();
                Assert.DoesNotContain(sys.SYSTPLS("", "", 0, 0), t => t.TPL_PK == tpl.TPL_PK);
                Assert.Empty(sys.SYSCOLS("COL_Template_FK = '" + tpl.TPL_PK + "'", "", 0, 0));
            }
            finally
            {
                doc.Close();
                // Cleared so later tests don't see this test's project database.
                WApp.Environment.UserDatabase = null;
            }
        }
    }
}
