using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.Data;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Data.EF;
using WApp = TORLATIX.WinCan.Common.Application;

namespace Tests.Grids
{
    /// <summary>A new project database in a temp folder, opened as the current project the way MainForm.WinCan_OpenProject does.</summary>
    public class ProjectSession : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "grids-tests-" + Guid.NewGuid().ToString("N"));
        public readonly WCProject Project;
        private static MainForm s_main;
        private readonly SystemDatabase m_oldSys;
        private readonly UserDatabase m_oldUser;

        /// <summary>The program's main window (MDI parent of the editors), made once.</summary>
        public static MainForm Main
        {
            get
            {
                if (s_main == null)
                {
                    // The start sequence of Program.Main before the main window is made.
                    TORLATIX.App.WinCan.SHARED.Shared.Init();
                    TORLATIX.App.WinCan.SHARED.Shared.Start();
                    // Free ports for the message queue, so a running program does not collide with the test.
                    TORLATIX.WinCan.MQ.MQContext.Ports["119636"] = 0;
                    TORLATIX.WinCan.MQ.MQContext.Ports["119680"] = 0;
                    s_main = new MainForm();
                    WCProject.MainForm = s_main;
                    // Its Load handler builds the ribbon and functions (MainForm.2.cs:88); Shown (login) is left out.
                    typeof(MainForm).GetMethod("MainForm_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(s_main, new object[] { s_main, EventArgs.Empty });
                }
                return s_main;
            }
        }

        /// <param name="defaultJob">Also make the default job the new-project wizard makes (the manholes editor draws from it).</param>
        public ProjectSession(bool defaultJob = false)
        {
            Directory.CreateDirectory(Folder);
            Form main = Main;
            if (UISettings.Current == null) UISettings.Initialize();
            ConnectionInfo sysInfo = new ConnectionInfo(DatabaseType.SQLCE) { DatabaseName = "WinCan" };
            SystemDatabase.Create(4096, sysInfo, Folder);
            SystemDatabase sys = new SystemDatabase(new DataConnector(new DataConnector(sysInfo), "WCSYS", true), false);
            ConnectionInfo info = new ConnectionInfo(DatabaseType.SQLCE) { DatabaseName = "P1" };
            UserDatabase.Create(20, info, Folder);
            UserDatabase udb = new UserDatabase(new DataConnector(new DataConnector(info), UserDatabase.DefaultPassword, true), false);
            udb.SetProject(Guid.NewGuid(), "P1", "", "de-DE", "de", 7, 71, Folder, "", "Master V1", "admin", Guid.Empty, Guid.Empty);
            // The new-project wizard makes the default job and gives the project the job's section template (VXWizardPanels.2.cs:241-276).
            SYSTPL tpl = sys.SYSTPLS("", "", 0, 0)[0];
            if (defaultJob)
            {
                TORLATIX.WinCan.Business.Job job = udb.NewJob("Job", "1", false);
                udb.Insert(job);
                job.Data.JOB_IsDefault = true;
                job.Data.JOB_DefSectionCat_REF = job.Data.JOB_DefLateralCat_REF = job.Data.JOB_DefNodeCat_REF = tpl.TPL_Catalog_REF;
                job.Data.JOB_DefSectionTpl_REF = job.Data.JOB_DefLateralTpl_REF = job.Data.JOB_DefNodeTpl_REF = tpl.TPL_PK;
            }
            udb.CurrentProject().Data.PRJ_DefTemplate_REF = tpl.TPL_PK;
            udb.Commit();
            m_oldSys = WApp.Environment.SystemDatabase;
            m_oldUser = WApp.Environment.UserDatabase;
            WApp.Environment.SystemDatabase = sys;
            WApp.Environment.UserDatabase = udb;
            Project = WCProject.OpenUserDatabase(sys, udb);
            Project.SetCurrent();
        }

        public SectionForm NewSectionForm()
        {
            SectionForm form = new SectionForm(Project);
            Project.SectionForm = form;
            // Shown as its own window: the main window (its MDI parent in the program) is not shown here.
            form.Show();
            // The form loads its data in timer steps (SectionForm.2.cs TimerInitialLoadingData_Tick).
            DateTime end = DateTime.Now.AddSeconds(20);
            while (form.IsLoading && DateTime.Now < end) Pump(50);
            return form;
        }

        /// <summary>The manholes editor, made as MainForm.RunFunction_NodeEditor does, loaded.</summary>
        public NodeForm NewNodeForm()
        {
            NodeForm form = new NodeForm(Project);
            Project.NodeForm = form;
            form.Show();
            DateTime end = DateTime.Now.AddSeconds(20);
            while (form.IsLoading && DateTime.Now < end) Pump(50);
            return form;
        }

        /// <summary>A grid container of the form, by its field name (GridSections, GridInspections, ...).</summary>
        public static GridContainer Grid(Form form, string name)
        {
            return (GridContainer)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Lets the form's timers and posted messages run.</summary>
        public static void Pump(int ms = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        /// <summary>Answers the next message box the program shows with the button of that result.</summary>
        public static void AnswerNextMessageBox(DialogResult answer)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (o, e) =>
            {
                foreach (Form f in System.Windows.Forms.Application.OpenForms)
                {
                    if (!f.GetType().Name.Contains("MessageBox")) continue;
                    t.Stop(); t.Dispose(); f.DialogResult = answer; return;
                }
            };
            t.Start();
        }

        /// <summary>Runs the action on the next open form of type T (a modal dialog the program shows).</summary>
        public static void OnNextDialog<T>(Action<T> action) where T : Form
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (o, e) =>
            {
                foreach (Form f in System.Windows.Forms.Application.OpenForms)
                    if (f is T d && d.Visible) { t.Stop(); t.Dispose(); action(d); return; }
            };
            t.Start();
        }

        /// <summary>A private field of an object (a dialog's control).</summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public void Dispose()
        {
            if (Project.SectionForm is SectionForm f) f.Dispose();
            if (Project.NodeForm is NodeForm n) n.Dispose();
            Project.Close();
            // Other tests find the program's databases as they were.
            WApp.Environment.SystemDatabase = m_oldSys;
            WApp.Environment.UserDatabase = m_oldUser;
            try { Directory.Delete(Folder, true); } catch (Exception) { }
        }
    }
}
