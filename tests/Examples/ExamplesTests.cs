/*
 * Tests that open each example form modally and check what it shows or writes. The constructor
 * creates a unique folder and makes it the current directory, so paths the examples resolve
 * against the working directory land there. Dispose restores the directory and deletes the folder.
 * MakeDemo and MakeSystem prepare the data each form expects, and Show runs a check inside the
 * open form, then rethrows any error after the form closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.App.WinCan.VX.Examples;
using TORLATIX.Data;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.UI;
using Tests.Dialogs;
using Xunit;

namespace Tests.Examples
{
    /// <summary>The example forms, each on the data it names, made as the program makes its databases.</summary>
    public class ExamplesTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "examples-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The current directory is process-wide, so it is saved here and put back in Dispose for
        /// other tests.
        /// </summary>
        private readonly string m_cwd = Environment.CurrentDirectory;

        public ExamplesTests()
        {
            Directory.CreateDirectory(m_folder);
            Environment.CurrentDirectory = m_folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = m_cwd;
            try { Directory.Delete(m_folder, true); } catch (IOException) { }
        }

        /// <summary>Demo\WinCan.sdf: a system database (new connection) and a project database (new project) in one file,
        /// a project with two sections of six inspections each (ProjectExample takes the second section's sixth).</summary>
        public static void MakeDemo(string folder)
        {
            var info = new ConnectionInfo(DatabaseType.SQLCE) { DatabaseName = "WinCan.sdf" };
            SystemDatabase.Create(0, info, Path.Combine(folder, "Demo"));
            UserDatabase.Create(0, info, Path.Combine(folder, "Demo"));
            using (var udb = new UserDatabase(new DataConnector(info)))
            {
                udb.SetProject(Guid.NewGuid(), "Demo", "", "", "", 7, 71, folder, "", "Master V1", "admin", Guid.Empty, Guid.Empty);
                // Each of the two sections gets inspections "I1" to "I6". The commit must write a
                // positive number of rows, and CurrentState is shown as the message if it does
                // not.
                foreach (string key in new[] { "S1", "S2" })
                {
                    Section sec = udb.NewSection(key, null, false);
                    udb.Insert(sec);
                    for (int i = 1; i <= 6; i++)
                        udb.Insert(udb.Cast(new SECINSP { INS_PK = Guid.NewGuid(), INS_Key = "I" + i, INS_StartDate = new DateTime(2026, 12, i), SECTION = sec.Data }));
                }
                Assert.True(udb.Commit() > 0, udb.CurrentState.ToString());
            }
        }

        /// <summary>A new connection on SystemExample's path; it names its default project and meta directory by hidden keys,
        /// which a new system database doesn't hold: they are added.</summary>
        public static ConnectionInfo MakeSystem()
        {
            // The database name and folder are taken from the EP fields as they stand.
            var info = new ConnectionInfo(DatabaseType.SQLCE) { DatabaseName = EP._cDv1Cb8rqNJ };
            SystemDatabase.Create(0, info, EP._cDoQST0J4RjZHo1ucSV);
            using (var sys = new SystemDatabase(new DataConnector(info)))
            {
                // These rows are added straight to the entity context, bypassing the business
                // objects; Commit counts both.
                sys.Entity.AddObject("PROJDIR", new PROJDIR { PDIR_PK = Guid.NewGuid(), PDIR_Key = EP._cSY31DzOZIU });
                sys.Entity.AddObject("METADIR", new METADIR { MDIR_PK = Guid.NewGuid(), MDIR_Key = EP._cUUBAtFxDE4 });
                Assert.Equal(2, sys.Commit());
            }
            return info;
        }

        /// <summary>
        /// Shows the form modally. The Modal.When callback acts only on this form instance: it runs
        /// the check, keeps any failure, and always closes the form so ShowDialog returns.
        /// ThreadException together with CatchException mode captures errors raised in the form's
        /// message loop. The first error wins and is rethrown with its full text after the form is
        /// disposed.
        /// </summary>
        private static void Show(Form form, Action<Form> check)
        {
            Exception error = null;
            Application.ThreadException += (s, e) => error = error ?? e.Exception;
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Modal.When<Form>(f => { if (f == form) { try { check(f); } catch (Exception ex) { error = error ?? ex; } f.Close(); } });
            using (form) form.ShowDialog();
            if (error != null) throw new Exception(error.ToString());
        }

        [Fact]
        public void ProjectExampleListsTheSections()
        {
            MakeDemo(m_folder);
            Show(new ProjectExample(), f =>
            {
                var grid = f.Controls.OfType<DataGridView>().Single();
                // The grid's DataSource is a SECTION array. The keys are sorted, so the check does
                // not depend on the order the form loads them in.
                Assert.Equal(new[] { "S1", "S2" }, ((SECTION[])grid.DataSource).Select(x => x.OBJ_Key).OrderBy(k => k));
            });
        }

        [Fact]
        public void NavigatorExampleShowsTheProject()
        {
            MakeDemo(m_folder);
            NavigatorTree tree = null;
            // The tree is taken from the form before it closes, so its databases can still be
            // inspected after the form is gone.
            Modal.When<NavigatorExample>(f => { tree = Modal.Field<NavigatorTree>(f, "navigatorTree1"); f.Close(); });
            using (var form = new NavigatorExample()) form.ShowDialog();
            Assert.Equal("Demo", tree.UserDatabase.CurrentProject().Data.PRJ_Key);
            Assert.NotNull(tree.SystemDatabase.FindUserByKey("admin"));
        }

        [Fact]
        public void SystemExampleSetsUpTheSystemDatabase()
        {
            // The check is empty: what matters is what the form commits while it is open. A fresh
            // connection afterwards reads the result from the file.
            var info = MakeSystem();
            Show(new SystemExample(), f => { });
            using (var sys = new SystemDatabase(new DataConnector(info)))
            {
                var group = sys.Entity.USERGROUP.Single(g => g.UG_Key == EP._cUp2MCnBBXV);
                Assert.Equal(3, sys.Entity.USER.Count(u => u.USER_Group_FK == group.UG_PK));
                Assert.Equal(3, sys.Entity.UGRIGHTS.Count(r => r.UGR_UserGroup_FK == group.UG_PK));
                var dir = sys.Entity.PROJDIR.Single(d => d.PDIR_Key == EP._cSY31DzOZIU);
                Assert.Equal(sys.Entity.MANDATOR.Single(m => m.MAN_Key == EP._ccYJa5BNnHv).MAN_PK, dir.PDIR_Mandator_REF);
                Assert.Equal(1, sys.Entity.PROJUX.Count(x => x.PUX_ProjectDir_FK == dir.PDIR_PK));
                Assert.Equal(1, sys.Entity.METAUX.Count());
            }
        }

        [Fact]
        public void StandardsDemoTakesThePlaceholderBranch()
        {
            // "<catalogFile>" names no file: LoadFromFile answers false and the control stays unbound.
            Show(new StandardsDemo(), f => Assert.Null(f.Controls.OfType<TORLATIX.WinCan.Standards.UI.ObsEntryControl>().Single().CurrentBase));
        }
    }
}
