using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.Data;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Database;
using Xunit;
using WApp = TORLATIX.WinCan.Common.Application;

namespace Tests.Start
{
    /// <summary>A fresh system database in a temp folder (made as the connection manager makes it for a new connection) and the logged-in main window.</summary>
    public static class StartSession
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));

        public static ConnectionInfo NewSystemDatabase()
        {
            Directory.CreateDirectory(Folder);
            ConnectionInfo info = new ConnectionInfo(DatabaseType.SQLCE) { ServerOrPath = Folder, DatabaseName = "WCSYS" + Guid.NewGuid().ToString("N") + ".sdf" };
            SystemDatabase.Create(0, info, null);
            return info;
        }

        /// <summary>The main window logged in as the shipped admin on a new system database (MainForm.Login_WCSYS, as the login wizard does it).</summary>
        public static MainForm LoggedIn()
        {
            MainForm main = Tests.Dialogs.MainFormJobsTests.NewMainForm();
            if (UISettings.Current == null) UISettings.Initialize();
            Assert.True(main.Login_WCSYS(new DataConnector(NewSystemDatabase()), "admin", "admin"));
            return main;
        }

        /// <summary>A new project made as the project wizard makes it (Super.CreateNewProject) and opened as the project list opens it.</summary>
        public static Guid NewOpenProject(MainForm main, string name)
        {
            string root = Path.Combine(Folder, "PROJECTS");
            Directory.CreateDirectory(root);
            UserDatabase udb = Super.CreateNewProject(name, root);
            Assert.NotNull(udb);
            // what the wizard's Finish (VXWizardPanels.Execute_PROJECTNEW) adds: the default job on the chosen
            // catalog and template (here the shipped ones) and the project's default template
            TORLATIX.WinCan.Data.EF.PROJECT project = udb.Entity.PROJECT.First();
            Guid catalog = WApp.Environment.SystemDatabase.Entity.CATDIR.First().CDIR_PK;
            Guid template = WApp.Environment.SystemDatabase.Entity.SYSTPL.First().TPL_PK;
            TORLATIX.WinCan.Business.Job job = udb.NewJob(Common.Translation_DefaultValues.DefJOBJobName_Txt, Common.Translation_DefaultValues.DefJOBJobCode_Txt, false);
            job.Data.JOB_IsDefault = true;
            job.Data.JOB_DefSectionCat_REF = job.Data.JOB_DefLateralCat_REF = job.Data.JOB_DefNodeCat_REF = catalog;
            job.Data.JOB_DefSectionTpl_REF = job.Data.JOB_DefLateralTpl_REF = job.Data.JOB_DefNodeTpl_REF = template;
            project.PRJ_Country = "en-GB";
            project.PRJ_Language = "en";
            project.PRJ_DefTemplate_REF = template;
            udb.Insert(job);
            udb.Commit();
            Guid pk = project.PRJ_PK;
            udb.Dispose();
            main.WinCan_OpenProject(pk, true);
            return pk;
        }

        public static void Pump(int ms = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }
    }

    public class StartSessionTests
    {
        // P5: the shipped admin logs in on a new system database; a wrong password is refused.
        [Fact]
        public void LoginWithShippedAdmin()
        {
            MainForm main = Tests.Dialogs.MainFormJobsTests.NewMainForm();
            ConnectionInfo info = StartSession.NewSystemDatabase();
            Assert.False(main.Login_WCSYS(new DataConnector(info), "admin", "wrong"));
            Assert.True(main.Login_WCSYS(new DataConnector(info), "admin", "admin"));
            Assert.Equal("admin", WApp.CurrentUser.Data.USER_Key);
        }

        // P8 + P11: a new project is created, registered in the system database and opened as the current project.
        [Fact]
        public void CreateAndOpenNewProject()
        {
            MainForm main = StartSession.LoggedIn();
            Guid pk = StartSession.NewOpenProject(main, "Start test");
            Assert.NotNull(WApp.Environment.SystemDatabase.PROJDIRS("", "", 0, 0).FirstOrDefault(d => d.PDIR_PK == pk));
            Assert.NotNull(WCProject.CurrentProject);
            Assert.Equal(pk, WCProject.CurrentProject.ThisProject.PRJ_PK);
        }

        // P13: the Sections tab of an open project makes the SectionForm (MDI child of the main window) with its section grid, empty in a new project.
        [Fact]
        public void SectionsEditorOfNewProject()
        {
            MainForm main = StartSession.LoggedIn();
            StartSession.NewOpenProject(main, "Sections test");
            main.RunFunction_SectionEditor();
            main.RunFunction_SectionEditor();
            StartSession.Pump();
            SectionForm form = Assert.IsType<SectionForm>(WCProject.CurrentProject.SectionForm);
            Assert.Contains(form, main.MdiChildren);
            Assert.Equal(0, Tests.Grids.ProjectSession.Grid(form, "GridSections").GridList.Rows.Count);
        }
        // P6: a new connection in the login wizard (Super.NewDBConnection) to a file that is not there makes a new
        // system database there, stores the connection, and the shipped admin logs in on it.
        [Fact]
        public void NewConnectionMakesSystemDatabase()
        {
            MainForm main = Tests.Dialogs.MainFormJobsTests.NewMainForm();
            Directory.CreateDirectory(StartSession.Folder);
            string file = "NEWSYS" + Guid.NewGuid().ToString("N") + ".sdf";
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.OfType<Form>().FirstOrDefault(x => x.Visible && x.Controls.OfType<TORLATIX.WinCan.UI.ConnectionPanel>().Any());
                if (f == null) return;
                timer.Stop();
                f.Controls.OfType<TORLATIX.WinCan.UI.ConnectionPanel>().First().Info = new ConnectionInfo(DatabaseType.SQLCE) { ServerOrPath = StartSession.Folder, DatabaseName = file };
                ((Button)f.AcceptButton).PerformClick();
            };
            timer.Start();
            string name = Super.NewDBConnection(true);
            timer.Dispose();
            Assert.NotEqual("", name);
            Assert.True(File.Exists(Path.Combine(StartSession.Folder, file)));
            Assert.True(main.Login_WCSYS(new DataConnector(WinCan.GetLoginConnectionInfo(name)), "admin", "admin"));
        }
    }
}
