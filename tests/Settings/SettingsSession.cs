using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.Data;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.MQ;
using WApp = TORLATIX.WinCan.Common.Application;

namespace Tests.Settings
{
    /// <summary>The main window and a logged-in system database in a temp folder, as the program has them when the settings are opened.</summary>
    public static class SettingsSession
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "settings-tests-" + Guid.NewGuid().ToString("N"));

        public static MainForm Open()
        {
            if (WApp.Configuration == null)
            {
                TORLATIX.App.WinCan.SHARED.Shared.Init();
                TORLATIX.App.WinCan.SHARED.Shared.Start();
            }
            if (Super.TheMainForm == null)
            {
                // the program's message sockets on free ports, so tests don't need the fixed ones
                MQContext.Ports["119636"] = 0;
                MQContext.Ports["119680"] = 0;
                MainForm main = new MainForm();
                // the main window as the program shows it; its start wizard and notices are closed
                Timer closer = new Timer { Interval = 100 };
                closer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Visible && (f is WizardDialog || f.GetType().Name == "MessageBoxForm")) { f.Close(); break; }
                };
                closer.Start();
                main.Show();
                Pump();
                closer.Dispose();
            }
            if (WApp.Environment.SystemDatabase == null)
            {
                string folder = Path.Combine(Folder, Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                ConnectionInfo sysInfo = new ConnectionInfo(DatabaseType.SQLCE) { DatabaseName = "WinCan" };
                SystemDatabase.Create(4096, sysInfo, folder);
                // as MainForm.11.cs logs in: the system connector and the system database on it
                DataConnector dataCon = new DataConnector(sysInfo);
                WApp.Environment.SystemConnector = dataCon;
                WApp.Environment.SystemDatabase = new SystemDatabase(new DataConnector(dataCon, "WCSYS", true), false);
                WApp.GlobalConfig = WApp.Environment.SystemDatabase;
                WApp.Login(WApp.Environment.SystemDatabase.FindUserByKey("admin"), "admin");
            }
            if (UISettings.Current == null) Call(Super.TheMainForm, "InitializeUISettings");
            return Super.TheMainForm;
        }

        public static void Pump()
        {
            for (int i = 0; i < 20; i++) Application.DoEvents();
        }

        /// <summary>The settings dialog as the "SettingsDialog" ribbon tool opens it (MainForm.10.cs), shown and filled.</summary>
        public static SettingsDialog ShowSettings()
        {
            Open();
            SettingsDialog dialog = new SettingsDialog();
            dialog.ShowDialog(TORLATIX.Core.UI.ShowMode.Normal, TORLATIX.Core.UI.PresetMode.None, null);
            Pump();
            return dialog;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            try { return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>Answers the next modal form of type T (input box, message) with the given action once it shows.</summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T && f.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        answer((T)f);
                        return;
                    }
            };
            timer.Start();
        }
    }
}
