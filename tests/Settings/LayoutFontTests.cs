/*
 * Sets the font size combo on the main window's ribbon to 13 and checks that the value reaches
 * both the running setting and the current layout profile. The previous size is read first and
 * written back in finally, so later code starts from the old size even when an assertion fails.
 */
using Infragistics.Win.UltraWinToolbars;
using TORLATIX;
using TORLATIX.App.WinCan;
using TORLATIX.App.WinCan.VX;
using Xunit;
using static Tests.Settings.SettingsSession;

namespace Tests.Settings
{
    /// <summary>The font name and size combos of the main window's ribbon (MainForm.Filter.cs tlbrManager_ToolValueChanged).</summary>
    public class LayoutFontTests
    {
        [Fact]
        public void ChosenFontSizeIsUsedAndKeptInTheLayoutProfile()
        {
            MainForm main = Open();
            UltraToolbarsManager tools = Field<UltraToolbarsManager>(main, "tlbrManager");
            float before = Super.Fontsize;
            try
            {
                ((ComboBoxTool)tools.Tools[VXActions.FontSize]).Value = "13";
                Pump();
                Assert.Equal(13f, Super.Fontsize);
                Assert.Equal(13f, LayoutProfile.Current.Fontsize);
            }
            finally { ((ComboBoxTool)tools.Tools[VXActions.FontSize]).Value = before.ToString(); }
        }
    }
}
