using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.WinCan.VX;
using TORLATIX.App.WinCan.VX.CONTENT_EDITORS;
using Xunit;
using static Tests.Settings.SettingsSession;

namespace Tests.Settings
{
    /// <summary>The "TemplateEditor" tool (MainForm.RunFunction_TemplateEditor): one template document in the main window.</summary>
    public class TemplateEditorTests
    {
        [Fact]
        public void TemplateEditorOpensOnceWithItsEditor()
        {
            MainForm main = Open();
            main.RunFunction_TemplateEditor();
            Pump();
            main.RunFunction_TemplateEditor();
            Pump();
            Document[] docs = main.MdiChildren.OfType<Document>().ToArray();
            try
            {
                Document doc = Assert.Single(docs);
                Assert.IsType<TemplateContentEditor>(doc.DocumentEditor);
            }
            finally
            {
                foreach (Document d in docs) d.Close();
            }
        }
    }
}
