// Wizard, UserManager and DirectoryManager stand in for modules that are programs of their own (plain windows); ProjectManager is real.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Objects;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.APPS;

namespace TORLATIX.WinCan.DataExchange.UI.Forms
{
    public delegate void RereshPoject();

    /// <summary>Stands in for the import/export wizard, a program of its own: a plain window; after an import the project list is refreshed.</summary>
    public class Wizard : Form
    {
        private readonly RereshPoject m_refresh;

        public Wizard(string mode, RereshPoject refresh)
        {
            Mode = mode;
            m_refresh = refresh;
            ModuleForm.Build(this, mode + " wizard", mode + " of project data in the exchange formats.\r\nThe data exchange wizard is a program of its own and is not installed.");
            FormClosed += (s, e) => { if (DialogResult == DialogResult.OK) m_refresh?.Invoke(); };
        }

        public string Mode { get; }
    }

    /// <summary>Lists the projects registered in the system database and hands back the one chosen (its PDIR_PK).</summary>
    public class ProjectManager : BaseDialog
    {
        /// <summary>Where the projects come from (key, name); by default the project directory of the system database.</summary>
        public static Func<IEnumerable<KeyValuePair<Guid, string>>> ProjectSource = ProjectsOfSystemDatabase;

        private readonly ListBox m_list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Value" };

        public ProjectManager() : base("Project Manager")
        {
            Width = 520; Height = 420;
            midPanel.Controls.Add(m_list);
            m_list.DoubleClick += (s, e) => { if (m_list.SelectedItem != null) { DialogResult = DialogResult.OK; Close(); } };
            try
            {
                foreach (var p in ProjectSource()) m_list.Items.Add(p);
            }
            catch (Exception) { }
            if (m_list.Items.Count > 0) m_list.SelectedIndex = 0;
        }

        /// <summary>The project chosen, or null.</summary>
        public Guid? CurrentProjectGuid => m_list.SelectedItem is KeyValuePair<Guid, string> ? ((KeyValuePair<Guid, string>)m_list.SelectedItem).Key : (Guid?)null;

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
            if (CurrentProjectGuid == null) return;
            base.bottomPanel_ButtonOK_Click(sender, e);
        }

        /// <summary>The projects registered in the system database (PROJDIR: key PDIR_PK, name PDIR_Key).</summary>
        private static IEnumerable<KeyValuePair<Guid, string>> ProjectsOfSystemDatabase()
        {
            var asm = typeof(ProjectManager).Assembly;
            var env = asm.GetType("TORLATIX.WinCan.Common+Application+Environment") ?? asm.GetType("TORLATIX.WinCan.Common.Application+Environment");
            var db = env?.GetProperty("SystemDatabase")?.GetValue(null, null);
            var ctx = db?.GetType().GetProperty("Entity")?.GetValue(db, null) as ObjectContext;
            if (ctx == null) return Enumerable.Empty<KeyValuePair<Guid, string>>();
            var q = ctx.CreateQuery<DbDataRecord>("SELECT d.PDIR_PK, d.PDIR_Key FROM " + ctx.DefaultContainerName + ".PROJDIR AS d ORDER BY d.PDIR_Key");
            return q.ToList().Select(r => new KeyValuePair<Guid, string>((Guid)r[0], Convert.ToString(r[1]))).ToList();
        }
    }

    /// <summary>Stands in for the user administration, a module of its own: a plain window.</summary>
    public class UserManager : BaseDialog
    {
        public UserManager(string title) : base(title)
        {
            Width = 520; Height = 220;
            midPanel.Controls.Add(new Label { Dock = DockStyle.Fill, Padding = new Padding(10), Text = "User administration.\r\nThe user administration is a module of its own and is not installed." });
        }
    }

    /// <summary>Stands in for the project directory administration, a module of its own: a plain window.</summary>
    public class DirectoryManager : BaseDialog
    {
        public DirectoryManager(string title) : base(title)
        {
            Width = 520; Height = 220;
            midPanel.Controls.Add(new Label { Dock = DockStyle.Fill, Padding = new Padding(10), Text = "Project directories.\r\nThe directory administration is a module of its own and is not installed." });
        }
    }
}
