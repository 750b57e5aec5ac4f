using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using Tests.Start;
using TORLATIX.WinCan;

namespace Tests.Grids
{
    /// <summary>A new project opened from the logged-in main window (Tests.Start.StartSession); its editors open by their document tabs.</summary>
    public class ProjectSession : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "grids-tests-" + Guid.NewGuid().ToString("N"));
        public readonly WCProject Project;

        /// <summary>The program's main window (MDI parent of the editors), shown and logged in.</summary>
        public static MainForm Main => StartSession.LoggedIn();

        public ProjectSession()
        {
            Directory.CreateDirectory(Folder);
            StartSession.NewOpenProject(Main, "P1");
            Project = WCProject.CurrentProject;
        }

        public SectionForm NewSectionForm() => StartSession.Editor<SectionForm>(Main.RunFunction_SectionEditor, p => p.SectionForm);

        public NodeForm NewNodeForm() => StartSession.Editor<NodeForm>(Main.RunFunction_NodeEditor, p => p.NodeForm);

        /// <summary>A grid container of the form, by its field name (GridSections, GridInspections, ...).</summary>
        public static GridContainer Grid(Form form, string name)
        {
            return (GridContainer)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Lets the form's timers and posted messages run.</summary>
        public static void Pump(int ms = 300) => StartSession.Pump(ms);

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
            foreach (Form f in Main.MdiChildren) f.Dispose();
            Project.Close();
            try { Directory.Delete(Folder, true); } catch (Exception) { }
            StartSession.AssertNoDatabaseError();
        }
    }
}
