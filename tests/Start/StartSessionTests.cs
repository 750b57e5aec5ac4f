using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.WinCan.VX;
using TORLATIX.Data;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Database;
using Xunit;
using WApp = TORLATIX.WinCan.Common.Application;

namespace Tests.Start
{
    public class StartSessionTests
    {
        // The shipped admin logs in on a new system database; a wrong password is refused.
        [Fact]
        public void LoginWithShippedAdmin()
        {
            MainForm main = Tests.Dialogs.MainFormJobsTests.NewMainForm();
            ConnectionInfo info = StartSession.NewSystemDatabase();
            Assert.False(main.Login_WCSYS(new DataConnector(info), "admin", "wrong"));
            Assert.True(main.Login_WCSYS(new DataConnector(info), "admin", "admin"));
            Assert.Equal("admin", WApp.CurrentUser.Data.USER_Key);
        }

        // A new project is created, registered in the system database and opened as the current project.
        [Fact]
        public void CreateAndOpenNewProject()
        {
            MainForm main = StartSession.LoggedIn();
            Guid pk = StartSession.NewOpenProject(main, "Start test");
            Assert.NotNull(WApp.Environment.SystemDatabase.PROJDIRS("", "", 0, 0).FirstOrDefault(d => d.PDIR_PK == pk));
            Assert.NotNull(WCProject.CurrentProject);
            Assert.Equal(pk, WCProject.CurrentProject.ThisProject.PRJ_PK);
        }

        // The Sections tab of an open project makes the SectionForm (MDI child of the main window) with its section grid, empty in a new project.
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
        // The meta editor clears the document tabs (no tab change is reported for that) and opens on the project's template.
        [Fact]
        public void MetaEditorOpensOnProjectTemplate()
        {
            MainForm main = StartSession.LoggedIn();
            StartSession.NewOpenProject(main, "Meta test");
            MetaForm form = StartSession.Editor<MetaForm>(main.RunFunction_MetaEditor, p => p.MetaForm);
            Assert.Contains(form, main.MdiChildren);
            Assert.Equal(WCProject.CurrentProject.ThisProject.PRJ_DefTemplate_REF, form.CurrentTemplate.TPL_PK);
            StartSession.AssertNoDatabaseError();
        }

        // A project whose sections were made in it opens again (OPEN_PROJECT), is refreshed, and
        // CALL_SELECT_OBJECT selects each of its sections in its sections editor.
        [Fact]
        public void ProjectWithSectionsOpensAgainAndSelectsThem()
        {
            MainForm main = StartSession.LoggedIn();
            var sections = StartSession.NewProjectWithSections(main, "Reopen one");
            Guid pk = WCProject.CurrentProject.ThisProject.PRJ_PK;
            WCProject.CurrentProject.Close();
            StartSession.NewProjectWithSections(main, "Reopen two");
            TORLATIX.Core.Messaging.SpreadMessage(null, TORLATIX.Core.Messages.OPEN_PROJECT, pk);
            Assert.Equal(pk, WCProject.CurrentProject.ThisProject.PRJ_PK);
            // the refresh waits for the sections editor to have loaded
            StartSession.Editor<SectionForm>(main.RunFunction_SectionEditor, p => p.SectionForm);
            WCProject before = WCProject.CurrentProject;
            Tests.Dialogs.Modal.Field<UltraToolbarsManager>(main, "tlbrManager").Tools["ProjectRefresh"].PerformClick();
            Assert.NotSame(before, WCProject.CurrentProject);
            Assert.Equal(pk, WCProject.CurrentProject.ThisProject.PRJ_PK);
            SectionForm form = StartSession.Editor<SectionForm>(main.RunFunction_SectionEditor, p => p.SectionForm);
            foreach (var section in sections)
            {
                TORLATIX.Core.Messaging.SpreadMessage(null, TORLATIX.Core.Messages.CALL_SELECT_OBJECT, section.OBJ_PK.ToString());
                Assert.Equal(section.OBJ_PK, ((TORLATIX.WinCan.Data.EF.SECTION)form.CurrentMainObject).OBJ_PK);
            }
            StartSession.AssertNoDatabaseError();
        }

        // With "open the last project" on, the login at the start (MainForm_Shown) reopens the project open
        // before, which has sections.
        [Fact]
        public void LastProjectReopensAfterLogin()
        {
            MainForm main = StartSession.LoggedIn();
            StartSession.NewProjectWithSections(main, "Last one");
            Guid last = WCProject.CurrentProject.ThisProject.PRJ_PK;
            string connection = WinCan.SaveLoginConnectionInfo(WApp.Environment.SystemDatabase.Connector.InformationEx, null, true);
            UISettings.Current.GeneralSettings_OpenLastProject = true;
            Tests.Dialogs.Modal.Call(main, "Logout");
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && (x is WizardDialog || x.GetType().Name == "MessageBoxForm"));
                if (!(f is WizardDialog)) { f?.Close(); return; }   // the start's OS notice (CheckOSVersion)
                timer.Stop();
                ComboBox connections = LoginWizardTests.Ctl<ComboBox>(f, "xcboLOGIN_LOGIN_Connection");
                connections.SelectedItem = connections.Items.Cast<object>().First(i => i is KeyValuePair<string, object> && ((KeyValuePair<string, object>)i).Key == connection);
                LoginWizardTests.Ctl<TextBox>(f, "txtLOGIN_LOGIN_Username").Text = "admin";
                LoginWizardTests.Ctl<TextBox>(f, "txtLOGIN_LOGIN_Password").Text = "admin";
                LoginWizardTests.Ctl<Button>(f, "btnFinish").PerformClick();
            };
            timer.Start();
            try { Tests.Dialogs.Modal.Call(main, "MainForm_Shown", main, EventArgs.Empty); }
            finally { UISettings.Current.GeneralSettings_OpenLastProject = false; timer.Dispose(); }
            Assert.Equal(last, WCProject.CurrentProject.ThisProject.PRJ_PK);
        }

        // A new connection in the login wizard (Super.NewDBConnection) to a file that is not there makes a new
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
