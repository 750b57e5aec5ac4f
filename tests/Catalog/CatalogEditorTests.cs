/*
 * Drives the catalog editor form end to end against the shipped catalog and system databases. Open
 * starts the settings session, points the program root at the test assembly's folder, shows the
 * form and pumps its messages. Every later step goes through Click, which calls one of the form's
 * private handlers by name while a WinForms timer answers each modal dialog that handler opens.
 * State is read back through private fields via Modal.Field, through the editor's data tables, and
 * through direct database and configuration calls. The databases and configuration are shared by
 * all tests here, so tests that add directories, profiles, catalogs or deletion marks remove or
 * reset them before they end.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.App.WinCan.VX.CONTENT_EDITORS;
using TORLATIX.WinCan.CONTENT_EDITORS;
using Tests.Dialogs;
using Tests.Settings;
using Xunit;

namespace Tests.CatalogEditor
{
    // The catalog editor as RunFunction_CatalogEditor opens it from just behind its licence check, driven by its own buttons;
    // its choice dialogs are answered with the shipped catalog directory and its notices are closed.
    public class CatalogEditorTests
    {
        /// <summary>
        /// Order matters here: the settings session and the program root are set before the form is
        /// constructed, so the form finds them when it starts; each test disposes the returned form
        /// through its using block.
        /// </summary>
        static NewCatalogEditor Open()
        {
            SettingsSession.Open();
            // the program's folder, where its SCHEMAS ship (the test runner starts elsewhere)
            TORLATIX.WinCan.Common.Application.Environment.SetProgramRoot(System.IO.Path.GetDirectoryName(typeof(NewCatalogEditor).Assembly.Location));
            var form = new NewCatalogEditor();
            form.Show();
            SettingsSession.Pump();
            return form;
        }

        // Answers the choice dialogs and questions that show (OK on a list's last entry, or the given result) and
        // closes the notices that follow; gives back the texts of the message boxes.
        // A file dialog gets the given file typed in and its Save/Open button pressed; an input box the given input; set fills in any dialog before it closes.
        static System.Collections.Generic.List<string> Click(NewCatalogEditor form, string button, DialogResult answer = DialogResult.OK, string file = null, string input = null, Action<Form> set = null)
        {
            var texts = new System.Collections.Generic.List<string>();
            // A WinForms timer ticks on the UI thread, so it keeps firing inside the message loop
            // of any modal dialog the handler opens; that is how dialogs get answered while the
            // handler is blocked waiting on them.
            var timer = new Timer { Interval = 50 };
            // Counts the ticks spent waiting for a list dialog that has no entries yet; after 19
            // such waits, about a second at 50 ms, the empty list is answered anyway. It is shared
            // by all dialogs of one Click call and never reset.
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                // ToArray snapshots the open forms, because closing one inside the loop would
                // otherwise change Application.OpenForms while it is being enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Skips the editor itself, hidden forms and non-modal ones, so only dialogs
                    // that block the handler are answered.
                    if (!f.Visible || f == form || !f.Modal) continue;
                    // A file dialog is recognised only by its type name. It is never closed here:
                    // pressing its Save or Open button ends it, and no message text is taken from
                    // it.
                    if (file != null && f.GetType().Name == "DialogForm")
                    {
                        var all = new System.Collections.Generic.List<Control>();
                        Action<Control> walk = null;
                        walk = c => { all.Add(c); foreach (Control k in c.Controls) walk(k); };
                        walk(f);
                        // The file name goes into the first control whose exact type is ComboBox
                        // with the editable DropDown style, found by a depth-first walk of all
                        // nested controls. First throws, failing the test, if there is no such box
                        // or no Save or Open button.
                        all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        all.OfType<Button>().First(c => c.Text == "Save" || c.Text == "Open").PerformClick();
                        continue;
                    }
                    // The field is looked up on CatalogEditorListDialog's own type, so a private
                    // m_list declared there is found even when f is a subclass such as
                    // CatalogEditorOpen.
                    var list = f is CatalogEditorListDialog ? (ListBox)typeof(CatalogEditorListDialog).GetField("m_list", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f) : null;
                    if (list != null && list.Items.Count == 0 && ++ticks < 20) continue;
                    // By default the last entry is chosen; for example, with three entries index 2
                    // is selected before set runs.
                    if (list != null && list.Items.Count > 0) list.SelectedIndex = list.Items.Count - 1;
                    if (input != null && f is TORLATIX.Core.UI.BaseInputBox) Modal.Field<TextBox>(f, "m_input").Text = input;
                    // set runs after the default choice and the input, so it can change the
                    // selection (as Choose does) or fill other fields before the dialog closes.
                    set?.Invoke(f);
                    // A form counts as a message box when it has a private msgbox_text field;
                    // texts come back in the order the boxes were closed, questions and notices
                    // alike.
                    var text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null) texts.Add((string)text.GetValue(f));
                    // The same answer goes to every dialog closed during the call, so a notice
                    // that follows a question answered No also closes with No.
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
            Modal.Call(form, button, form, EventArgs.Empty);
            // The timer is disposed only after the handler has returned, so dialogs opened at any
            // point of the handler are answered.
            timer.Dispose();
            SettingsSession.Pump();
            return texts;
        }

        // chooses the open dialog's entry that fits (set of Click)
        static Action<Form> Choose(Func<TORLATIX.WinCan.Data.EF.CATDIR, bool> fits) => f =>
        {
            var list = f is CatalogEditorOpen ? (ListBox)typeof(CatalogEditorListDialog).GetField("m_list", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f) : null;
            // fits is tested before each new selection, so the entry Click already chose (the
            // last) is checked first. With entries A, B, C where B fits: C fails, index 0 is
            // selected and A fails, index 1 is selected and B fits, so B stays. If nothing fits,
            // the loop ends on the last entry. This relies on CatalogDirectory following the
            // list's SelectedIndex.
            for (int i = 0; list != null && i < list.Items.Count && !fits(((CatalogEditorOpen)f).CatalogDirectory); i++) list.SelectedIndex = i;
        };

        static ObservationCatalogEditor Editor(NewCatalogEditor form) => Modal.Field<ObservationCatalogEditor>(form, "catalogEditor");
        /// <summary>
        /// The table behind the Catalog grid, whose rows are the catalogs loaded into the editor.
        /// </summary>
        static DataTable Catalogs(NewCatalogEditor form) => Modal.Field<BaseCatalogEditor>(Editor(form), "editorCatalog").Table;

        [Fact]
        public void NewCatalogTakesTheChosenDirectoryUnderANewKeyAndCloses()
        {
            using (var form = Open())
            {
                // The new-catalog dialog is answered with its last entry.
                Click(form, "buttonNewCatalog_Click");
                // The expected directory is the one with the greatest CDIR_Key; this relies on the
                // list offering directories in key order, so that Click's last-entry choice picks
                // it.
                var dir = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.CATDIRS("", "", 0, 0).OrderBy(d => d.CDIR_Key).Last();
                Assert.True(Editor(form).CatalogLoaded);
                DataRow row = Catalogs(form).Rows.Cast<DataRow>().Single();
                Assert.Equal(dir.CDIR_Key, row["CDIR_Key"]);
                // The new catalog keeps the directory's key but gets a fresh CDIR_PK, and its base
                // code rows are tied to that fresh key.
                Assert.NotEqual(dir.CDIR_PK, (Guid)row["CDIR_PK"]);
                Assert.Equal(row["CDIR_PK"], Editor(form).CatalogBase.Tables["BaseCode"].Rows[0]["CDIR_PK"]);

                Click(form, "buttonCloseCatalog_Click");
                // Closing unloads the editor and empties its Catalog table.
                Assert.False(Editor(form).CatalogLoaded);
                Assert.Empty(Editor(form).CatalogBase.Tables["Catalog"].Rows);
            }
        }

        [Fact]
        public void OpenLoadsTheDirectorysCatalogAndCancelLoadsNothing()
        {
            using (var form = Open())
            {
                // Cancel on the open dialog leaves the editor without a catalog.
                Click(form, "buttonOpenCatalog_Click", DialogResult.Cancel);
                Assert.False(Editor(form).CatalogLoaded);

                // the first of the catalogs that share the shipped database: it alone is loaded, with its codes
                Click(form, "buttonOpenCatalog_Click", set: Choose(d => d.CDIR_Key == "EN13508-2"));
                Assert.True(Editor(form).CatalogLoaded);
                Assert.Equal("EN13508-2", Catalogs(form).Rows.Cast<DataRow>().Single()["CDIR_Key"]);
                int codes = Editor(form).CatalogBase.Tables["BaseCode"].Rows.Count;
                Assert.True(codes > 0);
                // The base code count box shows the same number as the BaseCode table.
                Assert.Equal(codes.ToString(), Modal.Field<TextBox>(Editor(form), "textNoOfBaseCodes").Text);
            }
        }

        [Fact]
        public void DeleteLogAndTrashAskFirstAndClearTheOpenedCatalogsLines()
        {
            // The export's target folder must exist before the export writes into it.
            System.IO.Directory.CreateDirectory(SettingsSession.Folder);
            using (var form = Open())
            {
                // an Excel export and a save each write a log line, which the log grid lists
                Click(form, "buttonOpenCatalog_Click");
                Click(form, "buttonExcelExport_Click", file: System.IO.Path.Combine(SettingsSession.Folder, "log.xls"));
                // The save's question about a new version is answered No; the save still writes
                // its log line, which makes the second row.
                Click(form, "menuItemFileSave_Click", DialogResult.No);
                var grid = Modal.Field<TORLATIX.WinCan.UI.AdvancedUltraGrid>(Editor(form), "ultraGridLog");
                Assert.Equal(2, grid.Rows.Count);
                // Answering No to the delete question gives exactly one box, the question itself,
                // and leaves both lines in place.
                Assert.Single(Click(form, "menuItemEditDeleteLog_Click", DialogResult.No));
                Assert.Equal(2, grid.Rows.Count);
                var log = Click(form, "menuItemEditDeleteLog_Click", DialogResult.Yes);
                var trash = Click(form, "menuItemEditDeleteTrash_Click", DialogResult.Yes);
                // Each Yes gives two boxes in order: the question, then the notice.
                Assert.Equal(new[] { "All log lines will be deleted.", "Die Loglinien wurden gelöscht." }, log);
                Assert.Equal(new[] { "All trash lines will be deleted.", "Die Papierkorblinien wurden gelöscht." }, trash);
                // the lines are marked pending and no longer listed
                Assert.Equal(0, grid.Rows.Count);
                // Once the log is deleted, every CatalogLog row carries a BASE_DATA_PENDING value.
                Assert.All(Editor(form).CatalogBase.Tables["CatalogLog"].Rows.Cast<DataRow>(), r => Assert.False(r.IsNull("BASE_DATA_PENDING")));
            }
        }

        [Fact]
        public void SaveWritesTheEditedCatalogIntoItsDatabaseWhereOpenReadsItBack()
        {
            using (var form = Open())
            {
                // nothing open: the save writes and says nothing
                Assert.Empty(Click(form, "menuItemFileSave_Click"));
                // Runs twice, so the second save must overwrite the description the first save
                // wrote to the same catalog.
                foreach (string text in new[] { "First description", "Second description" })
                {
                    Click(form, "buttonOpenCatalog_Click");
                    var grid = Modal.Field<BaseCatalogEditor>(Editor(form), "editorCatalog");
                    // The CDIR_PK is taken before editing so the catalog can be found again after
                    // reopening, whichever row the open puts first.
                    Guid key = (Guid)grid.CurrentRow["CDIR_PK"];
                    // the description typed into its box (CATDIR.F: 6); the save asks about a new version (answered No)
                    Modal.Field<System.Collections.Generic.List<CatalogColumn>>(Editor(form), "m_catalogCols")[6].Input.Value = text;
                    // The success notice is the last box the save shows.
                    Assert.Equal("Katalog wurde erfolgreich gespeichert.", Click(form, "menuItemFileSave_Click", DialogResult.No).Last());
                    Click(form, "buttonCloseCatalog_Click");
                    Click(form, "buttonOpenCatalog_Click");
                    Assert.Equal(text, Catalogs(form).Rows.Cast<DataRow>().Single(r => r["CDIR_PK"].Equals(key))["CDIR_Description"]);
                    Click(form, "buttonCloseCatalog_Click");
                }
                // a catalog deleted in the grid: the save marks its stored record deleted (the mark taken back for the other tests)
                Click(form, "buttonOpenCatalog_Click");
                var catalogs = Modal.Field<BaseCatalogEditor>(Editor(form), "editorCatalog");
                Guid gone = (Guid)catalogs.CurrentRow["CDIR_PK"];
                catalogs.toolButtonDelete.PerformClick();
                Click(form, "menuItemFileSave_Click", DialogResult.No);
                Click(form, "buttonCloseCatalog_Click");
                Click(form, "buttonOpenCatalog_Click");
                // Read from the full table, the catalog is still stored, with CTL_Deleted set
                // rather than the row removed.
                Assert.False(Catalogs(form).Rows.Cast<DataRow>().Single(r => r["CDIR_PK"].Equals(gone)).IsNull("CTL_Deleted"));
                // and the reopened grid no longer shows it
                Assert.Null(Modal.Field<BaseCatalogEditor>(Editor(form), "editorCatalog").CurrentRow);
                // Clears every CTL_Deleted mark in the CATALOG table; the affected count and any
                // exception are ignored.
                Editor(form).CatalogBase.CatalogDatabase.Connector.ExecuteCommand("UPDATE [CATALOG] SET [CTL_Deleted] = NULL", out Exception ex);
            }
        }

        [Fact]
        public void ANewCatalogIsSavedIntoTheChosenDatabaseAndListedToOpen()
        {
            using (var form = Open())
            {
                var sys = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase;
                var dir = sys.CATDIRS("", "", 0, 0).First(d => d.CDIR_Key == "EN13508-2");
                // The target connection is built from the shipped directory's database fields, so
                // the new catalog is saved into the database that EN13508-2 lives in.
                var target = new TORLATIX.Data.ConnectionInfo { DatabaseTypeText = dir.CDIR_DatabaseType, ServerOrPath = dir.CDIR_ServerOrPath, DatabaseName = dir.CDIR_Database };
                Click(form, "buttonNewCatalog_Click");
                // The new catalog's key is read before saving so the open dialog can later be told
                // to choose it.
                Guid key = (Guid)Catalogs(form).Rows[0]["CDIR_PK"];
                // key, description, country, language and file typed in (CATDIR.F); the save asks for the target database (the shipped one)
                var cols = Modal.Field<System.Collections.Generic.List<CatalogColumn>>(Editor(form), "m_catalogCols");
                // Each pair is a column index into m_catalogCols and the value typed into that
                // column.
                foreach (var v in new[] { (1, "ZZ-New"), (6, "A new catalog"), (7, "CH"), (12, "en"), (16, "Catalog.sdf") }) cols[v.Item1].Input.Value = v.Item2;
                // When the save shows its export dialog, set hands it the target connection before
                // the dialog is closed with OK.
                Assert.Equal("Katalog wurde erfolgreich gespeichert.", Click(form, "menuItemFileSave_Click", set: f => { if (f is CatalogEditorExport x) x.ExportCatalogInfo = target; }).Last());
                Click(form, "buttonCloseCatalog_Click");
                Click(form, "buttonOpenCatalog_Click", set: Choose(d => d.CDIR_PK == key));
                DataRow row = Catalogs(form).Rows.Cast<DataRow>().Single(r => r["CDIR_PK"].Equals(key));
                Assert.Equal("A new catalog", row["CDIR_Description"]);
                // The directory record found by the new key names the same database as the shipped
                // directory.
                Assert.Equal(dir.CDIR_Database, sys.FindCatalogDirByPK(key).Data.CDIR_Database);
                // the other tests choose among the shipped directories
                sys.Delete(sys.FindCatalogDirByPK(key), 1);
                // Deletes the new directory record and commits, so it cannot become the last list
                // entry in later tests.
                sys.Commit();
            }
        }

        [Fact]
        public void AddProfileCopiesAProfileOfTheDefaultCatalogOnceOneIsSet()
        {
            using (var form = Open())
            {
                Click(form, "buttonNewCatalog_Click");
                DataTable profiles = Editor(form).CatalogBase.Tables["Profile"];
                // Without a default catalog connection, the Profile table still holds a single row
                // after Add Profile.
                Click(form, "buttonAddProfile_Click");
                Assert.Single(profiles.Rows);

                // the default catalog connection set, as the editor's properties take it
                SetConnection("DefaultCatalogConnection");
                // The Properties handler reads the connection that was just written to the
                // configuration.
                Click(form, "menuItemFileProperties_Click");
                Click(form, "buttonAddProfile_Click");
                Assert.Equal(2, profiles.Rows.Count);
                // The added profile gets its own PRO_PK and a key; the base codes grow to two rows
                // and the profile count box shows 2.
                Assert.NotEqual(profiles.Rows[0]["PRO_PK"], profiles.Rows[1]["PRO_PK"]);
                Assert.False(profiles.Rows[1].IsNull("PRO_Key"));
                Assert.Equal(2, Editor(form).CatalogBase.Tables["BaseCode"].Rows.Count);
                Assert.Equal("2", Modal.Field<TextBox>(Editor(form), "textNoOfProfiles").Text);
            }
        }

        [Fact]
        public void ExcelExportWritesTheCatalogsTablesAsWorksheetsOnceOneIsLoaded()
        {
            string file = System.IO.Path.Combine(SettingsSession.Folder, "catalog.xls");
            System.IO.Directory.CreateDirectory(SettingsSession.Folder);
            using (var form = Open())
            {
                // With no catalog loaded, the export writes no file even though a file name is
                // given.
                Click(form, "buttonExcelExport_Click", file: file);
                Assert.False(System.IO.File.Exists(file));

                Click(form, "buttonNewCatalog_Click");
                // After a new catalog, the export shows exactly one notice.
                Assert.Equal(new[] { "Katalog wurde erfolgreich gespeichert." }, Click(form, "buttonExcelExport_Click", file: file));
                // Reads the workbook back: the Catalog sheet holds the single new catalog, keyed
                // like the last directory, and the Profile sheet holds one row.
                DataTable sheet = new TORLATIX.Office.OfficeLib().ImportFromExcel(file, "Catalog");
                Assert.Equal(TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.CATDIRS("", "", 0, 0).OrderBy(d => d.CDIR_Key).Last().CDIR_Key, sheet.Rows.Cast<DataRow>().Single()["CDIR_Key"]);
                Assert.Single(new TORLATIX.Office.OfficeLib().ImportFromExcel(file, "Profile").Rows);
            }
        }

        // the shipped catalog's connection in a section of the configuration (none: taken out again)
        static void SetConnection(string section, bool none = false)
        {
            // Values come from the EN13508-2 directory; with none set, empty strings are written
            // into the same three entries.
            var dir = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.CATDIRS("", "", 0, 0).First(d => d.CDIR_Key == "EN13508-2");
            var config = TORLATIX.WinCan.Common.Application.Configuration;
            config.Set(section, "DatabaseType", TORLATIX.Core.ConfigControl.None, none ? "" : dir.CDIR_DatabaseType);
            config.Set(section, "ServerOrPath", TORLATIX.Core.ConfigControl.None, none ? "" : dir.CDIR_ServerOrPath);
            config.Set(section, "DatabaseName", TORLATIX.Core.ConfigControl.None, none ? "" : dir.CDIR_Database);
        }

        [Fact]
        public void FinalDeleteRemovesTheCodesMarkedDeletedOnlyWithThePassword()
        {
            using (var form = Open())
            {
                // the user's login connection (the catalog database) in the configuration, as the tools read it
                string user = TORLATIX.WinCan.Common.Application.CurrentUser.UserName;
                // The current user's section gets the catalog connection, and the login properties
                // for the direct connection are loaded from that same section.
                SetConnection(user);
                var info = TORLATIX.Data.LoginProperties.LoadFromConfig(TORLATIX.WinCan.Common.Application.Configuration, user);
                // Marks the BAF base code deleted and returns the number of rows affected: 1 while
                // the row exists and 0 once it has been removed for good, so each call both checks
                // and re-marks.
                Func<int> mark = () =>
                {
                    using (var c = new TORLATIX.Data.DataConnector(info))
                        return c.ExecuteCommand("UPDATE [BASECODE] SET [BC_Deleted] = '2020-01-01 00:00:00' WHERE [BC_Code] = 'BAF'", out Exception ex);
                };
                Assert.Equal(1, mark());
                // With the password catalog, no box shows and BAF survives; with Katalog, one
                // notice shows and the row is gone.
                Assert.Empty(Click(form, "menuItemToolsDeleteFinal_Click", input: "catalog"));
                Assert.Equal(1, mark());
                Assert.Equal(new[] { "Lines mit dem Status 'deleted' wurden endgültig gelöscht!" }, Click(form, "menuItemToolsDeleteFinal_Click", input: "Katalog"));
                Assert.Equal(0, mark());
            }
        }

        [Fact]
        public void CatalogGridAddsCopiesAndDeletesRows()
        {
            using (var form = Open())
            {
                Click(form, "buttonNewCatalog_Click");
                var grid = Modal.Field<BaseCatalogEditor>(Editor(form), "editorCatalog");
                // Add gives a second row next to the new catalog's own row.
                grid.toolButtonAdd.PerformClick();
                Assert.Equal(2, grid.Table.Rows.Count);
                grid.CurrentRow = grid.Table.Rows[0];
                grid.toolButtonCopy.PerformClick();
                // Copying the first row adds a third row with the same CDIR_Key.
                Assert.Equal(3, grid.Table.Rows.Count);
                Assert.Equal(grid.Table.Rows[0]["CDIR_Key"], grid.Table.Rows[2]["CDIR_Key"]);
                grid.toolButtonDelete.PerformClick();
                // the deleted row is marked, and the grid no longer shows it
                Assert.Single(grid.Table.Rows.Cast<DataRow>(), r => !r.IsNull("VX_DELETED"));
                // The deleted row stays in the table with VX_DELETED set, but it drops out of the
                // private m_view, leaving two visible rows.
                Assert.Equal(2, ((DataView)typeof(BaseCatalogEditor).GetField("m_view", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid)).Count);
            }
        }

        [Fact]
        public void RowsCopiedAndAddedInTheCatalogGridAreSavedAsCatalogsOfTheirOwn()
        {
            using (var form = Open())
            {
                Click(form, "buttonOpenCatalog_Click", set: Choose(d => d.CDIR_Key == "EN13508-2"));
                var grid = Modal.Field<BaseCatalogEditor>(Editor(form), "editorCatalog");
                // The shipped catalog's CDIR_PK, kept so that clean-up deletes only the two rows
                // this test adds.
                Guid source = (Guid)grid.CurrentRow["CDIR_PK"];
                grid.toolButtonCopy.PerformClick();
                grid.toolButtonAdd.PerformClick();
                // the added row gets the directory's key typed in (CATDIR.F: 1), so that opening the directory loads it with the copy
                Modal.Field<System.Collections.Generic.List<CatalogColumn>>(Editor(form), "m_catalogCols")[1].Input.Value = "EN13508-2";
                var keys = grid.Table.Rows.Cast<DataRow>().Select(r => r["CDIR_PK"]).ToArray();
                // Copy and Add each give a new CDIR_PK, so the three rows have three distinct
                // keys.
                Assert.Equal(3, keys.OfType<Guid>().Distinct().Count());
                Assert.Equal("Katalog wurde erfolgreich gespeichert.", Click(form, "menuItemFileSave_Click", DialogResult.No).Last());
                Click(form, "buttonCloseCatalog_Click");
                Click(form, "buttonOpenCatalog_Click", set: Choose(d => d.CDIR_Key == "EN13508-2"));
                // After the directory is reopened, exactly these three catalogs are loaded.
                Assert.Equal(keys.OrderBy(k => k), Catalogs(form).Rows.Cast<DataRow>().Select(r => r["CDIR_PK"]).OrderBy(k => k));
                // the other tests open the shipped catalog alone
                var db = Editor(form).CatalogBase.CatalogDatabase;
                // Removes the copy and the added catalog and commits, leaving the shipped catalog
                // as it was.
                foreach (Guid key in keys.Cast<Guid>().Where(k => k != source)) db.Delete(db.FindCatalogByPK(key), 1);
                db.Commit();
            }
        }

        [Fact]
        public void DeleteCatalogMarksTheChosenDirectoryDeletedAndCancelKeepsIt()
        {
            var sys = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase;
            using (var form = Open())
            {
                // Two extra directories are created. The open dialog's last entry is expected to
                // be ZZ-2 first, and ZZ-1 once ZZ-2 is marked deleted, so each confirmed delete
                // takes the last remaining one.
                var dirs = new[] { "ZZ-1", "ZZ-2" }.Select(key => sys.NewCatalogDir(null, null, null, null, null, key, true)).ToArray();
                sys.Commit();
                // A directory counts as deleted when CDIR_Deleted has a value; the record itself
                // stays.
                Func<string, bool> deleted = key => sys.CATDIRS("", "", 0, 0).Single(d => d.CDIR_Key == key).CDIR_Deleted.HasValue;
                // Cancel marks nothing.
                Click(form, "buttonDeleteCatalog_Click", DialogResult.Cancel);
                Assert.False(deleted("ZZ-2"));
                Click(form, "buttonDeleteCatalog_Click");
                Assert.True(deleted("ZZ-2"));
                Assert.False(deleted("ZZ-1"));
                Click(form, "buttonDeleteCatalog_Click");
                Assert.True(deleted("ZZ-1"));
                Assert.False(deleted("EN13508-2"));
                // the other tests choose among the shipped directories
                foreach (var d in dirs) sys.Delete(sys.FindCatalogDirByPK(d.Data.CDIR_PK), 1);
                sys.Commit();
            }
        }

        [Fact]
        public void DeleteProfileMarksTheChosenProfileOfTheDefaultCatalogDeleted()
        {
            using (var form = Open())
            {
                SetConnection("DefaultCatalogConnection");
                Click(form, "menuItemFileProperties_Click");
                var info = Editor(form).DefaultCatalogInfo;
                using (var db = new TORLATIX.WinCan.Database.CatalogDatabase(new TORLATIX.Data.DataConnector(info), false))
                {
                    // Two profiles are added straight into the default catalog database and
                    // committed, each check later going through a fresh connection.
                    db.NewCatPro("ZZ-1", true);
                    db.NewCatPro("ZZ-2", true);
                    db.Commit();
                }
                Func<string, bool> deleted = key =>
                {
                    using (var db = new TORLATIX.WinCan.Database.CatalogDatabase(new TORLATIX.Data.DataConnector(info), false))
                        return db.PROFILES("", "", 0, 0).Single(p => p.PRO_Key == key).PRO_Deleted.HasValue;
                };
                Click(form, "buttonDeleteProfile_Click", DialogResult.Cancel);
                Assert.False(deleted("ZZ-2"));
                // Two confirmed deletes, each taking the dialog's last entry, must mark both test
                // profiles deleted.
                Click(form, "buttonDeleteProfile_Click");
                Click(form, "buttonDeleteProfile_Click");
                Assert.True(deleted("ZZ-2"));
                Assert.True(deleted("ZZ-1"));
                // Writes empty connection values back into the section.
                SetConnection("DefaultCatalogConnection", true);
            }
        }

        [Fact]
        public void UndoDeleteTakesBackTheDeletionMarksOfTheCatalogData()
        {
            using (var form = Open())
            {
                string user = TORLATIX.WinCan.Common.Application.CurrentUser.UserName;
                SetConnection(user);
                var info = TORLATIX.Data.LoginProperties.LoadFromConfig(TORLATIX.WinCan.Common.Application.Configuration, user);
                Func<string, int> run = sql => { using (var c = new TORLATIX.Data.DataConnector(info)) return c.ExecuteCommand(sql, out Exception ex); };
                // Marks BAB and BAC only where they are still unmarked, so the count shows how
                // many were unmarked: 2 at first, and 0 after the cancelled undo, showing both
                // marks were kept.
                string marked = "UPDATE [BASECODE] SET [BC_Deleted] = '2020-01-01 00:00:00' WHERE [BC_Code] IN ('BAB', 'BAC') AND [BC_Deleted] IS NULL";
                Assert.Equal(2, run(marked));
                Click(form, "menuItemToolsUndoDelete_Click", DialogResult.Cancel);
                Assert.Equal(0, run(marked));
                Assert.Equal(new[] { "Status 'deleted' wurde von den Katalogdaten wieder entfernt." }, Click(form, "menuItemToolsUndoDelete_Click", input: "x"));
                // A no-op update over marked rows counts them; 0 shows no base code is still
                // marked.
                Assert.Equal(0, run("UPDATE [BASECODE] SET [BC_Code] = [BC_Code] WHERE [BC_Deleted] IS NOT NULL"));
            }
        }

        [Fact]
        public void ProfileTabsDataArrayTypesGridTakesNewRowsOnceACatalogIsOpen()
        {
            using (var form = Open())
            {
                var dat = Modal.Field<BaseCatalogEditor>(Editor(form), "editorDAT");
                // The Data Array Types grid sits on the second page of tabProfile2 inside the
                // second main tab; showing it before a catalog is open leaves it uninitialized.
                Modal.Field<TabControl>(Editor(form), "tabMain").SelectedIndex = 1;
                Modal.Field<TabControl>(Editor(form), "tabProfile2").SelectedIndex = 1;
                Assert.False(dat.IsInitialized);

                Click(form, "buttonOpenCatalog_Click");
                // Switching away and back makes the page show again now that a catalog is loaded,
                // which initializes the grid.
                Modal.Field<TabControl>(Editor(form), "tabProfile2").SelectedIndex = 0;
                Modal.Field<TabControl>(Editor(form), "tabProfile2").SelectedIndex = 1;
                Assert.True(dat.IsInitialized);
                dat.toolButtonAdd.PerformClick();
                dat.toolButtonAdd.PerformClick();
                Assert.Equal(2, dat.Table.Rows.Count);
                // Each added row gets its own DAT_PK.
                Assert.NotEqual(dat.Table.Rows[0]["DAT_PK"], dat.Table.Rows[1]["DAT_PK"]);
            }
        }

        [Fact]
        public void ExcelImportReadsBackTheCatalogTheExcelExportWrote()
        {
            // Two files: the workbook path the export will write, and a plain text file that no
            // import can read as a workbook.
            string file = System.IO.Path.Combine(SettingsSession.Folder, "catalog-in.xls"), text = file + ".txt";
            System.IO.Directory.CreateDirectory(SettingsSession.Folder);
            System.IO.File.WriteAllText(text, "no workbook");
            using (var form = Open())
            {
                Click(form, "buttonNewCatalog_Click");
                var grid = Modal.Field<BaseCatalogEditor>(Editor(form), "editorCatalog");
                // The first row is made current so that Copy duplicates it and both rows share its
                // CDIR_Key.
                grid.CurrentRow = grid.Table.Rows[0];
                grid.toolButtonCopy.PerformClick();
                object key = grid.Table.Rows[0]["CDIR_Key"];
                // A fractional index in the first base code row, to check that decimals survive
                // the round trip.
                Editor(form).CatalogBase.Tables["BaseCode"].Rows[0]["BCO_Index"] = 2.5m;
                DataTable catalogs = Editor(form).CatalogBase.Tables["Catalog"];
                Click(form, "buttonExcelExport_Click", file: file);
                Click(form, "buttonCloseCatalog_Click");
                // Closing empties the Catalog table, so the rows found after the import come from
                // the file.
                Assert.Empty(catalogs.Rows);

                Assert.Equal(new[] { "StrImportCatalogSuccess" }, Click(form, "buttonExcelImport_Click", file: file));
                Assert.True(Editor(form).CatalogLoaded);
                // Both catalogs come back with the same key, and the single base code row belongs
                // to the first catalog.
                Assert.Equal(new[] { key, key }, catalogs.Rows.Cast<DataRow>().Select(r => r["CDIR_Key"]));
                Assert.Equal(catalogs.Rows[0]["CDIR_PK"], Editor(form).CatalogBase.Tables["BaseCode"].Rows.Cast<DataRow>().Single()["CDIR_PK"]);
                // a decimal cell keeps its number
                Assert.Equal(2.5m, Editor(form).CatalogBase.Tables["BaseCode"].Rows[0]["BCO_Index"]);

                // a file that is no workbook: each table reports its error, and the import its failure
                Assert.Equal("StrImportCatalogFailed", Click(form, "buttonExcelImport_Click", file: text).Last());
            }
        }
    }
}
