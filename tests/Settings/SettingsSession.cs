using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
            Tests.Start.StartSession.LoggedIn();
            if (UISettings.Current == null) Call(Super.TheMainForm, "InitializeUISettings");
            return Super.TheMainForm;
        }

        public static void Pump()
        {
            for (int i = 0; i < 20; i++) Application.DoEvents();
        }

        /// <summary>The settings dialog as the "SettingsDialog" ribbon tool opens it (MainForm.ToolClick.cs), shown and filled.</summary>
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

        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>Answers the next message boxes in turn, each with the button of that text.</summary>
        public static void AnswerBox(params string[] buttons)
        {
            var queue = new Queue<string>(buttons);
            Form last = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "MessageBoxForm");
                if (f == null || f == last) return;
                last = f;
                string button = queue.Dequeue();
                if (queue.Count == 0) timer.Dispose();
                All(f).OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
        }
    }
}
