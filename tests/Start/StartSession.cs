using System;
using System.Collections.Generic;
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
    /// <summary>
    /// The program as Program.Main starts it: the main window shown, logged in as the login wizard's Finish does it,
    /// projects made and opened as the project wizard and list do. A database error dialog the program shows
    /// (MainForm.OnDatabaseError) is closed and kept, so that the test fails on it.
    /// </summary>
    public static class StartSession
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
        private static readonly List<string> s_DatabaseErrors = new List<string>();
        private static MainForm s_Main;

        public static MainForm Main
        {
            get
            {
                if (s_Main != null) return s_Main;
                TORLATIX.App.WinCan.SHARED.Shared.Init();
                CallBackDispatcher.Init();
                TORLATIX.App.WinCan.SHARED.Shared.Start();
                // the program's message sockets on free ports, so tests don't need the fixed ones
                TORLATIX.WinCan.MQ.MQContext.Ports["119636"] = 0;
                TORLATIX.WinCan.MQ.MQContext.Ports["119680"] = 0;
                s_Main = new MainForm();
                WCProject.MainForm = s_Main;
                bool starting = true;
                Timer watch = new Timer { Interval = 100 };
                watch.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToList())
                    {
                        if (f is TORLATIX.WinCan.UI.DatabaseStatus) { s_DatabaseErrors.Add(string.Join(" ", f.Controls.OfType<TextBox>().Select(t => t.Text))); f.Close(); }
                        // the login wizard (logged in below as its Finish does) and start notices
                        else if (starting && (f is WizardDialog || f.GetType().Name == "MessageBoxForm")) f.Close();
                    }
                };
                watch.Start();
                s_Main.Show();
                Pump(500);
                starting = false;
                return s_Main;
            }
        }

        /// <summary>Fails the test when the program showed a database error since the last check.</summary>
        public static void AssertNoDatabaseError()
        {
            string[] errors = s_DatabaseErrors.ToArray();
            s_DatabaseErrors.Clear();
            Assert.Empty(errors);
        }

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
            MainForm main = Main;
            if (UISettings.Current == null) UISettings.Initialize();
            if (WApp.CurrentUser == null) Assert.True(main.Login_WCSYS(new DataConnector(NewSystemDatabase()), "admin", "admin"));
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

        /// <summary>A new open project with two sections made as the sections editor makes them (WCProject.NewObject).</summary>
        public static TORLATIX.WinCan.Data.EF.SECTION[] NewProjectWithSections(MainForm main, string name)
        {
            NewOpenProject(main, name);
            var sections = new[] { 1, 2 }.Select(i => (TORLATIX.WinCan.Data.EF.SECTION)WCProject.CurrentProject.NewObject(typeof(TORLATIX.WinCan.Data.EF.SECTION), null)).ToArray();
            WCProject.CurrentProject.UserDatabase.Commit();
            return sections;
        }

        /// <summary>An editor opened by its document tab (RunFunction_SectionEditor, ...), once it has loaded its data.</summary>
        public static T Editor<T>(Action open, Func<WCProject, object> form) where T : FormBase
        {
            open();
            DateTime end = DateTime.Now.AddSeconds(20);
            while ((!(form(WCProject.CurrentProject) is T f) || f.IsLoading) && DateTime.Now < end) Pump(50);
            Pump();
            return (T)form(WCProject.CurrentProject);
        }

        public static void Pump(int ms = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }
    }
}
