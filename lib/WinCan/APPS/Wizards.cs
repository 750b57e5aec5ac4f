// Stand-ins for the converter, merger, media-distribution and master-data programs, which are programs of their own:
// plain windows that say what they would do.
using System;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.WinCan.APPS.Converter
{
    /// <summary>Converts an old (V8 .mdb) project into a project of this program.</summary>
    public class ConverterWizard : Form
    {
        private string m_source;
        private readonly Label m_text;

        public ConverterWizard()
        {
            m_text = ModuleForm.Build(this, "Project converter", "Converts a project of the former version into a project of this program.\r\nThe converter is a program of its own and is not installed.");
        }

        public string SourceProject => m_source;

        public void SetSourceProject(string fileName)
        {
            m_source = fileName;
            m_text.Text = "Project to convert: " + fileName + (File.Exists(fileName) ? "" : " (file not found)")
                + "\r\nThe converter is a program of its own and is not installed.";
        }
    }
}

namespace TORLATIX.WinCan.APPS.Merger
{
    public class MergerWizard : Form
    {
        public MergerWizard()
        {
            ModuleForm.Build(this, "Merge projects", "Merges the data of several projects into one.\r\nThe merger is a program of its own and is not installed.");
        }
    }
}

namespace TORLATIX.WinCan.APPS.MediaDistribution
{
    public class MediaDistributionWizard : Form
    {
        public MediaDistributionWizard()
        {
            ModuleForm.Build(this, "Media distribution", "Copies the project's videos and photos onto distribution media.\r\nMedia distribution is a program of its own and is not installed.");
        }
    }
}

namespace TORLATIX.WinCan.APPS.Master
{
    /// <summary>The master-data maintenance (started with the maintenance switch).</summary>
    public class MasterMainForm : BaseDialog
    {
        public MasterMainForm(string title) : base(title)
        {
            Text = title;
            Width = 520; Height = 220;
            midPanel.Controls.Add(new Label { Dock = DockStyle.Fill, Padding = new Padding(10),
                Text = "Master data maintenance.\r\nThe master data editor is a program of its own and is not installed." });
        }
    }
}
