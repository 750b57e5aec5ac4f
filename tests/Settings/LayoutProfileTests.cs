using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX;
using TORLATIX.App.WinCan.VX;
using Xunit;
using static Tests.Settings.SettingsSession;

namespace Tests.Settings
{
    /// <summary>Layout profiles of the ribbon (MainForm.ToolClick.cs CreateProfile/DeleteProfile, the profile combo).</summary>
    public class LayoutProfileTests
    {
        // A new profile joins the list; deleting it answered No keeps it, answered Yes takes it out of the list.
        [Fact]
        public void CreatedProfileIsDeletedOnlyOnYes()
        {
            MainForm main = Open();
            UltraToolbarsManager tools = Field<UltraToolbarsManager>(main, "tlbrManager");
            ComboBoxTool combo = (ComboBoxTool)tools.Tools["cboPrfl"];
            System.Func<string[]> names = () => combo.ValueList.ValueListItems.Cast<global::Infragistics.Win.ValueListItem>().Select(i => i.DisplayText).ToArray();
            Answer<TORLATIX.Core.UI.BaseInputBox>(f => { All(f).OfType<TextBox>().First().Text = "Prof A"; ((Button)f.AcceptButton).PerformClick(); });
            tools.Tools["CreateProfile"].PerformClick();
            Assert.Contains("Prof A", names());
            Assert.Equal("Prof A", Super.CurrentProfile);
            AnswerBox("No");
            tools.Tools["DeleteProfile"].PerformClick();
            Assert.Contains("Prof A", names());
            AnswerBox("Yes");
            tools.Tools["DeleteProfile"].PerformClick();
            Assert.DoesNotContain("Prof A", names());
            Assert.NotEqual("Prof A", Super.CurrentProfile);
        }
    }
}
