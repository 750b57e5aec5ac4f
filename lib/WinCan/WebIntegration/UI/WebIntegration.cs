// Stands in for the web publishing module, whose other end is a web service: a plain window and settings page.
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.APPS;
using TORLATIX.WinCan.WebIntegration.WebPublish;

namespace TORLATIX.WinCan.WebIntegration.UI
{
    /// <summary>Manages the projects published on the web: lists the upload queue.</summary>
    public class WebProjectManageForm : Form
    {
        public WebProjectManageForm()
        {
            var list = new ListBox();
            foreach (var p in UploadManager.Instance.GetQueueProjects()) list.Items.Add(p.ProjectName);
            ModuleForm.Build(this, "Web projects", "Projects waiting for upload to the web portal. The portal is a service of its own and is not reachable from here.", list, false);
        }
    }

    /// <summary>The settings page of the web publishing: the portal address and the user.</summary>
    public class WebIntegrationControl : BasePropertyPage
    {
        private readonly SplitContainer m_split = new SplitContainer { Dock = DockStyle.Fill };

        public WebIntegrationControl()
        {
            var grid = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            grid.Controls.Add(new Label { Text = "Portal address", AutoSize = true });
            grid.Controls.Add(new TextBox { Name = "txtPortal", Width = 300, Text = UploadManager.PortalAddress });
            grid.Controls.Add(new Label { Text = "User", AutoSize = true });
            grid.Controls.Add(new TextBox { Name = "txtUser", Width = 300 });
            m_split.Panel1.Controls.Add(grid);
            Controls.Add(m_split);
        }

        public Orientation Orientation
        {
            get { return m_split.Orientation; }
            set { m_split.Orientation = value; }
        }
    }
}

namespace TORLATIX.WinCan.WebIntegration.WebPublish
{
    using System.Collections.Generic;
    using System.Linq;

    public class WebPublishProject
    {
        public WebPublishProject(Guid projectId, string projectName) { ProjectId = projectId; ProjectName = projectName; }
        public Guid ProjectId { get; }
        public string ProjectName { get; }
        public string State { get; set; } = "Queued";

        /// <summary>Asks the portal for the state of each project; the portal isn't reachable, so they stay as they are.</summary>
        public static void Web_RetrieveProjectStates(List<WebPublishProject> projects)
        {
            foreach (var p in projects) p.State = "Portal not reachable";
        }
    }

    public class ProjectUploadedEventArgs : EventArgs
    {
        public ProjectUploadedEventArgs(WebPublishProject project) { Project = project; }
        public WebPublishProject Project { get; }
    }

    /// <summary>The queue of projects to upload to the web portal (stand-in: the portal isn't reachable, nothing is uploaded).</summary>
    public class UploadManager
    {
        public static string PortalAddress = "http://localhost/";
        private static readonly UploadManager s_instance = new UploadManager();
        private readonly List<WebPublishProject> m_queue = new List<WebPublishProject>();

        public static UploadManager Instance => s_instance;
        public static UploadManager PreloadInstance => s_instance;

        public event EventHandler<ProjectUploadedEventArgs> ProjectUploaded;
        public event EventHandler<ProjectUploadedEventArgs> ProjectUploadFailed;

        public List<WebPublishProject> GetQueueProjects() { lock (m_queue) return m_queue.ToList(); }

        public void CancelAllUploads() { lock (m_queue) m_queue.Clear(); }
    }
}
