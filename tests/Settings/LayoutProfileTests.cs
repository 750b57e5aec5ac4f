using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX;
using TORLATIX.App.WinCan.VX;
using Xunit;
using static Tests.Settings.SettingsSession;

namespace Tests.Settings
{
    /// <summary>Layout profiles of the ribbon (MainForm.10.cs CreateProfile/DeleteProfile, the profile combo).</summary>
    public class LayoutProfileTests
    {
        static System.Collections.Generic.IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        // answers the next message box with the button of that text
        static void AnswerBox(string button)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "MessageBoxForm");
                if (f == null) return;
                timer.Dispose();
                All(f).OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
        }

        // Z1: a new profile joins the list; deleting it answered No keeps it, answered Yes takes it out of the list.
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
