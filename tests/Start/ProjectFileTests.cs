using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.WinCan.VX;
using TORLATIX.Data;
using TORLATIX.WinCan;
using Tests.Dialogs;
using Xunit;

namespace Tests.Start
{
    /// <summary>The login wizard as the user meets it again, on a main window no one is logged in to yet.</summary>
    public class LoginWizardTests
    {
        internal static T Ctl<T>(Control parent, string name) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T && c.Name == name) return (T)c;
                T found = Ctl<T>(c, name);
                if (found != null) return found;
            }
            return null;
        }

        // The wizard finished with "save password" and "auto login" ticked shows both ticks the next time.
        [Fact]
        public void LoginWizardShowsItsTicksAgain()
        {
            MainForm main = MainFormJobsTests.NewMainForm();
            string connection = WinCan.SaveLoginConnectionInfo(StartSession.NewSystemDatabase(), null, true);
            Modal.When<WizardDialog>(f =>
            {
                ComboBox connections = Ctl<ComboBox>(f, "xcboLOGIN_LOGIN_Connection");
                connections.SelectedItem = connections.Items.Cast<object>().First(i => i is KeyValuePair<string, object> && ((KeyValuePair<string, object>)i).Key == connection);
                Ctl<TextBox>(f, "txtLOGIN_LOGIN_Username").Text = "admin";
                Ctl<TextBox>(f, "txtLOGIN_LOGIN_Password").Text = "admin";
                Ctl<CheckBox>(f, "chkLOGIN_LOGIN_SavePassword").Checked = true;
                Ctl<CheckBox>(f, "chkLOGIN_LOGIN_AutoLogin").Checked = true;
                Ctl<Button>(f, "btnFinish").PerformClick();
            });
            Modal.Call(main, "Login", false);
            Assert.Equal("admin", TORLATIX.WinCan.Common.Application.CurrentUser.Data.USER_Key);
            bool save = false, auto = false;
            Modal.When<WizardDialog>(f =>
            {
                save = Ctl<CheckBox>(f, "chkLOGIN_LOGIN_SavePassword").Checked;
                auto = Ctl<CheckBox>(f, "chkLOGIN_LOGIN_AutoLogin").Checked;
                f.Close();
            });
            Modal.Call(main, "Login", false);
            Assert.True(save);
            Assert.True(auto);
        }
    }

    /// <summary>Projects opened from their files: the "OpenProject" file dialog and a Project.wcf handed to the program.</summary>
    public class ProjectFileTests
    {
        // A project database file (.sdf, as the program writes it) of a project with sections, still open in the
        // session, picked in the dialog of the "OpenProject" tool, is opened (from the DATA folder it is moved to).
        [Fact]
        public void ProjectDatabaseFilePickedInTheDialogIsOpened()
        {
            MainForm main = StartSession.LoggedIn();
            StartSession.NewProjectWithSections(main, "File one");
            Guid first = WCProject.CurrentProject.ThisProject.PRJ_PK;
            string file = Directory.GetFiles(WCProject.CurrentProject.ThisProject.PRJ_Path, "*.sdf").Single();
            StartSession.NewOpenProject(main, "File two");
            // Mono's file dialog, answered with the file typed into its name box
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.OfType<Form>().FirstOrDefault(x => x.Visible && x.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic) != null);
                if (f == null) return;
                timer.Stop();
                var dialog = (FileDialog)f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = file;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
            };
            timer.Start();
            Modal.Field<UltraToolbarsManager>(main, "tlbrManager").Tools["OpenProject"].PerformClick();
            timer.Dispose();
            Assert.Equal(first, WCProject.CurrentProject.ThisProject.PRJ_PK);
        }

        // The Project.wcf that opening a project writes, given on the command line, opens that project at the start.
        [Fact]
        public void ProjectFileGivenAtTheStartOpensItsProject()
        {
            MainForm main = StartSession.LoggedIn();
            Guid first = StartSession.NewOpenProject(main, "Shell one");
            string wcf = Path.Combine(WCProject.CurrentProject.ThisProject.PRJ_Path, "Project.wcf");
            StartSession.NewOpenProject(main, "Shell two");
            TORLATIX.Core.Core.CommandLine.Process(new[] { wcf });
            try { Modal.Call(main, "MainForm_Shown", main, EventArgs.Empty); }
            finally { TORLATIX.Core.Core.CommandLine.Process(new string[0]); }
            Assert.Equal(first, WCProject.CurrentProject.ThisProject.PRJ_PK);
        }
    }
}
